/// <summary>
/// Skill slot counts per pet tier, rising from 3 at tier 1 to 10 at tier 4.
/// </summary>
public class PetConfig{
	public const int normalPetSkillCount = 3;			// 1阶宠物技能槽
	public const int goodPetSkillCount = 6;				// 2阶宠物技能槽
	public const int excellentPetSkillCount = 8;		// 3阶宠物技能槽
	public const int elitePetSkillCount = 10;			// 4阶宠物技能槽
}
