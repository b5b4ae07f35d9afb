/*
 * Promotional panel shown before charging. Awake wires the close, charge and activity buttons and
 * asks the script formula for the activity reward array. Start sets the four text labels and shows
 * one item slot per reward, hiding the rest.
 */
using UnityEngine;
using Logic.LPC;
using System.Collections.Generic;

public class ChargeBefore : MonoBehaviour {

	public CButton closeBtn;
	public CButton chargeBtn;
	public CButton openBtn;
	public UILabel label1;
	public UILabel label2;
	public UILabel label3;
	public UILabel label4;
	
	public List<GameObject> items;
	
	LPCValue data;
	void Awake () {
		Scheduler.Call(()=>{
		closeBtn.ClickHandler += (sender)=>{
			Destroy(gameObject);
		};
		chargeBtn.ClickHandler += (sender)=>{
			Destroy(gameObject);
			VipUI.Charge();
		};
		openBtn.ClickHandler += (sender)=>{
			FullScreenUICtr.Open("prefabs/Activity/ActivityUI",(prefab)=>{
			    Transform parent = FullScreenHardPoint.instance.transform;
				// Checks both the hard point and this panel before instantiating the activity UI.
				if(parent != null && this != null)
					GameObjectLoader.InstantiateLayer(prefab,parent);
				Destroy(gameObject);
			});
		};
		
		data = ScriptM.Formula<LPCValue>("CALC_ACTIVITY_REWARD");
		});
	}
	
	void Start()
	{
		label1.text = L.ChargeBefore_1;
		label2.text = L.ChargeBefore_2;
		label3.text = L.ChargeBefore_3;
		label4.text = L.ChargeBefore_4;
		SetData();
	}
	
	void SetData()
	{
		// Null or non-array data leaves the slots as the prefab set them.
		if(data == null || !data.IsArray)
			return;
		for(int i = 0; i < data.AsArray.Count; i ++)
		{
			LPCValue da = data.AsArray[i];
			items[i].SetActive(true);
			SetItem(items[i],da);
		}
		// Slots beyond the reward count are hidden; items must hold at least as many slots as
		// there are rewards.
		for(int i = data.AsArray.Count; i < items.Count; i ++)
		{
			items[i].SetActive(false);
		}
	}
	
	void SetItem(GameObject ob,LPCValue v)
	{
		UITexture icon = ob.FindChildDeep("Icon").GetComponent<UITexture>();
		UISprite icon_color = ob.FindChildDeep("Color").GetComponent<UISprite>();
		string icon_str = v.AsMapping["icon"].AsString;
		ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(icon_str),(texture)=>{
			if(icon == null || texture == null)
				return;
			icon.mainTexture = texture as Texture;
		},ResourceCtr.PRIORITY.NORMAL,0);
		
		// The color sprite is shown only when the reward mapping has a color key.
		if(v.AsMapping.ContainsKey("color") && icon_color != null)
		{
			icon_color.gameObject.SetActive(true);
			icon_color.spriteName = string.Format("图标（{0}）",v.AsMapping["color"].AsString);
		}
	}

}
