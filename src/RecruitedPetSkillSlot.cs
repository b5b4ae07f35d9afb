/*
 * Drives one icon cell in the recruit panel's skill row. It stores an id and a level on the cell
 * and loads the matching texture into its UITexture asynchronously through ResourceCtr.DownLoad.
 * The same component serves three roles, each with its own setter: a normal skill, the gift cell
 * picked from the class's race, and the lineage cell. ClearSkillIcon returns a cell to the skillID
 * -1 state with a supplied blank texture.
 */
using UnityEngine;

/// <summary>
/// 낙인池孵哥珂쇌젯箇왠숭。
/// </summary>
public class RecruitedPetSkillSlot:LabelBtn
{
    /// <summary>
    /// 젯箇된섞당품삿혤돨섞등섞왠齡珂렀鍋
    /// </summary>
    public int lv;
    /// <summary>
    /// 젯箇된섞膠綾퓰
    /// </summary>
    public UITexture icon;
    /// <summary>
    /// 젯箇된섞ID
    /// </summary>
    public int skillID = -1;

    /// <summary>
    /// 路零놔땡젯箇삿혤왠齡돨왕깊
    /// </summary>
    public void ResetSkillSlot()
    {
        pressMat.gameObject.SetActive(false);
    }

    /// <summary>
    /// 孵몸젯箇섞。
    /// </summary>
    public void SetSkillIcon(int skillID)
    {
        this.skillID = skillID;

        // The callback runs whenever loading finishes, so it checks icon before use; a result that
        // is not a Texture becomes null through the as cast.
        ResourceCtr.DownLoad(TextureLoader.GetSkillIconTexture(skillID), delegate(UnityEngine.Object ob)
        {
            if (icon != null)
            {
                icon.mainTexture = ob as Texture;
            }
        }, ResourceCtr.PRIORITY.NORMAL);
    }

    /// <summary>
    /// 孵몸직겜섞。
    /// </summary>
    /// <param name="classID"></param>
    public void SetGiftIcon(int classID)
    {
        string race = Logic.PropertyM.BasicQuery(classID, "race").AsString;
        IRow gift = Logic.TalentM.GetTalentGroupInfo(race);
        // The gift row is looked up by the class's race. The cell hides itself when no row exists
        // or when the currently selected recruit slot holds an invalid pet, and shows itself
        // otherwise.
        if (gift == null || (RecruitedPetSlots.curSlot != null && RecruitedPetSlots.curSlot.Pet.isInvalid))
        {
            gameObject.SetActive(false);
            return;
        }
        else
        {
            gameObject.SetActive(true);
        }
        // The path joins a fixed prefix with the row's integer icon field, e.g. icon 12 gives
        // Textures/skillIcon/skillicon_12.
        ResourceCtr.DownLoad("Textures/skillIcon/skillicon_" + gift.Query<int>("icon"), delegate(UnityEngine.Object textrue)
        {
            if (icon != null)
            {
                icon.mainTexture = textrue as Texture;
            }
        }, ResourceCtr.PRIORITY.NORMAL);
    }

    /// <summary>
    /// 삿혤젯箇왠齡
    /// </summary>
    /// <param name="lv"></param>
    public void SetSkillLv(int lv)
    {
        this.lv = lv;
        if (label == null)
        {
            return;
        }
        label.text = lv.ToString();
        // Level 0 shows an empty label instead of the digit, while lv is stored even when no label
        // is attached.
        if (0 == lv)
        {
            label.text = string.Empty;
        }
    }

    /// <summary>
    /// 젯箇몹레섞
    /// </summary>
    /// <param name="id"></param>
    public void SetLineageIcon(int id)
    {
	skillID = id;
	ResourceCtr.DownLoad(TextureLoader.GetLineageIcon(skillID), delegate(UnityEngine.Object ob)
	{
		if (icon != null) {
			icon.mainTexture = ob as Texture;
			}
	}, ResourceCtr.PRIORITY.NORMAL);
    }

    /// <summary>
    /// Marks the cell empty with skillID -1 and shows the given blank texture; a download started
    /// earlier by a setter is not cancelled and still assigns its texture when it completes.
    /// </summary>
    public void ClearSkillIcon(Texture empty)
    {
        skillID = -1;
        icon.mainTexture = empty;
    }
}
