/*
 * Handles msg_notify_enter_room_fail by only logging the payload as an enter-instance failure.
 */
using Logic.LPC;

namespace Logic
{
    public class MsgNotifyEnterRoomFail : MsgHandler
    {
        public string GetName()
        {
            return "msg_notify_enter_room_fail";
        }

        public void Go(LPCValue para)
        {                       
            App.log.Print("进入副本失败：{0}",para.ToString());
        }
    }
}
