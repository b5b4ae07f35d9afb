/*
 * Drives one row of the equipment identify list. SetData shows either the possible value range for
 * this row index (no current value) or the identified value, decides whether identifying is
 * allowed, and picks a free, money or gem cost. The click handler wired in Init reads that state,
 * checks funds and a 5000-tick throttle, and sends the "identify" action with times = index + 1.
 * SetData writes to the labels Init looks up, so Init must have run first.
 */
using UnityEngine;
using Logic;
using LPC = Logic.LPC;

public class EquipIdentifyItem : MonoBehaviour 
{
	UILabel desc;
	GameObject btn;
	UILabel btnLabel;
	UILabel costLabel;
	UILabel freeLabel;
	UITexture unit;

	string rid;
	int index;

	int gemCost;
	int moneyCost;
	LPC.LPCValue data;
	/// <summary>
	/// Tick of the last accepted click; SetData resets it to 0.
	/// </summary>
	int ti;

	/// <summary>
	/// Set by SetData; when false, clicks do nothing and the button is grayed.
	/// </summary>
	bool canIdentify;

	void Awake()
	{
		Scheduler.Call(() => { Init(); });
	}

	void Init()
	{
		desc = U3DUtil.FindChild(gameObject, "Desc").GetComponent<UILabel>();
		btn = U3DUtil.FindChild(gameObject, "Button");
		btnLabel = U3DUtil.FindChild(btn, "Label").GetComponent<UILabel>();
		costLabel = U3DUtil.FindChildDeep(gameObject, "Cost").GetComponentInChildren<UILabel>();
		freeLabel = U3DUtil.FindChildDeep(gameObject, "Free").GetComponent<UILabel>();
		unit = U3DUtil.FindChildDeep(gameObject, "Unit").GetComponent<UITexture>();

		btn.GetComponent<CButton>().ClickHandler += delegate(GameObject sender)
		{
			if(!canIdentify) return;

			// Money is checked before gem: too little money shows an alert, too little gem opens
			// the recharge dialog.
			if(ME.user.QueryAttrib("money") < moneyCost)
			{
				App.alart.Show(L.BaggageTotemContainer_2);
				return;
			}

			if(ME.user.QueryAttrib("gem") < gemCost)
			{
				MenuFactory.ShowRechargeDialog();
				return;
			}

			// Clicks within 5000 ticks of the last accepted one are ignored; ti is only updated
			// once the fund checks pass.
			if(GameUtil.Tick - ti < 5000)
				return;
			ti = GameUtil.Tick;

			LPC.LPCValue para = LPC.LPCValueFactory.CreateMapping();
			para.AsMapping.Add("equipment_rid", LPC.LPCValueFactory.Create(rid));
			// Times is 1-based, so row index 0 sends 1.
			para.AsMapping.Add("times", LPC.LPCValueFactory.Create(index + 1));
			Operation.CmdBlackSmithAction.Go("identify", para);
		};
	}

	public void SetData(string rid, int i, LPC.LPCValue v)
	{
		ti = 0;
		this.rid = rid;
		this.index = i;
		this.data = v;

		Property item = Rid.FindObjectByRid(rid);
		int equipType = item.Query<int>("equip_type");

		// The equip type maps to a position string whose first element is the key into the
		// blacksmith_identify config.
		var bind = EquipM.GetBindInfo(equipType);
		string pos = bind[0];

		// 当前随机值
		LPC.LPCValue propArray = item.Query("prop_ex/identified");

		// 数据显示
		if(v == null)
		{
			IRow row = GameConfig_blacksmith_identify.instance.FindByKey("pos", pos);
			// Reads column "prop" plus the index, e.g. "prop2" for index 2. The restored value and
			// the item feed the formula that builds the range text.
			LPC.LPCValue prop = LPC.LPCRestoreString.RestoreFromString(row.Query<string>(string.Format("prop{0}", index)));
			string propStr = ScriptM.Formula<string>("GENERATE_IDENTIFY_EQUIP_PROPS", item, prop);

			desc.text = string.Format(L.BlackSmith_15, propStr);
		}
		else
		{
			// With a current value v, its description is shown in gold markup.
			desc.text = "[ffc75a]" + string.Format(L.BlackSmith_16, PropM.GetPropDesc(v));
		}

		// 可鉴定属性数
		if(propArray == null && index > 0 || (propArray != null && propArray.IsArray && propArray.AsArray.Count < index))
		{
			// Locked when nothing is identified yet and this is not row 0, or when the identified
			// array has fewer than index entries. Example: count 1 locks index 2 but allows index
			// 1, since 1 is not less than 1.
			canIdentify = false;

			freeLabel.gameObject.SetActive(false);
			costLabel.transform.parent.gameObject.SetActive(false);

			btnLabel.text = L.BlackSmith_17;
			GrayCtr.StartGray(btn);

			desc.color = ColorHex.GetColor(0x8e8e8e);
		}
		// 可以鉴定
		else
		{
			IRow row = GameConfig_blacksmith_identify.instance.FindByKey("pos", pos);
			LPC.LPCValue prop = LPC.LPCRestoreString.RestoreFromString(row.Query<string>(string.Format("prop{0}", index)));

			// 已经是最大值
			bool isMaxValue = ScriptM.Formula<bool>("CALC_IDENTIFY_MAX_VALUE", item, prop, data);
			// The formula compares the item, this row's config and the current value; at maximum
			// the row cannot be identified again.
			if(isMaxValue)
			{
				canIdentify = false;

				btnLabel.text = L.BlackSmith_19;
				GrayCtr.StartGray(btn);

				freeLabel.gameObject.SetActive(false);
				costLabel.transform.parent.gameObject.SetActive(false);
			}
			else
			{
				// 选中滚动条
				if(EquipIdentify.scrollBarValue < 0)
				{
					// The first identifiable row processed while the shared value is negative
					// stores its index there.
					EquipIdentify.scrollBarValue = index;
				}

				canIdentify = true;
				GrayCtr.StopGray(btn);
				desc.color = ColorHex.GetColor(0xd9d9d9);

				if(v == null)
					btnLabel.text = "[b6ff83]" + L.BlackSmith_17;
				else
					btnLabel.text = "[b6ff83]" + L.BlackSmith_18;

				// One cost is computed; the branches below decide whether it is charged as money
				// or gem.
				int cost = ScriptM.Formula<int>("CALC_IDENTIFY_EQUIP_COST", item, index, v);

				// 鉴定数量
				if(propArray == null || !propArray.IsArray || propArray.AsArray.Count == 0)
				{
					// With no identified entries, row 0 is free, rows 1 and 2 without a current
					// value cost money, and every other row costs gem.
					if(index == 0)
					{
						moneyCost = 0;
						gemCost = 0;
						freeLabel.text = L.BlackSmith_20;
						freeLabel.gameObject.SetActive(true);
						costLabel.transform.parent.gameObject.SetActive(false);
					}
					else if(data == null && (index == 1 || index == 2))
					{
						gemCost = 0;
						moneyCost = cost;
						costLabel.text = cost.ToString();
						costLabel.transform.parent.gameObject.SetActive(true);
						unit.mainTexture = BlackSmithUI.singleton.moneyTex;
						// The money layout offsets the cost group to x 26; the gem layout uses x
						// 0.
						costLabel.transform.parent.localPosition = new Vector3(26, costLabel.transform.parent.localPosition.y, costLabel.transform.parent.localPosition.z);
						freeLabel.gameObject.SetActive(false);
					}
					else
					{
						moneyCost = 0;
						gemCost = cost;
						costLabel.text = cost.ToString();
						costLabel.transform.parent.gameObject.SetActive(true);
						unit.mainTexture = BlackSmithUI.singleton.gemTex;
						costLabel.transform.parent.localPosition = new Vector3(0, costLabel.transform.parent.localPosition.y, costLabel.transform.parent.localPosition.z);
						freeLabel.gameObject.SetActive(false);
					}
				}
				else
				{
					// Once entries exist there is no free row; the same money or gem split
					// applies.
					if(data == null && (index == 1 || index == 2))
					{
						gemCost = 0;
						moneyCost = cost;
						costLabel.text = cost.ToString();
						costLabel.transform.parent.gameObject.SetActive(true);
						unit.mainTexture = BlackSmithUI.singleton.moneyTex;
						costLabel.transform.parent.localPosition = new Vector3(26, costLabel.transform.parent.localPosition.y, costLabel.transform.parent.localPosition.z);
						freeLabel.gameObject.SetActive(false);
					}
					else
					{
						moneyCost = 0;
						gemCost = cost;
						costLabel.text = cost.ToString();
						costLabel.transform.parent.gameObject.SetActive(true);
						unit.mainTexture = BlackSmithUI.singleton.gemTex;
						costLabel.transform.parent.localPosition = new Vector3(0, costLabel.transform.parent.localPosition.y, costLabel.transform.parent.localPosition.z);
						freeLabel.gameObject.SetActive(false);
					}
				}
			}
		}
	}
}
