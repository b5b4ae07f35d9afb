/*
 * Hands the targets entry of the payload to ArenaM.SetLadderTargets, with no checks on its shape.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgNotifyLadderTargets : MsgHandler
    {
        public string GetName()
        {
            return "msg_notify_ladder_targets";
        }

        public void Go(LPCValue para)
        {
            LPCMapping mapping = para.AsMapping;
            ArenaM.SetLadderTargets(mapping["targets"]);
        }
    }
}
