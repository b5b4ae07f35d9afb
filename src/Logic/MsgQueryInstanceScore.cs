/*
 * Stores the score payload and sets InstanceM.isOnReporting; the result is shown at once only when
 * the current scene is not Instance.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgQueryInstanceScore : MsgHandler
    {
        public string GetName()
        {
            return "msg_query_instance_score";
        }

        public void Go(LPCValue para)
        {
            InstanceM.SetScore(para);
            InstanceM.isOnReporting = true;
            if (SceneM.currScene != "Instance")
            {
                InstanceMap.ShowResult();
            }
        }
    }
}
