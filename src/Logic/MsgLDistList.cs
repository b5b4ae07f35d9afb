/*
 * Handles msg_l_dist_list by logging receipt and storing the dist_info entry under the same key in
 * Communicate.AccountInfo.
 */
using UnityEngine;

using Logic.LPC;

namespace Logic
{
    public class MsgLDistList : MsgHandler
    {
        public string GetName()
        {
            return "msg_l_dist_list";
        }

        public void Go(LPCValue para)
        {
            App.log.Print("获得区列表",new object[0]);
            Communicate.AccountInfo.Set("dist_info", para.AsMapping["dist_info"]);
        }
    }
}
