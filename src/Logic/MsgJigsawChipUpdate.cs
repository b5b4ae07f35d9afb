/*
 * Handles MSG_JIGSAW_CHIP_UPDATE by passing the whole payload, not a data entry, to
 * JigsawM.UpdateJigsawChipData.
 */
using Logic.LPC;

namespace Logic
{
    public class MsgJigsawChipUpdate : MsgHandler
    {
        public string GetName()
        {
            return "MSG_JIGSAW_CHIP_UPDATE";
        }

        public void Go(LPCValue para)
        {
            JigsawM.UpdateJigsawChipData(para);
        }
    }
}
