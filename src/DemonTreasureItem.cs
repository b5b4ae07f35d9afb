/*
 * Shows the treasure entry card on the demon city panel, with progress given as completed normal
 * rounds over total rounds. It reads and changes the shared DemonCity.instance: a click is refused
 * until every round is done, and otherwise it clears the card selection, highlights itself and
 * fills the info text. Selecting rebuilds the info buttons so that the treasure button starts the
 * treasure fight through OnFight.
 */
using UnityEngine;

public class DemonTreasureItem : MonoBehaviour
{        
    public UISprite background;
    public UISprite selectedIcon;
    public UITexture icon;
    public UILabel treasureName;
    public UILabel progress;
	public UISprite blackMask;
	public UISprite whiteMask;

    public int step;
    string instanceName;
    GameObject bonusBtn;
    GameObject enterBtn;
    public bool isDoing = false;

	#region 脚本内部函数
	
	void Awake()
	{
        Scheduler.Call(delegate()
        {
            treasureName.text = "[df624d]" + L.DemonTreasureItem_1;

            background.GetComponent<CButton>().ClickHandler += OnClick;
        });
	}

	public void SetProgress()
	{
        if (progress != null && DemonCity.instance.data != null)
        {
			progress.text = string.Format("{0}/{1}", DemonCity.instance.GetTreatureCount(), DemonCity.instance.data.rounds.Count);
		}
		else
		{
			// Fallback text shown when the panel's data has not been set yet.
			progress.text = "0/3";
		}
	}

    void OnClick(GameObject sender)
	{
		// Blocked until the completed rounds reach the round count, with a message naming the
		// layer.
		if (DemonCity.instance.GetTreatureCount() < DemonCity.instance.data.rounds.Count)
		{
			MessageM.ShowMessage(string.Format(L.DemonTreasureItem_2, DemonCity.instance.data.CnName));
			return;
		}

		// The card selection is cleared first; -1 leaves this entry alone, so the Select that
		// follows is not undone.
		DemonCity.instance.Selected = -1;
		Select = true;
        SetInfo();
    }

    void OnDestroy()
    {
        Scheduler.Call(delegate()
        {
        });
    }
	#endregion

    #region 接口函数
    public void Init(string instance, int index)
    {
        this.instanceName = instance;
        ResourceCtr.DownLoad("Textures/monsterIcon/monstericon_31015", delegate(UnityEngine.Object ob)
        {
            // The texture loads asynchronously, so the icon may already be gone when it arrives.
            if(icon != null)
                icon.mainTexture = ob as Texture;
        });
        selectedIcon.gameObject.SetActive(false);
        Select = false;
        SetProgress();
    }

    public bool Select
    {
        get
        {
            return _select;
        }
        set
        {
            this._select = value;

            // Deselecting only swaps the masks and leaves the info buttons untouched.
            if(!value)
            {
                this.selectedIcon.gameObject.SetActive(false);
				this.whiteMask.gameObject.SetActive(false);
				this.blackMask.gameObject.SetActive(true);
                return;
            }

            this.selectedIcon.gameObject.SetActive(true);
			this.blackMask.gameObject.SetActive(false);
			this.whiteMask.gameObject.SetActive(true);


			int remindCount = Logic.DemonCityM.GetRemindTimes();
			if (Logic.DemonCityM.AllFinished)
			{
				remindCount = 0;
			}
			// The remaining count in the title clue is forced to 0 once everything is finished.
			DemonCity.instance.title.ChangeClue(string.Format("{0}{1}", DemonCity.instance.instanceName, string.Format(L.DemonTreasureItem_4, remindCount)));
            DemonCity.instance.AddCloseButton();
            
            enterBtn = DemonCity.instance.info.AddButton(DemonCity.instance.btTreasure,
                delegate(int index)
			{
				OnFight();
				BtnEffectHint bbbb = BtnEffectHint.Get(enterBtn.transform.FindChild("icon").gameObject);	
				if(bbbb.isPlaying)
				{
					bbbb.Stop();
				}
			});

				// Any running button effect is stopped, then restarted only while treasure
				// progress is 3 and the chapter is not yet in the finished list.
				BtnEffectHint bbbb = BtnEffectHint.Get(enterBtn.transform.FindChild("icon").gameObject);	
				if(bbbb.isPlaying)
				{
					bbbb.Stop();
				}

				Transform icon = enterBtn.transform.FindChild("icon");
				//产生宝物
				if(DemonCity.instance.GetTreatureCount() == 3 && !Logic.InstanceM.finishedTreatureChapterNames.Contains(Logic.DemonCityM.GetStepByCn(DemonCity.instance.instanceName)))
				{
					BtnEffectHint hhhh = BtnEffectHint.Get(icon.gameObject);
					if(!hhhh.isPlaying)
					{
						hhhh.Play();
					}
				}
        }
    }

    void OnFight()
    {
		WorldMapControl.LeaveThenEnter(delegate()
		                               {
			int se = 0;
			if (GameConfig_treasure_instance.instance != null)
			{
				// The step comes from the treasure config row whose treasure_name matches; the
				// last match wins, and 0 is used if none does.
				foreach (IRow ih in GameConfig_treasure_instance.instance.Values)
				{
					if (ih.Query<string>("treasure_name") == instanceName)
					{
						se = ih.Query<int>("step");
					}
				}
			}
			Logic.ME.user.Set("treasure_devil", Logic.LPC.LPCValueFactory.Create(1));
			Logic.Operation.CmdEnterTaskInstance.Go("treasure", se);
		});
        
    }

    void SetInfo()
    {
		DemonCity.instance.info.scrollText.maxWidth = 760;
        string titleTxt;
		titleTxt = string.Format(L.DemonTreasureItem_5, "[ffc75a]");
        DemonCity.instance.info.UpdateText(titleTxt);
    }
    #endregion

    #region 接口属性
    public bool _select;
    #endregion
}
