/*
 * Logs the switch payload through Unity's Debug.Log and passes it whole to
 * SwitchServerCtr.instance.Switch.
 */
namespace Logic
{
    using Logic.LPC;
    using UnityEngine;

    public class MsgSwitchServer : MsgHandler
    {
        public string GetName()
        {
            return "msg_switch_server";
        }

        public void Go(LPCValue para)
        {
            Debug.Log("通知转接服务器：" + para.ToString());
            SwitchServerCtr.instance.Switch(para);
        }
    }
}
