/*
 * Handles msg_login_notify_ok by logging that login data has arrived and calling ME.LoginNotifyOK.
 */
using Logic.LPC;

namespace Logic
{
    public class MsgLoginNotifyOK : MsgHandler
    {
        public string GetName()
        {
            return "msg_login_notify_ok";
        }

        public void Go(LPCValue para)
        {
            App.log.Print("获取登录数据完毕。", new object[0]);
            ME.LoginNotifyOK();
        }
    }
}
