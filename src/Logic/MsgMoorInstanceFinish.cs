/*
 * Handles msg_moor_instance_finish by calling InstanceUserMoveController.LeaveMoorInstance; the
 * payload is not read.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgMoorInstanceFinish : MsgHandler
    {
        public string GetName()
        {
            return "msg_moor_instance_finish";
        }

        public void Go(LPCValue para)
        {
            InstanceUserMoveController.LeaveMoorInstance();
        }
    }
}
