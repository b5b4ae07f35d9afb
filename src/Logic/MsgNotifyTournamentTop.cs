/*
 * Keeps the whole payload as TournamentM.tournamentTop, overwriting the previous top data on each
 * message.
 */
namespace Logic
{
    using Meldevio;
    using Logic.LPC;

    public class MsgNotifyTournamentTop : MsgHandler
    {
        public string GetName()
        {
            return "MSG_NOTIFY_TOURNAMENT_TOP";
        }

        public void Go(LPCValue para)
        {
            TournamentM.tournamentTop = para;
        }
    }
}
