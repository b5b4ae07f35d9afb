namespace Logic
{
    using System.Collections.Generic;
    using Logic.LPC;

    /// <summary>
    /// The game server's list of the account's characters ({ ([ "rid": ... ]) ... }, in the order
    /// made). Keeps their rids in CurrInfo["char_list"] (CharCreate takes the last as the new one).
    /// An account without a character goes to CharCreate; otherwise the last character is loaded.
    /// </summary>
    public class MsgExistedCharList : MsgHandler
    {
        public string GetName()
        {
            return "msg_existed_char_list";
        }

        public void Go(LPCValue para)
        {
            List<string> rids = new List<string>();
            LPCValue list = para.AsMapping["char_list"];
            if (list != null && list.IsArray)
            {
                foreach (LPCValue ch in list.AsArray.Values)
                {
                    rids.Add(ch.AsMapping["rid"].AsString);
                }
            }
            Communicate.CurrInfo["char_list"] = rids;
            if (rids.Count == 0)
            {
                SceneM.Instance.Load("CharCreate", true);
                return;
            }
            Operation.CmdLoadExistedChar.Go(rids[rids.Count - 1], Operation.PackArgs("client_os", System.Environment.OSVersion.VersionString));
        }
    }
}
