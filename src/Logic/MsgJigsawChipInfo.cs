/*
 * Handles MSG_JIGSAW_CHIP_INFO by passing only the payload's data entry to
 * JigsawM.SetJigsawChipData.
 */
using Logic.LPC;

namespace Logic
{
    public class MsgJigsawChipInfo : MsgHandler
    {
        public string GetName()
        {
            return "MSG_JIGSAW_CHIP_INFO";
        }

        public void Go(LPCValue para)
        {
            JigsawM.SetJigsawChipData(para.AsMapping["data"]);
        }
    }
}
