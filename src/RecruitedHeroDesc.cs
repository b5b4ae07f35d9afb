/*
 * Shows a fixed heading and a pet row's special_desc, found by id and prefixed with a color tag;
 * unknown ids change nothing.
 */
using UnityEngine;

public class RecruitedHeroDesc : MonoBehaviour
{
	public UILabel heroName;
	public UILabel heroDesc;

	void Start()
	{
		heroName.text = L.RecruitedHeroDesc_1;
	}

	public void SetRecruitedHeroDesc(int petID)
	{
		IRow row = GameConfig_ios_pet.instance.FindByKey("id", petID);
		if (row != null)
		{
			heroDesc.text = "[ffc75a]" + row.Query<string>("special_desc");
		}
	}
}
