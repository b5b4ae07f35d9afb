/*
 * Renders one reward icon from a bonus mapping, as RewardDialog creates for each entry. SetItem
 * branches on bonus_type: pet and god turn on the pet frame, and every other type turns on the
 * item frame. Each branch works out a texture path and downloads it asynchronously, assigning the
 * texture only if icon still exists when the download finishes. Types without their own branch use
 * RewardM's icon name and also show a color frame sprite chosen from the bonus's NGUI color tag.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public class RewardItem : MonoBehaviour
{
	public UITexture icon;	
	public GameObject itemFrame;
	public GameObject petFrame;
	public UILabel info;	
	
	static Dictionary<string, int> bos;
	
	public void SetItem(LPCValue bonus)
	{
		// Bonuses that are not mappings, or are empty mappings, leave the icon and frames
		// untouched.
		if(!bonus.IsMapping || bonus.AsMapping.Count == 0)
		{
			return;
		}
		
		string rType = bonus.AsMapping["bonus_type"].AsString;
		if(rType == "item" || rType == "darkgolden" || rType == "suit" || rType == "pet_equip" || rType == "normal" || rType == "devil")
		{
			itemFrame.SetActive(true);

			// darkgolden derives the class id from id, and suit from id and step when step is
			// present. Everything else, including a suit without a step, reads class_id.
			int class_id = 0;
			if(rType == "darkgolden")
			{
				class_id = ActivityM.GetDarkEquipClassID(bonus.AsMapping["id"].AsInt);
			}
			else if(rType == "suit" && bonus.AsMapping["step"] !=  null)
			{
				class_id = ActivityM.GetSuitEquipClassID(bonus.AsMapping["id"].AsInt, bonus.AsMapping["step"].AsInt);
			}
			else
			{
				class_id = bonus.AsMapping["class_id"].AsInt;
			}
			
			// These two class ids take their icon from skill data instead of the item id: a skill
			// book icon from skill_id, or an extended skill icon from ex_skill_id. Without that
			// field no icon is loaded.
			if(class_id == 54507)
			{
				// 增加技能初始化丹对应的图片显示
				int skillID =  -1;
				string skillBookIcon = string.Empty;
				if (bonus.AsMapping ["skill_id"] != null)  skillID = bonus.AsMapping ["skill_id"].AsInt;
				if (skillID != -1)
				{
					skillBookIcon = SkillM.GetSkillBookIcon(skillID);
					ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(skillBookIcon),
						(UnityEngine.Object texture) => {
						if(icon != null)
							icon.mainTexture = texture as Texture;
					}, ResourceCtr.PRIORITY.NORMAL);
				}
			}
			else if (class_id == 54508) 
			{
				// 说明是技能扩展结晶显示图片
				int exSkillID = -1;
				string exSkillIcon = string.Empty;
				if (bonus.AsMapping ["ex_skill_id"] != null) exSkillID = bonus.AsMapping ["ex_skill_id"].AsInt;
				if (exSkillID != -1)
				{
					exSkillIcon = SkillM.GetExSkillIcon(exSkillID).ToString();
					ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(exSkillIcon),
					   (UnityEngine.Object texture) => {
							if(icon != null)
								icon.mainTexture = texture as Texture;
					   }, ResourceCtr.PRIORITY.NORMAL);
				}
			}
			else
			{
				ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(class_id),
			                     (UnityEngine.Object texture) => {
					if(icon != null)
						icon.mainTexture = texture as Texture;
				}, ResourceCtr.PRIORITY.NORMAL);
			}
		}
		else if (rType == "ac_ins_chip")
		{
			itemFrame.SetActive(true);
			string imageName = string.Empty;
			// Unknown, SpringDay and Anniversary share the national chip image, while ChristmasDay
			// uses its own.
			if(ActivityM.curFestivalType == ActivityM.FestivalType.Unknown)
			{
				imageName = "national_chip";
			}
			else if(ActivityM.curFestivalType == ActivityM.FestivalType.SpringDay)
			{
				imageName = "national_chip";
			}
			else if(ActivityM.curFestivalType == ActivityM.FestivalType.ChristmasDay)
			{
				imageName = "christmas_chip";
			}
			else if(ActivityM.curFestivalType == ActivityM.FestivalType.Anniversary)
			{
				imageName = "national_chip";
			}
			ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(imageName),
			     (UnityEngine.Object texture) => {
					if(icon != null)
						icon.mainTexture = texture as Texture;
				}, ResourceCtr.PRIORITY.NORMAL);
		}
		else if(rType == "pet")
		{
			petFrame.SetActive(true);
			int classType = bonus.AsMapping["class_id"].AsInt;
			ResourceCtr.DownLoad(TextureLoader.GetMonsterIconbyClassId(classType),
			                     (UnityEngine.Object texture) => {
									if(icon != null)
										icon.mainTexture = texture as Texture;
								}, ResourceCtr.PRIORITY.NORMAL);
		}
		else if(rType == "god")
		{
			petFrame.SetActive(true);
			int rank = bonus.AsMapping["rank"].AsInt;
			// God icons load from a direct Textures path built from the rank's icon name, not
			// through TextureLoader.
			string iconName = "Textures/monsterIcon/monstericon_" + MiracleM.GetGodIcon(rank);
			ResourceCtr.DownLoad(iconName,
			                     (UnityEngine.Object texture) => {
									if(icon != null)
										icon.mainTexture = texture as Texture;
								}, ResourceCtr.PRIORITY.NORMAL);
		}
		else if(rType == "totem")
		{
			itemFrame.SetActive(true);
			string pos = bonus.AsMapping["pos"].AsString;
			// The totem icon name is "totem" followed by the pos string.
			ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture("totem" + pos),
			     (UnityEngine.Object texture) => {
					if(icon != null)
						icon.mainTexture = texture as Texture;
				}, ResourceCtr.PRIORITY.NORMAL);
		}
		else if(rType == "upgrade")
		{
			itemFrame.SetActive(true);
			ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture("upgrade"),
			     (UnityEngine.Object texture) => {
					if(icon != null)
						icon.mainTexture = texture as Texture;
				}, ResourceCtr.PRIORITY.NORMAL);
		}
		else if(rType == "enchase")
		{
			itemFrame.SetActive(true);
			// The id is appended to "enchase_", so id 12 becomes "enchase_12", and that key is
			// mapped through RewardM.GetIconName.
			string imgName = TextureLoader.GetItemIconTexture(RewardM.GetIconName(rType+"_" + bonus.AsMapping["id"].AsInt));
			
			ResourceCtr.DownLoad(imgName,
			                     (UnityEngine.Object texture) => {
				if(icon != null)
					icon.mainTexture = texture as Texture;
			}, ResourceCtr.PRIORITY.NORMAL);
		}
		else 
		{
			itemFrame.SetActive(true);		
			string imgName = RewardM.GetIconName(rType);
			ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(imgName),
                             (UnityEngine.Object texture) => {
									if(icon != null)
										icon.mainTexture = texture as Texture;
								}, ResourceCtr.PRIORITY.NORMAL);
			
			// The NGUI color tag from the bonus color, or [d9d9d9] when the color is absent,
			// selects which frame sprite to show under the Color child. Any other tag hides the
			// sprite, so a bonus with no color shows none.
			UISprite color = U3DUtil.FindChildDeep(itemFrame, "Color").GetComponent<UISprite>();
			
			LPCValue colorLPC = bonus.AsMapping["color"];
			string colorStr = "[d9d9d9]";
			if(colorLPC != null)
			{
				colorStr = ColorLPC.GetNGUIColor(colorLPC.AsInt);
			}
			switch(colorStr)
			{
			case "[46bfb8]":
				color.gameObject.SetActive(true);
				color.spriteName = "图标（蓝）";
				break;
			case "[e4751b]":
				color.gameObject.SetActive(true);
				color.spriteName = "图标（暗金）";
				break;
			case "[ffc75a]":
				color.gameObject.SetActive(true);
				color.spriteName = "图标（黄）";
				break;
			case "[b6ff83]":
				color.gameObject.SetActive(true);
				color.spriteName = "图标（绿）";
				break;
			default:
				color.gameObject.SetActive(false);
				break;
			}
		}
	}
}
