/*
 * Drives the comment reward panel, keyed on the user's comment_flag field. A flag of 0 leaves the
 * comment button active and shows the first label pair, 1 enables the reward button, and 0 or 1
 * keeps the menu hint lit. The comment button opens a store page built from the bundle name and
 * sends the comment command; GetReward sends the same command. Setup runs in Awake, with a trigger
 * on comment_flag refreshing labels, buttons and hint until OnDestroy removes it.
 */
using UnityEngine;
using Logic;
using Logic.LPC;

public class IOSComment : ActivityPanel {	
	public UILabel title;
	
	public UILabel label1;
	public UILabel label2;
	public UILabel label3;
	
	public GameObject commentBtn;

	void Awake()
	{
		InitImage();
		InitReward();
		UpdateLabel();
		UpdateCommentBtn();
		
		commentBtn.GetComponentInChildren<UILabel>().text = L.ACTIVITYUI_PANEL_23_7;
		commentBtn.GetComponentInChildren<CButton>().ClickHandler += delegate(GameObject sender) 
		{
			string url = string.Format("market://details?id={0}", PhoneTool.GetBundleName());
			Debug.LogWarning("IOS comment:" + url);
			Application.OpenURL(url);
			
			Logic.Operation.CmdDoComment.Go();
		};

		ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(),
		  new string[] 
		  {
				"comment_flag"
		  },new Task(delegate(object para, object[] list)
		  {
			    UpdateLabel();
			    UpdateRewardBtn();
			    UpdateHint();
			    UpdateCommentBtn();
		  })); 
	}

	void OnDestroy()
	{
		if (ME.isInGame)
			ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
	}

	public override void UpdateHint()
	{
		// A missing flag reads as 0, so the hint shows until the flag goes above 1.
		if(ME.user.dbase.Query("comment_flag", 0) <= 1)
		{
			UpdateMenuHint(1);
		}
		else 
		{
			UpdateMenuHint(0);
		}
	}

	void UpdateLabel()
	{
		title.text = L.ACTIVITYUI_PANEL_23_1;
		label3.text = 	"[df624d]" + L.ACTIVITYUI_PANEL_23_6;

		if (ME.user.dbase.Query("comment_flag", 0) == 0)
		{
			label1.text = "[ffc75a]"+L.ACTIVITYUI_PANEL_23_2;
			label2.text = "[ffc75a]"+L.ACTIVITYUI_PANEL_23_4;
		}
		else
		{
			label1.text = "[ffc75a]"+L.ACTIVITYUI_PANEL_23_3;
			label2.text = "[ffc75a]"+L.ACTIVITYUI_PANEL_23_5;
		}
	}
	
	protected override void UpdateRewardBtn()
	{
		if (ME.user.dbase.Query("comment_flag", 0) == 1)   
			EnableRewardBtn(true);
		else 
			EnableRewardBtn(false);
	}
	
	void UpdateCommentBtn()
	{
		if (ME.user.dbase.Query("comment_flag", 0) == 0)
		{
			GrayCtr.StopGray(commentBtn);
		}
		else
		{
			// Any nonzero flag grays the comment button.
			GrayCtr.StartGray(commentBtn);
		}
	}
	
	protected override void GetReward()
	{
		Logic.Operation.CmdDoComment.Go();
		return;
	}
	
	public override void Init()
	{
		// Shown only when ActivityM.commentEnable is set and the flag is still 0 or 1.
		if (ActivityM.commentEnable == true && ME.user.dbase.Query("comment_flag", 0) <= 1)
		{
			menuHint.gameObject.SetActive(true);
		}
		else
		{
			menuHint.gameObject.SetActive(false);
		}
	}
	
	protected override LPCValue GetRewardData()
	{
		// Builds the single reward entry locally, with type, icon and desc keys, rather than from
		// a formula.
		LPCValue rewardArr = LPCValueFactory.CreateArray();
		LPCValue rewardMap = LPCValueFactory.CreateMapping();
		
		rewardMap.AsMapping.Add("type", LPCValueFactory.Create("item"));
		rewardMap.AsMapping.Add("icon", LPCValueFactory.Create("money"));
		rewardMap.AsMapping.Add("desc", LPCValueFactory.Create(L.ACTIVITYUI_PANEL_23_8));
		
		rewardArr.AsArray.Add(rewardMap);
		
		return rewardArr;
	}
}
