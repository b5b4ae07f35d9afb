/*
 * Prints the bonus entry of the payload to the log and changes no game state.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgPropertiesBonus : MsgHandler
    {
        public string GetName()
        {
            return "msg_properties_bonus";
        }

        public void Go(LPCValue para)
        {
            App.log.Print("物品奖励：{0}", new object[] { para.AsMapping["bonus"] });
        }
    }
}
