/*
 * Logs the account payload and, when SdkBase.is3rd is set, stores notify_account as both Sdk3rd's
 * userId and the AccountInfo account.
 */
using UnityEngine;

using Logic.LPC;

namespace Logic
{
    public class MsgNotifyAccountInfo : MsgHandler
    {
        public string GetName()
        {
            return "msg_notify_account_info";
        }

        public void Go(LPCValue para)
        {
            Debug.Log(string.Format("取得登陆帐号信息：{0}", para.ToString()));

            // Without is3rd the payload is only logged.
            if (SdkBase.is3rd)
            {
                LPCMapping mapping = para.AsMapping;
                Sdk3rd.instance.userId = mapping["notify_account"].AsString;
                Communicate.AccountInfo.Set("account", mapping["notify_account"].AsString);
            }
        }
    }
}
