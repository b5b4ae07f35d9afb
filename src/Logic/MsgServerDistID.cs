/*
 * Saves the integer dist_id from the payload as ME.serverID and logs the new value.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgServerDistID : MsgHandler
    {
        public string GetName()
        {
            return "msg_server_dist_id";
        }

        public void Go(LPCValue para)
        {
            ME.serverID = para.AsMapping["dist_id"].AsInt;
            App.log.Print("服务器ID:{0}", new object[] { ME.serverID });
        }
    }
}
