/*
 * Passes the payload's pet id to PetRecruitM.SetNewPet and then to HintM.CheckPetLock, in that
 * order.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgNewRecruitablePet : MsgHandler
    {
        public string GetName()
        {
            return "msg_new_recruitable_pet";
        }

        public void Go(LPCValue para)
        {
            PetRecruitM.SetNewPet(para.AsMapping["id"].AsInt);
            HintM.CheckPetLock(para.AsMapping["id"].AsInt);
        }
    }
}
