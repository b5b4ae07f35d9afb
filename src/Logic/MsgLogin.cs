/*
 * Handles the login reply by recording server timing, then moving on to login-thread selection on
 * success, or alerting and disconnecting on failure.
 */
using Logic.LPC;
using static Logic.Operation;

namespace Logic
{
    public class MsgLogin : MsgHandler
    {
        public string GetName()
        {
            return "msg_login";
        }

        public void Go(LPCValue para)
        {
            LPCMapping mapping = para.AsMapping;
            // Server time is set before the success check, so it is recorded even when the login
            // fails.
            Communicate.SetServerStartTime(mapping["server_time"].AsString, mapping["start_time"].AsInt);

            App.log.Trace("MsgLogin.cs", "登录结果:{0} 提示: {1}", mapping["succ"], mapping["msg"]);

            if (mapping["succ"].AsInt == 1)
            {
                CmdSelectLoginThread.Go(1);
            }
            else
            {
                App.alart.Show(mapping["msg"].AsString);
                Communicate.Disconnect();
            }
        }
    }
}
