/*
 * Turns one activity notice into three entries keyed by its event_id: a [begin, end] time pair in
 * ActivityM.OpActivitysTime, a [sort, title, img_title] menu row in OpActivitysMenu and a [detail,
 * title, remark, img_big] panel row in OpActivitysPanel. Missing or wrongly typed fields fall back
 * to defaults instead of failing.
 */
using Meldevio;
using Logic.LPC;

namespace Logic
{
    public class MsgOpActivityTime:MsgHandler
    {
        public MsgOpActivityTime ()
        {
        }
        
        public string GetName()
        {
            return "msg_op_activity_time";
        }
        
        public void Go(LPCValue para)
        {
            // Without an int event_id there is no key, so nothing is stored.
            if (para == null || !para.IsMapping || para.AsMapping["event_id"] == null || !para.AsMapping["event_id"].IsInt)
            {
                return;
            }

            int activityId = para.AsMapping["event_id"].AsInt;
            // Absent or non-int times become 0; for example, a notice with only start_time 100
            // gives [100, 0].
            int beginTime = (para.AsMapping["start_time"] != null && para.AsMapping["start_time"].IsInt) ? para.AsMapping["start_time"].AsInt : 0;
            int endTime = (para.AsMapping["end_time"] != null && para.AsMapping["end_time"].IsInt) ? para.AsMapping["end_time"].AsInt : 0;

            LPCValue timeValue = LPCValueFactory.CreateArray();
            timeValue.AsArray.Add(LPCValueFactory.Create(beginTime));
            timeValue.AsArray.Add(LPCValueFactory.Create(endTime));

            ActivityM.OpActivitysTime.AsMapping.Add(activityId, timeValue);

            // The time pair is already stored at this point, so a notice without event_info still
            // records its times but adds no menu or panel row.
            LPCMapping eventInfo = (para.AsMapping["event_info"] != null && para.AsMapping["event_info"].IsMapping) ? para.AsMapping["event_info"].AsMapping : null;
            if (null == eventInfo)
            {
                return;
            }

            // sort defaults to the string "1", and the text fields default to empty strings.
            string sort = (eventInfo["sort"] != null && eventInfo["sort"].IsString) ? eventInfo["sort"].AsString : "1";
            string title = (eventInfo["title"] != null && eventInfo["title"].IsString) ? eventInfo["title"].AsString : string.Empty;
            string imgTitle = (eventInfo["img_title"] != null && eventInfo["img_title"].IsString) ? eventInfo["img_title"].AsString : string.Empty;
            LPCValue activityMenu = LPCValueFactory.CreateArray();
            activityMenu.AsArray.Add(LPCValueFactory.Create(sort));
            activityMenu.AsArray.Add(LPCValueFactory.Create(title));
            activityMenu.AsArray.Add(LPCValueFactory.Create(imgTitle));

            ActivityM.OpActivitysMenu.AsMapping.Add(activityId, activityMenu);
            
            string imgBig = (eventInfo["img_big"] != null && eventInfo["img_big"].IsString) ? eventInfo["img_big"].AsString : string.Empty;
            string remark = (eventInfo["remark"] != null && eventInfo ["remark"].IsString) ? eventInfo ["remark"].AsString : string.Empty;
            // detail must be an array; anything else becomes an empty array, kept as the first
            // panel element.
            LPCValue detail = (eventInfo["detail"] != null && eventInfo["detail"].IsArray) ? eventInfo["detail"] : LPCValueFactory.CreateArray();
            LPCValue activityPanel = LPCValueFactory.CreateArray();
            activityPanel.AsArray.Add(detail);
            activityPanel.AsArray.Add(LPCValueFactory.Create (title));
            activityPanel.AsArray.Add(LPCValueFactory.Create (remark));
            activityPanel.AsArray.Add(LPCValueFactory.Create (imgBig));


            ActivityM.OpActivitysPanel.AsMapping.Add(activityId, activityPanel);
        }
    }
}
