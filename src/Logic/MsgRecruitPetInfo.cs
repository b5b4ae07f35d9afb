/*
 * Answers to msg_recruit_pet_info and does nothing with its payload.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgRecruitPetInfo : MsgHandler
    {
        public string GetName()
        {
            return "msg_recruit_pet_info";
        }

        public void Go(LPCValue para)
        {
        }
    }
}
