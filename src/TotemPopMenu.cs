/*
 * Popup for upgrading the totem at one equipment position. Awake, deferred, wires a background
 * click to Hide and a totem click to CheckUpgrade plus the upgrade command. It then sets the
 * static instance and hides the menu; Show and Hide do nothing until then. pos is write-only and
 * must be set before the totem button is clicked. CheckUpgrade rejects with a message when the
 * level is 90, money or totem_chip is below the cost of the next level, or the totem level equals
 * the owner's level.
 */
using UnityEngine;
using Logic;
using LPC = Logic.LPC;

public class TotemPopMenu : MonoBehaviour
{
	public CButton totem = null;
	public CButton background = null;
	
	private string _pos;
	public string pos {
		set	{
			_pos = value;
		}
	}
	
	/// <summary>
	/// 单例
	/// </summary>
	public static TotemPopMenu instance = null;
	
	void Awake()
	{
		Scheduler.Call(delegate() {
			// 初始化按钮回调
			background.ClickHandler += delegate(GameObject sender) {
				TotemPopMenu.Hide();
			};
			totem.ClickHandler += delegate(GameObject sender) {
				// A failed check closes the menu; a passed one sends the command and leaves it
				// open.
				if( CheckUpgrade(_pos) ) {
					Operation.CmdUpgradeTotem.Go(ME.GetRid(), _pos);
				} else {
					Hide();
				}
			};
			
			instance = this;
			// 隐藏
			Hide();
		});
	}
	
	public static void Show()
	{
		if( instance != null ) {
			instance.gameObject.SetActive(true);
		}
	}
	public static void Hide()
	{
		if( instance != null ) {
			instance.gameObject.SetActive(false);
		}
	}
	
	public bool CheckUpgrade(string pos)
	{
		string name = EquipM.GetEquipNameByPos(pos);
	
		LPC.LPCValue lpc_totem = ME.user.Query("totem");
		// A missing "totem" mapping or position counts as level 0.
		int lv = 0;
		if(lpc_totem != null && lpc_totem.IsMapping && lpc_totem.AsMapping.ContainsKey(pos)) {
			lv = lpc_totem.AsMapping[pos].AsInt;
		}
		
		// 满级
		if(lv >= 90) {
			// "{0}已达到最大等级"
			App.alart.Show(string.Format(L.TotemPopMenu_1, name));
			return false;
		}
		
		int moneyCost = 0;
		int chipCost = 0;
		// Cost is for level lv + 1; a missing "money" or "chip" key counts as zero cost.
		LPC.LPCValue lpc_cost = ScriptM.Formula<LPC.LPCValue>("CALC_TOTEM_UPGRADE_COST", 
			Rid.FindObjectByRid(ME.user.GetRid()), pos, lv + 1);
		if(lpc_cost != null && lpc_cost.IsMapping) {
			if(lpc_cost.AsMapping.ContainsKey("money")) {
				moneyCost = lpc_cost.AsMapping["money"].AsInt;
			}
			if(lpc_cost.AsMapping.ContainsKey("chip")) {
				chipCost = lpc_cost.AsMapping["chip"].AsInt;
			}
		}
		
		if( ME.user.Query<int>("money") < moneyCost ) {
			// "财力不足"
			// "您的财力不足以提升到下级图腾，您要补充财力？"
			MenuFactory.ShowBoolDialog(L.TotemPopMenu_2, L.TotemPopMenu_3,
				new MenuFactory.MenuBtnProcessor(delegate(GameObject dialog) {
				}));
			return false;
		}
		
		if( ME.user.Query<int>("totem_chip") < chipCost ) {
			// "图腾升级所需材料不足，请往祭祀提供材料。"
			MenuFactory.ShowBoolDialog(L.TotemPopMenu_4, L.TotemPopMenu_5,
				new MenuFactory.MenuBtnProcessor(delegate(GameObject dialog) {
				}));
			return false;
		}
		
		int rootLevel = Rid.FindObjectByRid(ME.user.GetRid()).Query<int>("level");
		// Totem level is capped by the owner's level: an owner at level 30 with a totem at 30 is
		// stopped here.
		if( lv == rootLevel ) {
			// "{0}的升级需要提升领主等级。"
			App.alart.Show(string.Format(L.TotemPopMenu_6, name));
			return false;
		}
		
		return true;	
	}
}
