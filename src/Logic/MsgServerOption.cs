/*
 * Sets OptionM.evocationMode from the new_evocation flag inside the option mapping of a server
 * option notice; payloads that are null or not mappings are ignored.
 */
namespace Logic
{
    using Meldevio;
    using Logic.LPC;

    public class MsgServerOption : MsgHandler
    {
        public string GetName()
        {
            return "msg_server_option";
        }

        public void Go(LPCValue para)
        {
            if ((para != null) && para.IsMapping)
            {
                int newEvocation = para.AsMapping["option"].AsMapping["new_evocation"].AsInt;
                // Only the value 1 turns the mode on; 0, 2 or any other value sets it to 0.
                if (newEvocation == 1)
                {
                    OptionM.evocationMode = 1;
                }
                else
                {
                    OptionM.evocationMode = 0;
                }
            }
        }
    }
}
