/*
 * Sets OptionM.gappMode to true only when the payload's enable value equals 1.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgNotifyGapp : MsgHandler
    {
        public string GetName()
        {
            return "msg_notify_gapp";
        }

        public void Go(LPCValue para)
        {
            OptionM.gappMode = para.AsMapping["enable"].AsInt == 1;
        }
    }
}
