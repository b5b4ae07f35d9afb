/*
 * The first info value is stored as it is and later ones are appended to it, so appending works
 * only if that first value is an array.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgUpdateAbyssFirstkillInfo : MsgHandler
    {
        public string GetName()
        {
            return "msg_update_abyss_firstkill_info";
        }

        public void Go(LPCValue para)
        {
            if (ActivityM.abyssFirstKillInfo == null)
            {
                ActivityM.abyssFirstKillInfo = para.AsMapping["info"];
            }
            else
            {
                ActivityM.abyssFirstKillInfo.AsArray.Add(para.AsMapping["info"]);
            }
        }
    }
}
