/*
 * Logs that the game is quitting and calls ME.StopGame as soon as the notice arrives.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgQuiting : MsgHandler
    {
        public string GetName()
        {
            return "msg_quiting";
        }

        public void Go(LPCValue para)
        {
            App.log.Print("正在退出游戏。", new object[0]);
            ME.StopGame();
        }
    }
}
