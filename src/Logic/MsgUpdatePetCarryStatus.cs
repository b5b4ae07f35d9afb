/*
 * Replaces the list of pet ids in PetRecruitM.canRecruitedPet with the ints from the payload's
 * "status" array.
 */
namespace Logic
{
    public class MsgUpdatePetCarryStatus : MsgHandler
    {
        public string GetName()
        {
            return "msg_update_pet_carry_status";
        }
        public void Go(Logic.LPC.LPCValue para)
        {
            Logic.LPC.LPCValue status = para.AsMapping["status"];
            // With no "status" entry the handler returns and the existing list stays as it is.
            if (status == null) return;

            Logic.LPC.LPCArray statusArr = status.AsArray;
            // The list is cleared before it is refilled, so it holds only the latest ids; an empty
            // array leaves it empty.
            PetRecruitM.canRecruitedPet.Clear();
            for (int i = 0; i < statusArr.Count; i++)
            {
                PetRecruitM.canRecruitedPet.Add(statusArr[i].AsInt);
            }
        }
    }
}
