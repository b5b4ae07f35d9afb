/*
 * Drives one row of the refine list. SetData marks the row as already refined, as the next
 * refinable level with a money or gem cost, or as a locked future level. The click handler checks
 * funds, a 5000-tick throttle and the required blacksmith degree, then sends "refine" with times
 * set from the item's live refine_level + 1, not from the row index.
 */
using UnityEngine;
using Logic;
using LPC = Logic.LPC;

public class EquipRefineItem : MonoBehaviour 
{
	UILabel desc;
	GameObject btn;
	UILabel costLabel;
	UILabel btnLabel;
	UITexture unit;

	int gemCost;
	int moneyCost;

	string rid;

	bool bCanRefine;

	/// <summary>
	/// Tick of the last accepted click; SetData resets it to 0.
	/// </summary>
	int ti;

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
		unit = U3DUtil.FindChildDeep(gameObject, "Unit").GetComponent<UITexture>();

		btn.GetComponent<CButton>().ClickHandler += delegate(GameObject sender)
		{
			if(!bCanRefine) return;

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

			// Clicks within 5000 ticks of the last accepted one are ignored.
			if(GameUtil.Tick - ti < 5000)
				return;
			ti = GameUtil.Tick;

			Property item = Rid.FindObjectByRid(rid);
			int currentRefineLevel = item.QueryAttrib("refine_level");
			int blackDegree = item.QueryAttrib("blacksmith_degree");
			// Requirement for the next level; e.g. refine_level 2 asks the formula about level 3.
			int reqDegree = ScriptM.Formula<int>("CALC_REFINE_BLACKSMITH_DEGREE", currentRefineLevel + 1);

			if(blackDegree < reqDegree)
			{
				App.alart.Show(string.Format(L.EquipRefineUI_1, reqDegree));
				return;
			}

			LPC.LPCValue para = LPC.LPCValueFactory.CreateMapping();
			para.AsMapping.Add("equipment_rid", LPC.LPCValueFactory.Create(rid));
			para.AsMapping.Add("times", LPC.LPCValueFactory.Create(currentRefineLevel + 1));
			Operation.CmdBlackSmithAction.Go("refine", para);
		};
	}

	// index 强化的第几条
	// bRefine 已经被强化？
	// bShowCost 可以强化，显示花费
	public void SetData(string rid, int index, bool bRefine, bool bShowCost)
	{
		ti = 0;
		this.rid = rid;

		Property item = Rid.FindObjectByRid(rid);
		// If the item cannot be found, the row keeps its previous display.
		if(item == null) return;

		// 已强化
		if(bRefine)
		{
			// Refined rows show their level's bonus in gold and are always disabled.
			desc.text = "[ffc75a]" + string.Format(L.EquipRefineUI_3, ScriptM.Formula<int>("CALC_REFINE_EQUIP_ADD_ATT", index));
			costLabel.transform.parent.gameObject.SetActive(false);
			GrayCtr.StartGray(btn);
			bCanRefine = false;
			btnLabel.text = L.BlackSmith_3;
		}
		else
		{
			// 需要显示强化价钱
			costLabel.transform.parent.gameObject.SetActive(bShowCost);

			// An insufficient degree grays only the text; the cost and button still follow
			// bShowCost, and the click handler checks the degree again.
			int reqDegree = ScriptM.Formula<int>("CALC_REFINE_BLACKSMITH_DEGREE", index);
			int blackDegree = item.QueryAttrib("blacksmith_degree");

			if(blackDegree < reqDegree)
			{
				desc.text = "[8e8e8e]" + string.Format(L.EquipRefineUI_4, reqDegree);
			}
			else
			{
				desc.text = string.Format(L.EquipRefineUI_2, ScriptM.Formula<int>("CALC_REFINE_EQUIP_ADD_ATT", index));
			}

			// 显示强化价钱
			if(bShowCost)
			{
				// Levels 1 and 2 charge this cost as money; every other level charges it as gem.
				int cost = ScriptM.Formula<int>("CALC_REFINE_GEM_COST", item, index);

				moneyCost = 0;
				gemCost = cost;
				costLabel.text = cost.ToString();
				// 消耗魂石
				if(index == 1 || index == 2)
				{
					moneyCost = cost;
					gemCost = 0;

					unit.mainTexture = BlackSmithUI.singleton.moneyTex;
					costLabel.transform.parent.localPosition = new Vector3(26, costLabel.transform.parent.localPosition.y, costLabel.transform.parent.localPosition.z);
				}
				else
				{
					moneyCost = 0;
					gemCost = cost;

					unit.mainTexture = BlackSmithUI.singleton.gemTex;
					costLabel.transform.parent.localPosition = new Vector3(0, costLabel.transform.parent.localPosition.y, costLabel.transform.parent.localPosition.z);
				}

				GrayCtr.StopGray(btn);
				bCanRefine = true;
				btnLabel.text = "[b6ff83]" + L.BlackSmith_3;
			}
			else
			{
				// Rows without a cost are disabled and carry zero costs.
				moneyCost = 0;
				gemCost = 0;
				bCanRefine = false;
				GrayCtr.StartGray(btn);
				btnLabel.text = L.BlackSmith_3;
			}
		}	
	}
}
