/*
 * Registers a handler for msg_ky_account_info whose Go does nothing with the payload.
 */
using UnityEngine;

using Logic.LPC;

namespace Logic
{
    public class MsgKYAccountInfo : MsgHandler
    {
        public string GetName()
        {
            return "msg_ky_account_info";
        }

        public void Go(LPCValue para)
        {           
        }
    }
}
