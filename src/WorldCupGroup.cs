/*
 * Group-stage browser with eight pages, one per group letter A to H, each showing up to four team
 * items. The items are built once in InitGroup and refilled by ShowGroup from
 * WorldCupM.worldCupTeamRecord. Setup runs deferred through Scheduler.Call and hides the whole
 * object outside the group stage. It also wires the shared info panel's bet button, which bets on
 * WorldCupGroupItem.selectedItem. A bet-info message hook refreshes every item's bet icon.
 */
using UnityEngine;
using Logic;
using Logic.LPC;
using System.Collections.Generic;

public class WorldCupGroup : MonoBehaviour
{
    const int MAX_PAGE = 8;
    const int MAX_SIZE = 4;
    public GameObject leftArrow;
    public GameObject rightArrow;
    public GameObject grid;
    public GameObject teamItem;
    public List<WorldCupGroupItem> items = new List<WorldCupGroupItem>();
    private int pageIndex = 0;
    public UILabel pageLabel;
    public UILabel groupName;

    public UITexture halfTex;
	public Texture gameTex;
    public Texture gemTex;

    public void Awake()
    {
        Scheduler.Call(() =>
        {
            if (WorldCupM.worldCupType != WorldCupType.IsGroup)
            {
                gameObject.SetActive(false);
                return;
            }

            // 设置标题
            groupName.text = string.Format(L.WorldCupRecord_2, "A");

            //设置半身图标
            ResourceCtr.DownLoad("Textures/monsterHalfIcon/monsterhalficon_", "30026", delegate(UnityEngine.Object ob)
            {
                // The download finishes asynchronously, so the field is checked again before the
                // texture is assigned.
                if (halfTex == null)
                {
                    return;
                }

                halfTex.mainTexture = ob as UnityEngine.Texture;
            });

            InitGroup();
            InitButtons();
            ShowGroup();

            // The hook key is this object's instance id, the same key OnDestroy removes.
            MsgM.RegisterDoneHook("MSG_WORLD_CUP_BET_INFO", gameObject.GetInstanceID().ToString(), delegate(string cmd, LPCValue para)
            {
                UpdateBetOn();
            });

            leftArrow.GetComponent<CButton>().ClickHandler += this.PageDown;
            rightArrow.GetComponent<CButton>().ClickHandler += this.PageUp;
        });
    }

    void OnDestroy()
    {
        Scheduler.Call(() =>
        {
            MsgM.RemoveDoneHook("MSG_WORLD_CUP_BET_INFO", gameObject.GetInstanceID().ToString());
        });
    }

    void UpdateBetOn()
    {
        foreach (WorldCupGroupItem i in items)
        {
            i.SetBetIcon();
        }
    }

    void UpdateData()
    {
        foreach(WorldCupGroupItem i in items)
        {
            i.UpdateData();
        }
    }

    /// <summary>
    /// Items are created once and reused across pages; ShowGroup only swaps their data.
    /// </summary>
    void InitGroup()
    {
        for (int i = 0; i < MAX_SIZE; i++)
        {
            GameObject go = GameObjectLoader.InstantiateLayer(teamItem, grid.transform);
            go.name = i.ToString();
            items.Add(go.AddComponent<WorldCupGroupItem>());
        }
    }

    public void InitButtons()
    {
		WorldCupFightUI.singleton.ClearButton();
		// The bet description array is indexed by the cup type's numeric value minus one, and nn
		// is captured by the click handler below.
		int rest = (int)WorldCupM.worldCupType - 1;
		var nn = WorldCupM.GetBetOnDesc();
		WorldCupFightUI.singleton.infoPanel.AddButton(
		gameTex,
		(int index) =>
		{
			if (WorldCupGroupItem.selectedItem == null)
			{
				return;
			}

			// The payouts shown are the base money and other amounts scaled by the selected team's
			// price, then truncated to int. For example, money 1000 with price 1.5 shows 1500.
			MenuFactory.ShowBoolDialog(string.Format(L.WorldCUpFight_5, nn.AsArray[rest].AsMapping["gem"].AsInt, WorldCupGroupItem.selectedItem.data.AsMapping["name"].AsString, (int)(nn.AsArray[rest].AsMapping["money"].AsInt * WorldCupGroupItem.selectedItem.price), (int)(nn.AsArray[rest].AsMapping["other"].AsInt * WorldCupGroupItem.selectedItem.price)),
				string.Empty,
			   delegate(GameObject dialog)
			{
				// Without enough gems the recharge dialog opens and no bet command is sent.
				if (ME.user.QueryAttrib("gem") < nn.AsArray[rest].AsMapping["gem"].AsInt)
				{
					MenuFactory.ShowRechargeDialog();
					return;
				}

				Operation.CmdWorldCupBet.Go(WorldCupGroupItem.selectedItem.scheduleID, WorldCupGroupItem.selectedItem.data.AsMapping["id"].AsInt);
				// The pressed button is disabled right after the bet command is issued.
				WorldCupFightUI.singleton.infoPanel.EnableButton(index, false, true);
			});
		});
		WorldCupFightUI.singleton.infoPanel.SetButtonCost(1, nn.AsArray[rest].AsMapping["gem"].AsInt, gemTex);
    }

    void ShowGroup()
    {
        if(pageIndex <= 0)
        {
            GrayCtr.StartGray(leftArrow);
        }
        else
        {
            GrayCtr.StopGray(leftArrow);
        }

        if(pageIndex >= MAX_PAGE - 1)
        {
            GrayCtr.StartGray(rightArrow);
        }
        else
        {
            GrayCtr.StopGray(rightArrow);
        }

        // The page index maps to a group letter by ASCII offset: page 0 is 'A' and page 7 is 'H'.
        string 字母 = ((char)(65 + pageIndex)).ToString();
        LPCArray recordData = WorldCupM.worldCupTeamRecord.AsMapping[字母].AsArray;
        // With no record array for the letter, the method stops here, and the items, labels and
        // selection keep showing the previous page.
        if(recordData == null)
        {
            return;
        }
        for (int i = 0; i < MAX_SIZE; i++)
        {
            WorldCupGroupItem item = items[i];
            // Slots past the group's team count get null, which hides them.
            if(i >= recordData.Count)
            {
                item.SetData(null);
            }
            else
            {
                item.SetData(recordData[i]);
            }
        }
        grid.GetComponent<UIGrid>().Reposition();
        // Changing pages clears every highlight, disables button 1 and empties the info panel,
        // since any old selection belonged to another group.
        ClearItemSelect();

        pageLabel.text = string.Format(L.WorldCupRecord_3, pageIndex + 1, MAX_PAGE);
        groupName.text = string.Format(L.WorldCupRecord_2, (char)(65 + pageIndex));
    }

    /// <summary>
    /// PageDown and PageUp keep pageIndex within 0 to MAX_PAGE - 1; a click at an edge is ignored.
    /// </summary>
    void PageDown(GameObject sender)
    {
        if(pageIndex == 0)
        {
            return;
        }

        --pageIndex;
        ShowGroup();
    }

    void PageUp(GameObject sender)
    {
        if(pageIndex >= MAX_PAGE - 1)
        {
            return;
        }

        ++pageIndex;
        ShowGroup();
    }

    void ClearItemSelect()
    {
        for (int i = 0; i < items.Count; ++i)
        {
            U3DUtil.FindChild(items[i].gameObject, "Selected").SetActive(false);
        }
        WorldCupFightUI.singleton.infoPanel.EnableButton(1, false, true);
        WorldCupFightUI.singleton.infoPanel.UpdateText(string.Empty);
    }
}
