/*
 * Shows the reputation screen: one grid row per reputation level, a progress bar, a salary button
 * and an upgrade button. Rows report clicks through the static itemSelected event, and Reputation
 * writes that level's details into the info panel. The static selectedItem records the highlighted
 * row. Database triggers on salary_time and on rep_level/last_rep_level refresh the affected rows,
 * the bar, the scroll position and the buttons. Awake creates the upgrade button before Init uses
 * it in Start.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic.LPC;

public class Reputation : MonoBehaviour
{
	/// <summary>
	/// items[k] holds row k+1 of the reputation data, because Init skips entry 0. So the row for
	/// level L is items[L-1].
	/// </summary>
	private List<ReputationItem> items = new List<ReputationItem>();
	private ScrollInfoPanel infoPanel;
	/// <summary>
	/// Makes Update set the scroll position once, on the first frame after Init has filled the
	/// grid.
	/// </summary>
	private bool setScroll = true;

	public ReputationProgress progressBar;
	public CButton rewardBtn;
	public UIGrid grid;
	public UIScrollBar scrollBar;
	/// <summary>
	/// Level the player could be raised to. While it is above the current level, the upgrade button
	/// is shown and upgrading is allowed.
	/// </summary>
	public int realLevel;
	public GameObject reputationItem;
	public static Reputation singleton;
	public Texture returnIcon;
	public Texture upgradeIcon;

	private GameObject upgradeBtn;

	void Awake()
	{
		Scheduler.Call(delegate () {
			singleton = this;
			// 注册infoPanel
			var rawFile = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
			var layerObj = GameObjectLoader.InstantiateLayer(rawFile, transform);
			infoPanel = layerObj.GetComponent<ScrollInfoPanel>();

			// 注册背景图片
			var resBg = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Background");
			var layerBg = GameObjectLoader.InstantiateLayer(resBg, transform.FindChild("Panel"));

			// 注册按钮

			infoPanel.AddButton(returnIcon, delegate(int index) {
				FullScreenUICtr.Close();
			});

			upgradeBtn = infoPanel.AddButton(upgradeIcon, delegate(int index) {
				UpgradeRep(null);
			});

			rewardBtn.ClickHandler += GetReward;

			ReputationItem.itemSelected += ReputationItemSelected;

			Logic.ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID()+ "salary", new string[]{"salary_time"}, new Task(UpdateSalaryBtn));
			Logic.ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID()+ "rep_level", new string[]{"rep_level", "last_rep_level"}, new Task(UpdateReputatiomItem));
		});
	}

	void Start ()
	{
		Scheduler.Call(delegate () {
			Init();
		});
	}

	void OnDestroy()
	{
		Scheduler.Call(delegate () {
			ReputationItem.itemSelected -= ReputationItemSelected;
			if (Logic.ME.isInGame) {
				Logic.ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID() + "salary");
				Logic.ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID() + "rep_level");
			}
		});
	}
	
	void Update ()
	{
		// Re-checks the salary button every frame as well as on the salary_time trigger.
		Scheduler.Call(delegate () {
			if (setScroll) {
				setScroll = false;
				UpdateScrollBar();
			}
			UpdateSalaryBtn(null, null);
		});
	}

	void UpdateScrollBar()
	{
		// Maps the level onto the scroll bar as (level-1)/(max-4). For example, max 20 and level 9
		// give 8/16 = 0.5. Level is clamped to at least 1, so level 0 scrolls to the top.
		var level = Mathf.Max(1, Logic.ReputationM.GetReputationLevel());
		var value = 1f * (level - 1) / (Logic.ReputationM.GetReputationMaxLevel() - 4);
		scrollBar.scrollValue = value;
	}

	void ReputationItemSelected(int level)
	{
		infoPanel.UpdateText(GetReputationInfo(level));
	}

	void UpdateReputatiomItem(object para, object[] list)
	{
		// Refreshes only the current row and the next one, because UpdateData highlights the row
		// at level+1. The guards keep both indexes inside items.
		var level = Logic.ReputationM.GetReputationLevel();
		if (level > 0)
			items[level - 1].UpdateData();
		if (level < Logic.ReputationM.GetReputationMaxLevel())
			items[level].UpdateData();

		// Once the player reaches realLevel, the upgrade button and its hint effect go away.
		if (level >= realLevel) {
			upgradeBtn.gameObject.SetActive(false);
			EffectHintTool.Get(upgradeBtn.gameObject).DetachEffect();
		}

		progressBar.SetReputation();
		if (ReputationItem.selectedItem != null)
			infoPanel.UpdateText(GetReputationInfo(ReputationItem.selectedItem.level));

		UpdateScrollBar();
	}

	void Init()
	{
		UpdateSalaryBtn(null, null);
		
		// Shows the upgrade button with a hint effect only while realLevel is above the current
		// level.
		realLevel = Logic.ReputationM.GetReputationRealLevel();
		if (realLevel > Logic.ReputationM.GetReputationLevel()) {
			upgradeBtn.SetActive(true);
			EffectHintTool.Get(upgradeBtn).AttachEffect("EffectPrefabs/ef_ui_008_1", upgradeBtn.transform, new Vector3(-162.5f, 49.5f, 0f));
		}
		else
		{
			upgradeBtn.SetActive(false);
			EffectHintTool.Get(upgradeBtn).DetachEffect();
		}

		var reputationData = Logic.ReputationM.GetReputationData();
		// Starts at 1, so data entry 0 never gets a row.
		for (var i = 1; i < reputationData.Length; ++i) {
			var data = reputationData[i];

			var item = reputationItem;
			var go = GameObjectLoader.InstantiateLayer(item, grid.transform);
			if (go != null) {
				var script = go.GetComponent<ReputationItem>();
				script.SetData(data);
				items.Add(script);
			}
		}
		grid.Reposition();
	}

	void UpdateSalaryBtn(object para, object[] list)
	{
		var salaryTime = Logic.ReputationM.GetSalaryTime();
		// The button sprite and GetReward use the same IsGetReward check, so what the button shows
		// matches whether a claim command will be sent.
		if (Logic.GameUtil.IsGetReward(salaryTime, 5))
			rewardBtn.GetComponent<UISprite>().spriteName = "已领取";
		else
			rewardBtn.GetComponent<UISprite>().spriteName = "领取薪水";
	}

	/// <summary>
	/// Sends the upgrade command only while below realLevel; otherwise it just clears the leftover
	/// hint effect.
	/// </summary>
	void UpgradeRep(GameObject sender)
	{
		if (Logic.ReputationM.GetReputationLevel() < realLevel)
			Logic.Operation.CmdUpgradeReputationLevel.Go();
		else
			EffectHintTool.Get(upgradeBtn).DetachEffect();
	}

	void GetReward(GameObject sender)
	{
		var salaryTime = Logic.ReputationM.GetSalaryTime();
		if (!Logic.GameUtil.IsGetReward(salaryTime, 5))
			Logic.Operation.CmdReceiveSalary.Go();
	}

	/// <summary>
	/// Builds the info-panel lines for one level. Reached levels, and the next level when an
	/// upgrade is available, use the lighter grey tag [d9d9d9]; other levels use [8e8e8e].
	/// </summary>
	List<string> GetReputationInfo(int level)
	{
		var desc = new List<string>();

		var name = string.Empty;

		var color = (level <= Logic.ReputationM.GetReputationLevel() || (realLevel > Logic.ReputationM.GetReputationLevel() && level == Logic.ReputationM.GetReputationLevel() + 1)) ? "[d9d9d9]" : "[8e8e8e]";
		var color2 = level > Logic.ReputationM.GetReputationLevel() ? "[8e8e8e]" : "[d9d9d9]";

		name = string.Format("{0}原罪等级{1}", color, level);
		desc.Add(name);

		name = string.Format("{0}【原罪】{1}/{2}", color, Logic.ReputationM.GetReputation(), Logic.ReputationM.GetReputationExp(level));
		desc.Add(name);

		var suffix = string.Empty;
		if (level > Logic.ReputationM.GetReputationLevel())
			suffix = "（未领取）";

		name = Logic.ReputationM.GetReputationDesc(level);
		// Splits the description at the literal two characters backslash and n, not at a real
		// newline. The first line becomes the reward line, with a suffix added for unreached
		// levels; later lines use the [ffc75a] tag.
		var list = name.Split(new string[]{"\\n"}, System.StringSplitOptions.None);
		if (list.Length > 0) {
			list[0] = color + "【奖励】" + list[0] + color2 + suffix;
			for (int i = 1; i < list.Length; i++)
				list[i] = "[ffc75a]" + list[i];
			desc.AddRange(list);
		}

		return desc;
	}
}

public class ReputationItem : MonoBehaviour
{
	public delegate void ItemSelected(int level);

	public UILabel itemCount;
	public GameObject selected;
	public UILabel levelLabel;
	public UITexture icon;
	public UILabel money;
	public UILabel moneyLabel;
	public UISprite bg;
	public UISprite specialBg;

	public int level;
	private int salary;
	public static ReputationItem selectedItem;

	public static ItemSelected itemSelected;

	/// <summary>
	/// Icon names for which the row shows its itemCount label.
	/// </summary>
	private static readonly List<string> table;

	static ReputationItem()
	{
		table = new List<string>();
		table.Add("embattle_num");
		table.Add("skill_point");
	}

	void Awake()
	{
		Scheduler.Call(delegate () {
			selected.gameObject.SetActive(false);
		});
	}

	public void SetData(IRow data)
	{
		level = data.Query<int>("level");
		salary = data.Query<int>("salary");

		var item = data.Query<string>("icon");

		if (table.Contains(item)) {
			itemCount.gameObject.SetActive(true);
			itemCount.MakePixelPerfect();
		}
		else {
			itemCount.gameObject.SetActive(false);
		}

		// Checks icon again in the callback because the download can finish after the row has been
		// destroyed.
		ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(item), delegate(Object texture) {
			if (icon != null)
				icon.mainTexture = texture as Texture;
		});

		UpdateData();
	}

	/// <summary>
	/// Keeps a single highlight across all rows through the static selectedItem, then notifies
	/// listeners with this row's level.
	/// </summary>
	void OnClick()
	{
		if (selectedItem != null)
			selectedItem.selected.gameObject.SetActive(false);
		selectedItem = this;
		selected.gameObject.SetActive(true);
		if (itemSelected != null)
			itemSelected(level);
	}

	public void UpdateData()
	{
		// Rows up to one level above the current one use normal colours, and the next level also
		// gets specialBg. Rows beyond that are greyed.
		if (level <= Logic.ReputationM.GetReputationLevel() + 1) {
			levelLabel.text = level.ToString();
			money.text = "[b6ff83]" + salary;
			moneyLabel.text = "[b6ff83]" + L.ReputationItem_1;

			GrayItem(this, false);

			if (level == Logic.ReputationM.GetReputationLevel() + 1)
				specialBg.gameObject.SetActive(true);
			else
				specialBg.gameObject.SetActive(false);
		}
		else {
			levelLabel.text = "[8e8e8e]" + level.ToString();
			money.text = "[8e8e8e]" + salary;
			moneyLabel.text = "[8e8e8e]" + L.ReputationItem_2;

			GrayItem(this, true);
		}
	}

	/// <summary>
	/// Also activates the row, then tints every child label, sprite and texture; the colour tags
	/// written into the label text still apply on top of this tint.
	/// </summary>
	void GrayItem(ReputationItem item, bool isGray)
	{
		item.gameObject.SetActive(true);
		var labels = item.GetComponentsInChildren<UILabel>();
		var sprites = item.GetComponentsInChildren<UISprite>();
		var textures = item.GetComponentsInChildren<UITexture>();

		var color = isGray ? Color.gray : Color.white;

		for (var i = 0; i < labels.Length; i++)
			labels[i].color = color;

		for (var i = 0; i < sprites.Length; i++)
			sprites[i].color = color;

		for (var i = 0; i < textures.Length; i++)
			textures[i].color = color;
	}
}

public class ReputationProgress : MonoBehaviour
{
	public UISprite progressBar;
	public UILabel exp;
	public UILabel levelLabel;
	public UILabel salary;

	public int interval;

	private float baseWidth;
	private bool baseWidthSet;

	void Start()
	{
		Scheduler.Call(delegate () {
			SetReputation();
		});
	}

	/// <summary>
	/// Shows progress inside the current level: for example, exp(3)=100, exp(4)=250 and reputation
	/// 175 give "75/150" and a half-width bar. At max level it measures the last step and treats it
	/// as full.
	/// </summary>
	public void SetReputation()
	{
		var lastLevel = Logic.ReputationM.GetReputationLastLevel();
		var level = Logic.ReputationM.GetReputationLevel();
		var reputation = Logic.ReputationM.GetReputation();

		levelLabel.text = "LV." + level;

		// The salary shown comes from lastLevel, not from the current level.
		salary.text = Logic.ReputationM.GetReputationSalary(lastLevel).ToString();

		var le = 0;
		var re = 0;
		if (level >= Logic.ReputationM.GetReputationMaxLevel()) {
			le = Logic.ReputationM.GetReputationExp(level - 1);
			re = Logic.ReputationM.GetReputationExp(level);
			reputation = Logic.ReputationM.GetReputationExp(level);
		}
		else {
			le = Logic.ReputationM.GetReputationExp(level);
			re = Logic.ReputationM.GetReputationExp(level + 1);
		}

		exp.text = string.Format("{0}/{1}", reputation - le, re - le);

		var scale = progressBar.transform.localScale;
		// Keeps the first width seen so that each call scales from the full bar rather than from
		// an already shrunk one.
		if (!baseWidthSet) {
			baseWidth = scale.x;
			baseWidthSet = true;
		}
		// Min caps the fill at the full width when reputation passes the next threshold.
		progressBar.transform.localScale = new Vector3(Mathf.Min(re - le, reputation - le) * baseWidth / (re - le), scale.y, scale.z);
	}
}
