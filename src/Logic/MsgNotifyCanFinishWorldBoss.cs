/*
 * Updates WorldBossManager.canSupplement from can_finish_world_boss: zero gives false, and any
 * other integer gives true.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgNotifyCanFinishWorldBoss : MsgHandler
    {
        public string GetName()
        {
            return "MSG_NOTIFY_CAN_FINISH_WORLD_BOSS";
        }

        public void Go(LPCValue para)
        {
            // A missing key leaves the previous flag as it was.
            if (para.AsMapping["can_finish_world_boss"] != null)
            {
                WorldBossManager.canSupplement = (para.AsMapping["can_finish_world_boss"].AsInt == 0) ? false : true;
            }
        }
    }
}
