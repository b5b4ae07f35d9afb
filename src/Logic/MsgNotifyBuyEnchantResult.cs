/*
 * Shows purchased enchant results in an animated reward dialog and lets that dialog repeat the
 * purchase through Again, which calls DoBuyEnchant with the same type.
 */
using UnityEngine;

using Logic.LPC;

namespace Logic
{
    public class MsgNotifyBuyEnchantResult : MsgHandler
    {
        /// <summary>
        /// Holds the last num received. Again reads it later, so a newer message changes what a
        /// repeat buys.
        /// </summary>
        private int type;

        public string GetName()
        {
            return "msg_notify_buy_enchant_result";
        }

        public void Go(LPCValue para)
        {
            // Results are shown only when result_info exists and is non-empty. A num outside 1 to
            // 4 is stored in type but shows nothing.
            if (para.AsMapping.ContainsKey("result_info") && para.AsMapping["result_info"].AsArray.Count > 0)
            {
                type = para.AsMapping["num"].AsInt;
                switch (type)
                {
                    // 1 and 2 use the money dialog with the one-box and ten-box normal costs; 3
                    // and 4 use the gem dialog with the advance costs.
                    case 1:
                        AnimationRewardDialog.ShowFrame(AnimationRewardDialog.ENCHANTMENT_MONEY, para.AsMapping["result_info"],
                            COST.BUY_1_NORMAL_GAME_BOX, Again);
                        break;
                    case 2:
                        AnimationRewardDialog.ShowFrame(AnimationRewardDialog.ENCHANTMENT_MONEY, para.AsMapping["result_info"],
                            COST.BUY_10_NORMAL_GAME_BOX, Again);
                        break;
                    case 3:
                        AnimationRewardDialog.ShowFrame(AnimationRewardDialog.ENCHANTMENT_GEM, para.AsMapping["result_info"],
                            COST.BUY_1_ADVANCE_GAME_BOX, Again);
                        break;
                    case 4:
                        AnimationRewardDialog.ShowFrame(AnimationRewardDialog.ENCHANTMENT_GEM, para.AsMapping["result_info"],
                            COST.BUY_10_ADVANCE_GAME_BOX,Again);
                        break;
                }
            }
        }

        private void Again()
        {
            // Repeats the purchase with the stored type, passing the current reward dialog's
            // GameObject.
            EnchantMatUI.singleton.DoBuyEnchant(type, AnimationRewardDialog.instance.gameObject);
           
        }
    }
}
