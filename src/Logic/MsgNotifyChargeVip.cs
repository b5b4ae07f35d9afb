/*
 * Handles MSG_NOTIFY_CHARGE_VIP by logging the payload and passing it unchanged to
 * ChargeAfterUI.Show.
 */
using Logic.LPC;
using UnityEngine;

namespace Logic
{
    public class MsgNotifyChargeVip : MsgHandler
    {
        public string GetName()
        {
            return "MSG_NOTIFY_CHARGE_VIP";
        }
        public void Go(LPCValue para)
        {
            App.log.Print("{0}", para);
            ChargeAfterUI.Show(para);
        }
    }
}
