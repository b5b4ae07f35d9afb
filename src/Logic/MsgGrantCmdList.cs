/*
 * Handles msg_grant_cmd_list by copying the payload's integer privilege value into ME.privilege.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgGrantCmdList : MsgHandler
    {
        public string GetName()
        {
            return "msg_grant_cmd_list";
        }

        public void Go(LPCValue para)
        {
            ME.privilege = para.AsMapping["privilege"].AsInt;
        }
    }
}
