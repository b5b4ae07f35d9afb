/*
 * Sets OptionM.buyVigor to true only when the payload's can_buy_vigor equals 1, and to false for
 * any other value.
 */
using UnityEngine;

using Logic.LPC;

namespace Logic
{
    public class MsgNotifyCanBuyVigor : MsgHandler
    {
        public string GetName()
        {
            return "msg_notify_can_buy_vigor";
        }

        public void Go(LPCValue para)
        {
            OptionM.buyVigor = para.AsMapping["can_buy_vigor"].AsInt == 1;
        }
    }
}
