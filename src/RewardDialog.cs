/*
 * Shows a reward popup built from an LPC array of bonus mappings. ShowReward instantiates the
 * dialog under the Model object and counts open dialogs in the static counter, pushing each new
 * one further along z. It picks one of three fill methods by the first desc or enchase bonus_type
 * it finds. The fill methods create one RewardItem icon per bonus from the item template and build
 * the title, desc and detail text. A dialog stays hidden while in Combat or while isWait is set,
 * closes on click, Return or Escape only when it is the newest, and destroys itself when the
 * connection drops.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public class RewardDialog : MonoBehaviour
{
	/// <summary>
	/// Number of reward dialogs alive: ShowReward increments it and OnDestroy decrements it, and
	/// each dialog stores the value at its creation in index, so the newest dialog has index equal
	/// to counter.
	/// </summary>
	static public int counter = 0;
	private int index = 0;

	public delegate void OnConfirmHandler(GameObject sender);
	public delegate void Confirm();
	/// <summary>
	/// When any handler is attached, ButtonClicked raises this event instead of enabling the
	/// EscHandle component.
	/// </summary>
	static public event OnConfirmHandler confirmBtnClicked;
	
	static public bool isShowing = false;
	
	public LPCValue bonusValue = null;

	public GameObject item;
	public CButton confirmBtn;
	public Transform panel;
	/// <summary>
	/// X offset of the first icon for one to four icons, with each further icon 90 units to the
	/// right; for example, three icons start at -90 and sit at -90, 0 and 90.
	/// </summary>
	private int[] firstPos = {0, -45, -90, -135};
	public UILabel title;
	public CButton checkBtn;
	public UILabel tip;
	public UILabel detail;
	public UILabel desc;
	public CButton closeBtn;
	
	public GameObject check;
	public bool selected = false;

	/// <summary>
	/// While true, Start keeps the dialog hidden and ButtonClicked ignores input.
	/// </summary>
	static public bool isWait = false;
	
	static public void ShowReward(LPCValue result)
	{
		isShowing = true;
		
		GameObject rewardDialog = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/dialog/rewardDialog");
		GameObject ob = GameObjectLoader.InstantiateLayer(rewardDialog, GameObject.Find("Model").transform);
		RewardDialog comp = ob.GetComponent<RewardDialog>();
		
		counter++;
		if(counter>0)
		{
			Transform trans = ob.transform.FindChild("rewardDialogPanel");
			Vector3 v = trans.localPosition;
			// The panel's z drops by 100 times the count, for example by 200 for the second open
			// dialog, and its Texture child is hidden.
			trans.localPosition = new Vector3(v.x, v.y, v.z-100*counter);//使后出现的界面处于最前方
			trans.FindChild("Texture").gameObject.SetActive(false);
		}

		if(comp != null)
		{
            comp.index = counter;
			// 0 is the default. The loop stops at the first bonus whose type is desc (1) or
			// enchase (2), so whichever of the two comes first in the array decides the layout.
			int reward_index = 0;
			for(int i = 0; i < result.AsArray.Count; i++)
			{
				LPCValue bonus = result.AsArray[i];
				if(bonus.AsMapping["bonus_type"].AsString == "desc")
				{
					reward_index = 1;
					break;
				}
				else if(bonus.AsMapping["bonus_type"].AsString == "enchase")
				{
					reward_index = 2;
					break;
				}
			}
			
			switch(reward_index)
			{
			case 0:
				comp.tip.text = L.RewardDIALOG_1;
				comp.SetReward(result);
				break;
			case 1:
				comp.tip.text = L.RewardDIALOG_2;
				comp.SetEvocationNewReward(result);
				break;
			case 2:
				comp.tip.text = L.RewardDIALOG_3;
				comp.SetEnchaseReward(result);
				break;
				
			}

		}
	}
	
	void Awake()
	{
		// The disconnect subscription made here is removed again in OnDestroy.
		Scheduler.Call(() =>{
				confirmBtn.ClickHandler += ButtonClicked;
				MsgM.eventDisconnect += DestroyDialog;
			} );
	}
	
	IEnumerator Start()
	{
		// Hides the first child and checks once per frame until the scene is not Combat and isWait
		// is cleared.
		Transform child = transform.GetChild(0);
		child.gameObject.SetActive(false);
		
		while(SceneM.CurrScene == "Combat" || isWait)
		{
			yield return null;
		}
		
		child.gameObject.SetActive(true);
	}
	
	void Update()
	{
		// Every frame a left click, Return or Escape closes the dialog, but only when its index
		// equals counter, that is, when it is the newest dialog.
		Scheduler.Call(()=>{
			if(Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.Escape))
			{
				if(index == counter)
				{
					ButtonClicked(gameObject);
				}
			}
		} );
	}
	
	void OnDestroy()
	{
		isShowing = false;
		// Balances the increment in ShowReward.
		counter--;
		MsgM.eventDisconnect -= DestroyDialog;
	}
	
	private void DestroyDialog()
	{
		GameObject.Destroy(gameObject);
	}
	
	private void ButtonClicked(GameObject sender)
	{
		if (isWait) return;

		// Subscribers to confirmBtnClicked take over the confirm action; without any, the
		// EscHandle on this object is enabled instead. The dialog is destroyed in either case.
		if(confirmBtnClicked != null)
		{
			confirmBtnClicked(gameObject);
		}
		else
		{
			EscHandle eh = GetComponent<EscHandle>();
			eh.enabled = true;
		}
		SoundPlay.Play("ef_btn_001", false, false);
		GameObject.Destroy(gameObject);
	}
	
	public void SetEvocationNewReward(LPCValue reward)
	{
		Vector3 itemPos = item.transform.localPosition;
		int iconCount = reward.AsArray.Count;
		
		bonusValue=reward;
		if(iconCount <= 0)
			return;
		// The icon count for placement is the array length minus two, but at least one; five
		// entries give 3, so the first x is -90. Icons are still placed by their array index i,
		// which also counts title and desc entries.
		iconCount = Mathf.Max(iconCount - 2, 1);
		
		for(int i = 0; i < reward.AsArray.Count; i++)
		{
			LPCValue bonus = reward.AsArray[i];
			string type = bonus.AsMapping["bonus_type"].AsString;
			if(type == "title")
			{
				if(bonus.AsMapping.ContainsKey("content"))
				{
					// Content is prepended, so several title entries stack above the existing
					// title text with the latest on top.
					title.text = bonus.AsMapping["content"].AsString+"\n"+title.text;
				}
			}
			else if(type == "desc")
			{
				desc.text = bonus.AsMapping["content"].AsString;
			}
			else if(type == "pet")
			{
				GameObject rItem = GameObjectLoader.InstantiateLayer(item, panel);
				rItem.SetActive(true);
				rItem.transform.localPosition = new Vector3(firstPos[iconCount-1]+90*i, itemPos.y, itemPos.z);
				rItem.GetComponent<RewardItem>().SetItem(bonus);

				// A pet entry overwrites the whole title with the pet's recommendation text,
				// replacing any title content added before it.
				title.text = "[b6ff83]" + PetM.GetRecommendDesc(bonus.AsMapping["class_id"].AsInt);
			}
			else if(type == "upgrade")
			{
				GameObject rItem = GameObjectLoader.InstantiateLayer(item, panel);
				rItem.SetActive(true);
				rItem.transform.localPosition = new Vector3(firstPos[iconCount-1]+90*i, itemPos.y, itemPos.z);
				rItem.GetComponent<RewardItem>().SetItem(bonus);
			}
			else
			{
				GameObject rItem = GameObjectLoader.InstantiateLayer(item, panel);
				rItem.SetActive(true);
				rItem.transform.localPosition = new Vector3(firstPos[iconCount-1]+90*i, itemPos.y, itemPos.z);
				rItem.GetComponent<RewardItem>().SetItem(bonus);
				
				// Other types get a detail line only when RewardM returns a name for them.
				string name = RewardM.GetTargetName(type);
				if(!string.IsNullOrEmpty(name))
				{
					// A missing, negative or zero amount prints the name alone; a positive amount
					// appends it with a plus sign, so 30 gives "name +30".
					if(bonus.AsMapping.ContainsKey("amount") && bonus.AsMapping["amount"].AsInt >= 0)
					{
						int amount = bonus.AsMapping["amount"].AsInt;
						if(amount == 0)
						{
							detail.text += "[ffc75a]" + name + "\n";
						}
						else
						{
							string symbol = string.Empty;
							if(amount >= 0)
							{
								symbol = "+";
							}
							else
							{
								symbol = "-";
							}
							
							detail.text += string.Format("{0}{1} {2}{3}", "[ffc75a]", name, symbol, Mathf.Abs(amount)) + "\n";
						}
					}
					else
					{
						detail.text += "[ffc75a]" + name + "\n";
					}
				}
			}
		}
	}

	/// <summary>
	/// Fills the dialog for enchase rewards. Title entries overwrite the title. Each enchase entry
	/// gets an icon at x 0, and its id is used to append color, position and property text to desc.
	/// Other types are ignored.
	/// </summary>
	public void SetEnchaseReward(LPCValue reward)
	{
		bonusValue=reward;
		int rewardCount = reward.AsArray.Count;
		if(rewardCount <= 0)
			return;
		
		for(int i = 0; i < reward.AsArray.Count; i++)
		{
			LPCValue bonus = reward.AsArray[i];
			string type = bonus.AsMapping["bonus_type"].AsString;
			if(type == "title")
			{
				title.text = bonus.AsMapping["content"].AsString;
			}
			else if(type == "enchase")
			{
				GameObject rItem = GameObjectLoader.InstantiateLayer(item, panel);
				rItem.SetActive(true);
				Vector3 itemPos = item.transform.localPosition;
				rItem.transform.localPosition = new Vector3(0, itemPos.y, itemPos.z);
				rItem.GetComponent<RewardItem>().SetItem(bonus);
				
				int id = bonus.AsMapping["id"].AsInt;

				desc.text += Logic.BlackSmithUIM.GetEnchaseColor(id) + Logic.BlackSmithUIM.GetEnchasePosDasc(id, true) + "\n";
				desc.text += Logic.BlackSmithUIM.GetEnchasePropDasc(id, true); 
			}
		}
	}
	
	/// <summary>
	/// Default layout: walks the bonuses in order and stops at the first title entry, which sets
	/// the title. Every entry before it gets an icon and adds a line to a buffer that replaces
	/// detail.text at the end.
	/// </summary>
	public void SetReward(LPCValue reward)
	{
		Vector3 itemPos = item.transform.localPosition;
		
		bonusValue=reward;
		int iconCount = reward.AsArray.Count;
		if(iconCount <= 0)
			return;
		
		//最后一个reward应该是标题
		LPCValue lastReward = reward.AsArray[iconCount-1];
		if(lastReward.AsMapping["bonus_type"].AsString == "title")
		{
			// A trailing title is not an icon, so it is left out of the count used for
			// positioning.
			iconCount --;
		}
		
		string iniItemDescInfo = string.Empty;
		for(int i = 0; i < reward.AsArray.Count; i++)
		{
			lastReward = reward.AsArray[i];
			string type = lastReward.AsMapping["bonus_type"].AsString;
			if(type == "title")//说明这个时候是标题了
			{
				if(lastReward.AsMapping.ContainsKey("content"))
				{
					title.text = lastReward.AsMapping["content"].AsString;
				}
				break;
			}
			
			GameObject rItem = GameObjectLoader.InstantiateLayer(item, panel);
			rItem.SetActive(true);
			// Position uses iconCount as the firstPos index, so one to four icons use
			// the table.
			rItem.transform.localPosition = new Vector3(firstPos[iconCount-1]+90*i, itemPos.y, itemPos.z);
			rItem.GetComponent<RewardItem>().SetItem(lastReward);
			
			if(type == "item" || type == "devil")
			{
				int class_id = lastReward.AsMapping["class_id"].AsInt;
				LPCValue colorLPC = lastReward.AsMapping["color"];
				string color = "[d9d9d9]";
				if(colorLPC != null)
				{
					color = ColorLPC.GetNGUIColor(colorLPC.AsInt);
				}

				// For this class id a nonzero lineage_id formats the line with L.RewardDialog_1,
				// using the lineage name, item name and color; zero gives just the colored item
				// name.
				if(class_id == 52600)
				{
					int lineageID = lastReward.AsMapping["lineage_id"].AsInt;
					if (lineageID != 0)
					{
						iniItemDescInfo += string.Format(L.RewardDialog_1, LineageM.GetLineageName(lineageID), ItemM.GetItemName(class_id), color);
					}
					else
					{
						iniItemDescInfo += color + ItemM.GetItemName(class_id) + "\n";
					}
				}
				else if(class_id == 54507)
				{
					// 说明是技能初始化丹
					string descInfo = string.Empty;
					//获得需要显示的数据
					Dictionary<string, string> tempExDescTable = ItemM.GetDescTable(class_id);
					// (1) 获得技能级别和具体的技能
					int skillLevel =  -1;
					int skillID = -1;
					if (lastReward != null)
					{
						// If either field is missing it stays -1, and the method returns before
						// detail.text is assigned.
						if (lastReward.AsMapping["skill_level"] != null)  skillLevel = lastReward.AsMapping["skill_level"].AsInt;
						if (lastReward.AsMapping ["skill_id"] != null)  skillID = lastReward.AsMapping["skill_id"].AsInt;
					}
					else
					{
						return;
					}
					if (skillID == -1 || skillLevel == -1) return;
					Dbase data = SkillM.GetSkillInfo(skillID);
					string skillName = data.Query("name", string.Empty);
					// skillLevel indexes skillLevelDesc directly, and GetSkillColor picks the
					// color for the same level.
					string colorLevelName = SkillM.skillLevelDesc[skillLevel];
					//获得颜色
					string colorOfSkill = SkillM.GetSkillColor(skillLevel);

					descInfo = string.Format(L.RewardDialog_2, new object[]{colorOfSkill, tempExDescTable["name"], skillName, colorLevelName});

					iniItemDescInfo += string.Format("{0}\n", descInfo);
				}
				else if (class_id == 54508)
				{
					// 说明是技能扩展结晶
					int skillExID =  -1;
					if (lastReward != null)
					{
						if(lastReward.AsMapping ["ex_skill_id"] != null)  skillExID = lastReward.AsMapping ["ex_skill_id"].AsInt;
					}
					else
					{
						return;
					}
					if (skillExID == -1) return;
					// Looks up the extended skill row by id for its color and name. The line joins
					// the color, the skill name and the item's own name with no separator, and a
					// missing row returns before detail.text is set.
					IRow row = GameConfig_ios_ex_skills.instance.FindByKey("id", skillExID);
					if (row == null) return;
					string tempColor = ColorLPC.GetNGUIColor(row.Query<int>("color"));
					string exSkillName = row.Query<string>("name");
					iniItemDescInfo += string.Format("{0}{1}{2}\n", tempColor, exSkillName, Logic.ItemM.GetDescTable(class_id)["name"]);
				}
				else if(lastReward.AsMapping["amount"] != null && lastReward.AsMapping["amount"].AsInt > 1)
				{
					iniItemDescInfo += color + ItemM.GetItemName(class_id) + L.RewardDialog_6 + lastReward.AsMapping["amount"].AsInt + "\n";
				}
				else
				{
					iniItemDescInfo += color + ItemM.GetItemName(class_id) + "\n";
				}
			}
			else if(type == "pet")
			{
				LPCValue colorLPC = lastReward.AsMapping["color"];
				// A pet line takes its color tag and type from the color value and its name from
				// the monster base data for class_id.
				string petType = PetM.GetPetTypeByColor(colorLPC.AsInt);
				int monsterID = lastReward.AsMapping["class_id"].AsInt;
				iniItemDescInfo += string.Format(ColorLPC.GetNGUIColor(colorLPC.AsInt) + L.RewardDialog_3, petType, PropertyM.QueryMonsterBase(monsterID).Query("name", string.Empty));
			}
			else if(type == "god")
			{
				int rank = lastReward.AsMapping["rank"].AsInt;
				iniItemDescInfo += string.Format(L.RewardDialog_4, "[ffc75a]", MiracleM.GetGodName(rank));
			}
			else if(type == "totem")
			{
				string pos = lastReward.AsMapping["pos"].AsString;
				// Maps the pos string through EquipM.pos2type to name the equipment type.
				string name = EquipM.pos2type[pos].ToString();
				iniItemDescInfo +=  "[ffc75a]" + name + L.RewardDialog_5 + "\n";
			}
			else if(type == "ac_ins_chip")
			{
				string name = ActivityM.GetActivityChipCn();
				// A positive amount shows "name +amount" with no color tag, zero adds nothing, and
				// a missing or negative amount shows the name in the default tag.
				if(lastReward.AsMapping.ContainsKey("amount") && lastReward.AsMapping["amount"].AsInt >= 0)
				{
					int amount = lastReward.AsMapping["amount"].AsInt;
					if(amount > 0)
					{
						iniItemDescInfo += string.Format("{0} +{1}", name, amount) + "\n";
					}
				}
				else
				{
					iniItemDescInfo += "[ffc75a]" + name + "\n";
				}
			}
			else if(type == "darkgolden" || type == "suit" || type == "pet_equip" || type == "normal")
			{
				// Equipment types use an explicit class_id when present. Otherwise darkgolden
				// derives it from id, other types derive it from id and step, and with no step
				// class_id stays 0.
				int class_id = 0;
				if(lastReward.AsMapping["class_id"] != null)
				{
					class_id = lastReward.AsMapping["class_id"].AsInt;
				}
				else
				{
					int id = lastReward.AsMapping["id"].AsInt;
					if(type == "darkgolden")
					{
						class_id = ActivityM.GetDarkEquipClassID(id);
					}
					else if(lastReward.AsMapping["step"] != null)
					{
						class_id = ActivityM.GetSuitEquipClassID(id, lastReward.AsMapping["step"].AsInt);
					}
				}
				
				Dictionary<string, string> descTable = ItemM.GetDescTable(class_id);
				// Only entries whose description table has a name add a line, with the color tag
				// taken from the table's color value.
				if(descTable.ContainsKey("name"))
				{
					string color = ColorLPC.GetNGUIColor(descTable["color"]);
					iniItemDescInfo +=  color + descTable["name"] + "\n";
				}
			}
			else
			{
				// Remaining types follow the same amount rules as SetEvocationNewReward's detail
				// lines, but also accept a color per entry.
				string name = RewardM.GetTargetName(type);
				if(!string.IsNullOrEmpty(name))
				{
					string color = "[ffc75a]";
					if(lastReward.AsMapping.ContainsKey("color"))
					{
						color = ColorLPC.GetNGUIColor(lastReward.AsMapping["color"].AsInt);
					}
					
					if(lastReward.AsMapping.ContainsKey("amount") && lastReward.AsMapping["amount"].AsInt >= 0)
					{
						int amount = lastReward.AsMapping["amount"].AsInt;
						if(amount == 0)
						{
							iniItemDescInfo += color + name + "\n";
						}
						else
						{
							string symbol = string.Empty;
							if(amount >= 0)
							{
								symbol = "+";
							}
							else
							{
								symbol = "-";
							}
							
							iniItemDescInfo += color + string.Format("{0} {1}{2}", name, symbol,Mathf.Abs(amount)) + "\n";
						}
					}
					else
					{
						iniItemDescInfo += color + name + "\n";
					}
				}
			}
		}

		detail.text = iniItemDescInfo;
	}

	/// <summary>
	/// Returns true when any bonus_type contains rewardName as a substring, so "pet" also matches
	/// "pet_equip". It needs bonusValue set by one of the fill methods first.
	/// </summary>
	public bool ContainReward(string rewardName)
	{
		//是否包含指定奖励
		int rewardCount=bonusValue.AsArray.Count;
		LPCValue rewardTypeItem=null;
		for(int i= 0;i<rewardCount;i++)
		{
			rewardTypeItem=bonusValue.AsArray[i];
			if(rewardTypeItem !=null
			   &&rewardTypeItem.AsMapping["bonus_type"]!=null
					&&rewardTypeItem.AsMapping["bonus_type"].AsString.Contains(rewardName))
			{
				return true;
			}
		}

		return false;
	}
}
