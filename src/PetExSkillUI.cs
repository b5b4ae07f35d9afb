/*
 * Panel that applies an item's extra skill to a pet. Show either loads the prefab under the "新界面"
 * object or reuses the live panel, then calls SetProperty. SetProperty stores the pet and item,
 * reads the item's ex_skill_id and fills the slots. Awake defers its setup through Scheduler.Call:
 * it sets the static singleton, builds the info panel, background and title, and hooks the
 * buttons. After a confirmation dialog, a button sends CmdAddPetExSkill with the skill of the slot
 * after it and closes the panel.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PetExSkillUI : MonoBehaviour
{
	public Texture returnTex;
	public Texture titleTex;
	
	public List<GameObject> skill;
	public List<CButton> buttons;

	public static PetExSkillUI singleton;
	/// <summary>
	/// Set by PetExSkillItem.SetSelected so that only the latest clicked slot keeps its highlight.
	/// </summary>
	public static PetExSkillItem selectedItem;
	private ScrollInfoPanel		infoPanel;
	
	private CommonTitle title;

	private Logic.Property pet;		
	private Logic.Property item;
	private int classID;
	private int itemSkillID;
	
	void Awake()
	{	
		Scheduler.Call(delegate () 
		{
			singleton = this;
            GameObject infoPrefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
            GameObject ob = GameObjectLoader.InstantiateLayer(infoPrefab, transform);
            infoPanel = ob.GetComponent<ScrollInfoPanel>();
            // The return button destroys the whole panel, including the child objects built here.
            infoPanel.AddButton(returnTex, delegate(int index)
			{
				Destroy(gameObject);
			});

            GameObject bgPrefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Background");
            GameObjectLoader.InstantiateLayer(bgPrefab, transform);

            GameObject titlePrefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Title");
            GameObject titleOb = GameObjectLoader.InstantiateLayer(titlePrefab, transform);
			title = titleOb.GetComponent<CommonTitle>();

			for (int i = 0; i < buttons.Count; i++)
			{
				buttons[i].ClickHandler += delegate(GameObject sender) 
				{	
					string petColor = ColorLPC.GetNGUIColor(pet.Query<int>("color"));
					string petName	= pet.Query("name").AsString;
					
					// Button i maps to skill slot i+1 because slot 0 holds the item's own skill.
					// For example, the first button reads skill[1].
					int ii = buttons.IndexOf(sender.GetComponent<CButton>()) + 1;
					// Read at click time, so it reflects whatever the last SetData call put in
					// that slot.
					int skillID = skill[ii].GetComponent<PetExSkillItem>().skillID;
					MenuFactory.ShowBoolDialog(
						"[b6ff83]" + L.BaggageContainerUI_36,  
					    string.Format(L.BaggageContainerUI_34, "[d9d9d9]", petColor, 
					              Logic.SkillM.GetExSkillColor(itemSkillID), petName, 
					              Logic.SkillM.GetExSkillName(itemSkillID),
					              Logic.SkillM.GetExSkillUpgradeCost(itemSkillID)), 
						delegate(GameObject dialog)
					{
						// Sends the pet rid, the item rid and the chosen slot's skill only after
						// the dialog is confirmed.
						Logic.Operation.CmdAddPetExSkill.Go(pet.GetRid(), item.Query<string>("rid"), skillID);
						Destroy(gameObject);
                    });
				};
			}
			
			title.icon.mainTexture = titleTex;
			title.title.text = L.PetExSkillUI_1;
			title.clue.text = string.Empty;
		});
	}
	
	void SetProperty(Logic.Property pet, Logic.Property item)
	{
		this.pet = pet;
		this.item = item;
		classID = item.GetClassID();
		// A missing ex_skill_id becomes 0, which SetData shows as an empty slot.
		itemSkillID = item.dbase.Query("ex_skill_id") == null ? 0 : item.dbase.Query("ex_skill_id").AsInt;
		
		title.clue.text = pet.Query("name").AsString;
	
		InitItem();
	}
	
	void InitItem()
	{
		foreach (var i in skill)
		{
			// When the slot is active, AddComponent runs the item's Awake at once, so its widgets
			// are found before SetData below.
			i.AddComponent<PetExSkillItem>();
		}
		
		skill[0].GetComponent<PetExSkillItem>().SetData(itemSkillID, 0);
		
		var exSkills = pet.Query("ex_skills");
		// A missing or non-mapping ex_skills value is replaced by an empty mapping, so every level
		// lookup falls back to 0.
		if (exSkills == null || !exSkills.IsMapping)
		{
			exSkills = Logic.LPC.LPCValueFactory.CreateMapping();
		}
		
		List<int> exSkillIDs = Logic.SkillM.GetPetExSkillID(pet);
		int index = 0;
		
		for (int i = 0; i < exSkillIDs.Count; i++)
		{
			// IDs 1 and 20 are skipped and take no slot.
			if (exSkillIDs[i] == 1 || exSkillIDs[i] == 20)
				continue;
			
			// Index is clamped at 2. The first kept skill goes to slot 1 and every later one to
			// slot 2. For example, three kept IDs land in slots 1, 2, 2, and the last overwrites.
			index = Mathf.Min(index + 1, 2);
			skill[index].GetComponent<PetExSkillItem>().SetData(exSkillIDs[i], 
			    exSkills.AsMapping.ContainsKey(exSkillIDs[i]) ? exSkills.AsMapping[exSkillIDs[i]].AsInt : 0);
		}		
	}
	
	public void ShowInfo(int skillID)
	{
		// The description depends on the item's class ID as well as the skill.
		List<string> desc = PropertyDescM.GetPetExSkillDesc(classID, skillID, true);
		infoPanel.scrollText.UpdateText(desc);
	}
	
	public static void Show(Logic.Property pet, Logic.Property item)
	{
		if (singleton == null)
		{
			ResourceCtr.DownLoad("prefabs/PetExSkill/PetExSkill", 
			                     delegate (UnityEngine.Object prefab) 
			                     {
				GameObject HUD = GameObject.Find("新界面");
				GameObjectLoader.InstantiateLayer(prefab as GameObject, HUD.transform);
				// Relies on Awake's scheduled block having set singleton by the time the
				// instantiated prefab returns here.
				singleton.SetProperty(pet, item);
			}, ResourceCtr.PRIORITY.HIGHT, 0);
		}
		else
		{
			singleton.SetProperty(pet, item);
		}
	}
}
