/*
 * Logs the account payload, stores its uid in VellaNo.uid and saves the same value as the account
 * in Communicate.AccountInfo.
 */
using UnityEngine;

using Logic.LPC;

namespace Logic
{
    public class MsgVellaNoAccountInfo : MsgHandler
    {
        public string GetName()
        {
            return "msg_vellano_account_info";
        }

        public void Go(LPCValue para)
        {
            Debug.Log(string.Format("取得vellano帐号信息：{0}", para.ToString()));

            LPCMapping mapping = para.AsMapping;
            VellaNo.uid = mapping["uid"].AsString;
            Communicate.AccountInfo.Set("account", VellaNo.uid);
        }
    }
}
