/*
 * Stores mid-autumn activity data and may show its festival notice through
 * MsgNotifyActivityTime.NotifyFestivalMessage.
 */
using Logic.LPC;

namespace Logic
{
    public class MsgNotifyActivityStatus : MsgHandler
    {
        public string GetName()
        {
            return "msg_notify_activity_status";
        }

        public void Go(LPCValue para)
        {
            // Every other task_name is ignored.
            if (para.AsMapping["task_name"].AsString == "midautumn")
            {
                ActivityM.midAutumnData = para;
                // Notifies only when the end time is after Communicate.ServerTime, no ActivityUI
                // is open and the status is not negative.
                if (ActivityM.GetMidAutumnEndTime() > Communicate.ServerTime && ActivityUI.singleton == null
                    && ActivityM.GetMidAutumnStatus() >= 0)
                {
                    ActivityM.curFestivalType = ActivityM.FestivalType.MidAutumnDay;
                    MsgNotifyActivityTime.NotifyFestivalMessage();
                }
            }
        }
    }
}
