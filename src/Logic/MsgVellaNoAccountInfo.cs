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

            LPCMapping lpcMap = para.AsMapping;
            VellaNo.uid = lpcMap["uid"].AsString;
            Communicate.AccountInfo.Set("account", VellaNo.uid);
        }
    }
}
