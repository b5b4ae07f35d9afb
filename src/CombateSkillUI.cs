/*
 * Drives the combat skill window. Show downloads the window prefab and places it under the "Model"
 * object as a child named "baggage", and Hide destroys that child. Once the copy wakes, it builds
 * its info panel, title and two buttons: return and cast. The return button sets a prepared
 * fighter state back to free and closes the window, and the cast button raises the static
 * OnCastEvent. When a slot is selected, the cast button's visibility is updated and the skill
 * description is shown.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using Logic;

public class CombateSkillUI : MonoBehaviour
{
	public Texture returnIcon;
	public Texture castIcon;
	public Texture titleIcon;

	public delegate void OnEventHandler(GameObject sender);
	public static event OnEventHandler OnCastEvent;
	public static CombateSkillUI instance;
	public ScrollInfoPanel infoPanel;
	GameObject castBtn;
	
	void Awake()
	{
		Scheduler.Call(() =>
		{
			CombateSkillUI.instance = this;

			GameObject goInfoPanel = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
			GameObject go = GameObjectLoader.InstantiateLayer(goInfoPanel, this.transform);
			this.infoPanel = go.GetComponent<ScrollInfoPanel>();
			
			GameObject goTitle = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Title");
			go = GameObjectLoader.InstantiateLayer(goTitle, this.transform.FindChild("CombatSkillPanel"));

			CommonTitle title = go.GetComponent<CommonTitle>();
			title.SetTitle(titleIcon, L.CombateSkillUI_1, L.CombateSkillUI_2);			
			
			this.infoPanel.AddButton(
				returnIcon, 
				delegate(int index) 
				{
					// Returning works only from these three prepared states. In any other state
					// the click does nothing and the window stays open.
					if(FighterController.currState == FighterController.FighterState.prepared1 ||
					   FighterController.currState == FighterController.FighterState.preparedC2 ||
					   FighterController.currState == FighterController.FighterState.preparedE)
					{
						FighterController.currState = FighterController.FighterState.free;
						Hide();
					}
				});

			castBtn = this.infoPanel.AddButton(
				castIcon, 
				delegate(int index) 
				{
					if(CombateSkillUI.instance != null)
					{
						CombateSkillUI.OnCastEvent(gameObject);
					}
				});
		});
	}
	
	void Start()
	{
		Scheduler.Call(() =>
		{
			var slotGroups = this.GetComponentsInChildren<CombatSkillGroup>();
			for(int i = 0; i < slotGroups.Length; ++i)
			{
				slotGroups[i].OpenSkills();
			}
		});
	}
	
	void Update()
	{
		Scheduler.Call(() =>
		{
			// This is checked every frame, so the window closes as soon as the scene is no longer
			// "Combat".
			if(!SceneM.CurrScene.Equals("Combat"))
			{
				Hide();
			}		
		});
	}
	
	public static void Show()
	{
		ResourceCtr.DownLoad("prefabs/combat/CombatSkillUI", (UnityEngine.Object prefab) =>
		{
			GameObject goParent = GameObject.Find("Model");
			if(goParent == null)
				return;
			
			// The check for an existing "baggage" child keeps a second Show from creating a
			// duplicate window.
			if(SceneM.CurrScene != "Combat" || U3DUtil.FindChild(goParent, "baggage") != null) 
				return;
			
			GameObject goSkills = GameObjectLoader.InstantiateLayer(prefab as GameObject, goParent.transform);
			// Hide and the duplicate check both find the window by this name.
			goSkills.name = "baggage";

		}, ResourceCtr.PRIORITY.NORMAL, 0);
	}
	
	public static void Hide()
	{
		GameObject goParent = GameObject.Find("Model");
		GameObject goSkills = U3DUtil.FindChild(goParent, "baggage");
		if(goSkills == null)
			return;
		
		DestroyImmediate(goSkills);		
		
	}
	
	void OnSelectedEventHandler(GameObject sender)
	{
		CombatSkillSlot slot = sender.GetComponent<CombatSkillSlot>();
		// The cast button shows only for a castable slot with a positive skill ID. A sender
		// without a slot component hides it.
		if( slot != null && slot.bCast && slot.skillID > 0 )
		{
			this.castBtn.SetActive(true);
		}
		else
		{
			this.castBtn.SetActive(false);
		}
		if(slot != null && !string.IsNullOrEmpty(slot.rid))
		{
			// Because of the "as" cast, the owner is null if the found object is not a Logic.Char.
			Logic.Char owner = Rid.FindObjectByRid(slot.rid) as Logic.Char;
			this.infoPanel.UpdateText( SkillM.GetSkillDesc(owner, slot.skillID) );
		}
	} 
}
