/*
 * Logs the payload's rid as a trace; no state is changed.
 */
namespace Logic
{
    public class MsgUpgradePet : MsgHandler
    {
        public string GetName()
        {
            return "msg_upgrade_pet";
        }
        public void Go(Logic.LPC.LPCValue para)
        {
            App.log.Trace("MsgUpgradePet.cs", "献祭成功:{0}", para.AsMapping["rid"].AsString);
        }
    }
}
