/*
 * Copies the platform_type and localize_type strings from the payload into OptionM, overwriting
 * the earlier values on each message.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgNotifyPlatformInfo : MsgHandler
    {
        public string GetName()
        {
            return "msg_notify_platform_info";
        }

        public void Go(LPCValue para)
        {
            LPCMapping mapping = para.AsMapping;
            OptionM.platformType = mapping["platform_type"].AsString;
            OptionM.localizeType = mapping["localize_type"].AsString;
        }
    }
}
