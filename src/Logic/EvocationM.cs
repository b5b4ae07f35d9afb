using Logic.LPC;

namespace Logic
{
    /// <summary>
    /// Evocation (soul summoning): the last msg_evocation_info (attrib "sp" or "bsp",
    /// today_times, ...), the summons of each kind made today, and the last
    /// msg_evocation_info_new.
    /// </summary>
    public class EvocationM
    {
        public static LPCValue evoInfoData;
        public static LPCValue evocationNew;
        public static int iEvoNum_SP = 0;
        public static int iEvoNum_BSP = 0;

        public static void SetEvoInfoData(LPCValue para)
        {
            evoInfoData = para;
            if (para == null || !para.IsMapping || para.AsMapping["attrib"] == null || para.AsMapping["today_times"] == null)
                return;
            if (para.AsMapping["attrib"].AsString == "sp")
                iEvoNum_SP = para.AsMapping["today_times"].AsInt;
            else if (para.AsMapping["attrib"].AsString == "bsp")
                iEvoNum_BSP = para.AsMapping["today_times"].AsInt;
        }
    }
}
