namespace Logic
{
    using Logic.LPC;

    /// <summary>
    /// The account server's answer to CMD_AUTH_ACCOUNT. CmdLoginAAA.OnAuthSucc, fired by the wait
    /// for this message once the handler has run, reads account_result (and the rest) from
    /// Communicate.AccountInfo.
    /// </summary>
    public class MsgAuthAccountResult : MsgHandler
    {
        public string GetName()
        {
            return "msg_auth_account_result";
        }

        public void Go(LPCValue para)
        {
            Communicate.AccountInfo.Aborb(para.AsMapping);
        }
    }
}
