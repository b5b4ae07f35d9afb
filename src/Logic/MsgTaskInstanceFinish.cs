/*
 * Hands the payload of a finished task instance to the manager for its task_type: abyss to AbyssM,
 * devil to DemonCityM, and miracle or lineage to TaskInstanceM. Any other type is dropped.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgTaskInstanceFinish : MsgHandler
    {
        public string GetName()
        {
            return "msg_task_instance_finish";
        }

        public void Go(LPCValue para)
        {
            string str = para.AsMapping["task_type"].AsString;
            if (str == "abyss")
            {
                AbyssM.bonusOnFinish = para;
            }
            else if (str == "devil")
            {
                DemonCityM.bonusOnFinish = para;
            }
            else if ((str == "miracle") || (str == "lineage"))
            {
                TaskInstanceM.bonusOnFinish = para;
            }
        }
    }
}
