/*
 * Handles msg_notify_activity_remain_time by passing activity_name and the integer end_time to
 * ActivityM.UpdateCountTime; nothing else is kept.
 */
using Logic.LPC;

namespace Logic
{
    public class MsgNotifyActivityRemainTime : MsgHandler
    {
        public string GetName()
        {
            return "msg_notify_activity_remain_time";
        }

        public void Go(LPCValue para)
        {
            ActivityM.UpdateCountTime(para.AsMapping["activity_name"].AsString, para.AsMapping["end_time"].AsInt);
        }
    }
}
