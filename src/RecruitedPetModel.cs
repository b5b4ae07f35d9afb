using UnityEngine;

/// <summary>
/// The slot of the recruit screen (RecruitedPetSlots.model) meant for the shown pet's model. The
/// screen sets it in the scene and reads nothing of it, so it has no members.
/// </summary>
public class RecruitedPetModel : MonoBehaviour
{
}
