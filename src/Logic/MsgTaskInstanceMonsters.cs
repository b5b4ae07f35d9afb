/*
 * Stores the monster_info entry through TaskInstanceM.SetVisibleData, then calls
 * PhoneCache.instance.TaskInstanceMonster.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgTaskInstanceMonsters : MsgHandler
    {
        public string GetName()
        {
            return "msg_taskinstance_monsters";
        }

        public void Go(LPCValue para)
        {
            TaskInstanceM.SetVisibleData(para.AsMapping["monster_info"]);
            PhoneCache.instance.TaskInstanceMonster();
        }
    }
}
