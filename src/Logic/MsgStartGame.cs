/*
 * Logs the start and calls ME.StartGame when the server says the game begins.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgStartGame : MsgHandler
    {
        public string GetName()
        {
            return "msg_start_game";
        }

        public void Go(LPCValue para)
        {
            App.log.Print("开始游戏。", new object[0]);
            ME.StartGame();
        }
    }
}
