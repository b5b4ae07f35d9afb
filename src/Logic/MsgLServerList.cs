/*
 * Handles msg_l_server_list by logging receipt and storing the server_list entry under the same
 * key in Communicate.AccountInfo.
 */
namespace Logic
{
    using Logic.LPC;
    using UnityEngine;

    public class MsgLServerList : MsgHandler
    {
        public string GetName()
        {
            return "msg_l_server_list";
        }

        public void Go(LPCValue para)
        {
            App.log.Print("获得服务器列表", new object[0]);
            Communicate.AccountInfo.Set("server_list", para.AsMapping["server_list"]);
        }
    }
}
