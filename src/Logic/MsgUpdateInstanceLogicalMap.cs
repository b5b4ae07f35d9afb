/*
 * Logs the payload as a trace, then passes the whole value unchanged to
 * InstanceM.UpdateDynamicLogicMap.
 */
namespace Logic
{
    public class MsgUpdateInstanceLogicalMap : MsgHandler
    {
        public string GetName()
        {
            return "msg_update_instance_logical_map";
        }
        public void Go(Logic.LPC.LPCValue para)
        {
            App.log.Trace("MsgUpdateInstanceLogicalMap.cs", "更新副本的动态联通图：{0}", para.ToString());
            InstanceM.UpdateDynamicLogicMap(para);
        }
    }
}
