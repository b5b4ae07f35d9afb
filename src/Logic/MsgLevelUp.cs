/*
 * Handles MSG_LEVEL_UP by logging the payload and then passing it to LevelUPCtrl.Show.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgLevelUp : MsgHandler
    {
        public string GetName()
        {
            return "MSG_LEVEL_UP";
        }

        public void Go(LPCValue para)
        {
            App.log.Print("{0}", new object[] { para });
            LevelUPCtrl.Show(para);
        }
    }
}
