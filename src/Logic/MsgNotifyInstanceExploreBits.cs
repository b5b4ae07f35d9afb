/*
 * Traces the received explore bits, then hands the whole payload to InstanceM.SetExploreBits.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgNotifyInstanceExploreBits : MsgHandler
    {
        public string GetName()
        {
            return "msg_notify_instance_explore_bits";
        }

        public void Go(LPCValue para)
        {
            // The trace is tagged with this file's name.
            App.log.Trace("MsgNotifyInstanceExploreBits.cs", "取得副本标志位：{0}", new object[] { para.ToString() });
            InstanceM.SetExploreBits(para);
        }
    }
}
