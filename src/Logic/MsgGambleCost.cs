/*
 * Handles msg_gamble_cost by handing the whole payload to InstanceM.SetGambleCost.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgGambleCost : MsgHandler
    {
        public string GetName()
        {
            return "msg_gamble_cost";
        }

        public void Go(LPCValue para)
        {
            InstanceM.SetGambleCost(para);
        }
    }
}
