/*
 * Copies the payload's rid into InstanceRaffleUI.instance.curRid when that UI instance exists.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgGamblePropertyLoad : MsgHandler
    {
        public string GetName()
        {
            return "msg_gamble_property_loaded";
        }

        public void Go(LPCValue para)
        {
            // Without a raffle UI instance the rid is discarded.
            if (InstanceRaffleUI.instance == null)
            {
                return;
            }
            InstanceRaffleUI.instance.curRid = para.AsMapping["rid"].AsString;
        }
    }
}
