/*
 * Passes the msg string from the payload to TournamentM.AddTournamentMsg on each notice.
 */
namespace Logic
{
    using Meldevio;
    using Logic.LPC;

    public class MsgNotifyTournamentMsg : MsgHandler
    {
        public string GetName()
        {
            return "MSG_NOTIFY_TOURNAMENT_MSG";
        }

        public void Go(LPCValue para)
        {
            TournamentM.AddTournamentMsg(para.AsMapping["msg"].AsString);
        }
    }
}
