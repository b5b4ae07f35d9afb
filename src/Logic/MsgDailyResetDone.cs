//----------------------------------------------------------
// Description: 重置完成
// Property: 格式{ type: early_morning }
//-----------------------------------------------------------
using Logic;
using Logic.LPC;

namespace Logic
{
    //每日重置完成
    public class MsgDailyResetDone : MsgHandler
    {	//消息类标识名
        public MsgDailyResetDone() { }

        //输出该消息类的标识名
        public string GetName() { return "msg_daily_reset_done"; }

        public void Go(LPCValue para)
        {
            // Only the early_morning reset type sets newVipShopItem. Any other type leaves it
            // unchanged.
            if (para.AsMapping["type"].AsString == "early_morning") {
                MysticalShopM.newVipShopItem = true;
            }
        }
    }
}
