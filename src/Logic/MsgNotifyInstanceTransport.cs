/*
 * Handles an instance transport notice: stops the local walk, then moves the parent of the
 * player's model to the first point that InstanceArrestPoint.GetPoints gives for room rno.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgNotifyInstanceTransport : MsgHandler
    {
        public string GetName()
        {
            return "msg_notify_instance_transport";
        }

        public void Go(LPCValue para)
        {
            int rno = para.AsMapping["rno"].AsInt;
            InstanceUserMoveController.instance.CancelWalk();
            CharModel.FindModel(ME.GetRid()).transform.parent.position = InstanceArrestPoint.GetPoints(rno)[0];
        }
    }
}
