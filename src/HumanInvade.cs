/*
 * Runs the panel for a group activity whose steps are shown three per page. Progress comes from
 * ActivityM.humanInvadeData (myMaxStep), and the count of unlocked pages comes from a formula on
 * the group level (maxPage). Together they bound paging in OnPageUp and OnPageDown and decide how
 * ShowPage draws each slot and arrow. Awake builds an info panel with return and medal buttons,
 * wires the arrows, and registers two message hooks under the fixed key "HumanInvade.cs": ranking
 * notifications feed ShowGroupRank, and activity-time notifications reset the page. StartAttack
 * checks attempts, the time window and the selected step before sending the attack command. The
 * static Show entry point opens the group screen and, while the activity runs, this panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Logic;
using static Logic.Operation;
using Logic.LPC;

public class HumanInvade : MonoBehaviour
{
    private const int PAGE_SIZE = 3;
    public UnityEngine.Texture gangMoney;
    public UnityEngine.Texture IconMedal;
    public UITexture halfIcon;
    public UILabel integral;
    public UILabel times;
    public UILabel remindTime;
    public UILabel rankContent;
    public UnityEngine.Texture returnIcon;
    public UnityEngine.Texture attackIcon;
    public UnityEngine.Texture medalIcon;
    public CButton lArraw;
    public CButton rArraw;
    /// <summary>
    /// Selects the portrait texture path; a value of 0 or less skips the download.
    /// </summary>
    public int imageId = 0;
    public List<GameObject> items;
    /// <summary>
    /// Zero-based page index: page p shows steps p*3+1 to p*3+3.
    /// </summary>
    private int currPage = 0;
    [HideInInspector]
    public ScrollInfoPanel infoPanel;
    public static HumanInvade singleton = null;

    private void Awake()
    {
        // Set immediately, outside the deferred call, unlike the rest of the setup.
        singleton = this;
        Scheduler.Call(delegate() {
            InitLoad();
            GameObject prefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
            GameObject panel = GameObjectLoader.InstantiateLayer(prefab, transform);
            infoPanel = panel.GetComponent<ScrollInfoPanel>();
            infoPanel.AddAttribInfo("gang_money", gangMoney);
            infoPanel.AddAttribInfo("gang_medal", IconMedal);
            GameObject backgroundPrefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Background");
            GameObjectLoader.InstantiateLayer(backgroundPrefab, transform.FindChild("HumanInvadePanel"));
            // The return button reopens the group screen when no GroupInfo instance exists, and
            // otherwise asks for fresh group info. It closes this panel either way.
            infoPanel.AddButton(returnIcon, delegate(int index) {
                if (GroupInfo.singleton == null)
                {
                    OpenGroupPanel();
                }
                else
                {
                    CmdGroupInfo.Go();
                }
                Destroy(gameObject);
            });

            infoPanel.AddButton(medalIcon, delegate(int index) {
                ShowJigsaw();
            });

            this.lArraw.ClickHandler += delegate(GameObject sender) {
                this.OnPageUp();
            };

            this.rArraw.ClickHandler += delegate(GameObject sender) {
                this.OnPageDown();
            };

            MsgM.RegisterDoneHook("MSG_NOTIFY_RESIST_HUMAN_INVADE_INFO", "HumanInvade.cs", delegate(string cmd, LPCValue para) {
                ShowGroupRank(para);
            });
            MsgM.RegisterDoneHook("MSG_NOTIFY_ACTIVITY_TIME", "HumanInvade.cs", delegate(string cmd, LPCValue para) {
                ShowActivityInfo();
            });
            ShowActivityInfo();
        });
    }

    private void InitLoad()
    {
        //half Icon
        if (imageId > 0 && halfIcon != null)
        {
            // Hidden until the download callback supplies the texture, then shown at full alpha.
            halfIcon.alpha = 0;
            ResourceCtr.DownLoad("Textures/monsterHalfIcon/monsterhalficon_" + imageId.ToString(), delegate(UnityEngine.Object ob) {
                halfIcon.mainTexture = ob as Texture;
                halfIcon.alpha = 1;
            }, ResourceCtr.PRIORITY.NORMAL, 0);
        }
    }

    public static int myMaxStep
    {
        get
        {
            if (extraInfo != null && extraInfo.AsMapping["step"] != null)
            {
                // Progress is capped at the last step of the last unlocked page. For example, step
                // 12 with maxPage 2 gives min(12, 9) = 9. Missing data gives 0.
                return Math.Min(extraInfo.AsMapping["step"].AsInt, (maxPage + 1) * 3);
            }
            return 0;
        }
    }

    private static int maxPage
    {
        get
        {
            // Recomputed from the current group level on every read.
            return ScriptM.Formula<int>("CALC_HUMAN_OPEN_PAGES", new object[] { GroupM.GetGroupLevel() });
        }
    }

    public static LPCValue extraInfo
    {
        get
        {
            return ActivityM.humanInvadeData;
        }
    }

    private HumanInvadeItem selectedItem
    {
        get
        {
            return HumanInvadeItem.selectedItem;
        }
    }

    public int selectedId
    {
        get
        {
            if (selectedItem != null)
                return selectedItem.stepId;
            return 0;
        }
    }

    private int frontPage
    {
        get
        {
            // The page just before the one holding progress, kept below maxPage. For example,
            // myMaxStep 7 gives 7/3 - 1 = 1, and with maxPage 1 it becomes 0. With no progress it
            // is -1.
            if ((myMaxStep / 3) - 1 >= maxPage)
                return maxPage - 1;
            return (myMaxStep / 3) - 1;
        }
    }

    public static bool isInTime
    {
        get
        {
            TimeSpan toStart = GameUtil.GetTimeSpan(ActivityM.humanInvadeStartTime);
            TimeSpan toEnd = GameUtil.GetTimeSpan(ActivityM.humanInvadeEndTime);
            // The event counts as running when the start time is in the past and the end time is
            // in the future. The whole span is compared.
            return toStart.TotalSeconds < 0 && toEnd.TotalSeconds > 0;
        }
    }

    private void Update()
    {
        // Runs every frame so the countdown label stays current.
        Scheduler.Call(delegate() {
            UpdateTime();
        });
    }

    private void OnDestroy()
    {
        Scheduler.Call(delegate() {
            MsgM.RemoveDoneHook("MSG_NOTIFY_ACTIVITY_TIME", "HumanInvade.cs");
            MsgM.RemoveDoneHook("MSG_NOTIFY_RESIST_HUMAN_INVADE_INFO", "HumanInvade.cs");
        });
    }

    private void ShowActivityInfo()
    {
        times.text = string.Format(L.HumanInvade_24, ActivityM.GetHumanInvadeRemindTimes().ToString());
        // Opens on the page containing the next step: myMaxStep 7 gives page 2, which holds steps
        // 7 to 9.
        currPage = myMaxStep / 3;
        ShowPage(currPage);
    }

    public void StartAttack()
    {
        // Checks run in order: attempts left, the activity window, then ActivityM.IsTodayBeSkill
        // for the selected step. The first failing check shows its message and stops.
        if (ActivityM.GetHumanInvadeRemindTimes() < 1)
        {
            MessageM.ShowMessage(L.HumanInvade_1);
            return;
        }
        if (ActivityM.humanInvadeEndTime == 0 || !isInTime)
        {
            MessageM.ShowMessage(L.HumanInvade_2);
            return;
        }
        if (ActivityM.IsTodayBeSkill(selectedId))
        {
            MessageM.ShowMessage(L.HumanInvade_3);
            return;
        }
        // Sets the user's Human_Invade field to 1 before sending the command. selectedId is 0 when
        // no item is selected.
        ME.user.Set("Human_Invade", LPCValueFactory.Create(1));
        CmdResistHumanInvade.Go(selectedId);
    }

    private void OnPageUp()
    {
        // Backward paging stops at frontPage or at page 0. With myMaxStep 7 and frontPage 1, page
        // 2 can step back to 1 but no further.
        if (currPage <= frontPage || currPage == 0)
        {
            return;
        }
        currPage--;
        ShowPage(currPage);
    }

    private void OnPageDown()
    {
        if (currPage == maxPage)
        {
            // At the last unlocked page, shows the group level that opens the next page, computed
            // by CALC_HUMAN_NEXT_PAGE_LEVEL.
            MessageM.ShowMessage(string.Format(L.HumanInvade_4, ScriptM.Formula<int>("CALC_HUMAN_NEXT_PAGE_LEVEL", new object[] { GroupM.GetGroupLevel() })));
            return;
        }
        // Forward paging stops one page past the progress page, so myMaxStep 7 allows pages up to
        // 3.
        if (currPage >= ((myMaxStep / 3) + 1))
        {
            return;
        }
        currPage++;
        ShowPage(currPage);
    }

    private void ShowPage(int page)
    {
        // Asks the server for current activity info on every page draw.
        CmdGetInfo();
        // Both the requested page and currPage are clamped to maxPage.
        if (page > maxPage)
            page = maxPage;
        if (currPage > maxPage)
            currPage = maxPage;
        List<string> list = new List<string>();
        for (int i = 0; i < 3; i++)
        {
            // Page 2 gives steps 7, 8 and 9.
            int stepId = page * 3 + i + 1;
            int p = i;
            HumanInvadeItem item = items[p].GetComponent<HumanInvadeItem>();
            if (item != null)
            {
                item.Init(stepId);
                list.Add(GroupM.GetStepDesc(stepId));

                GameObject model = U3DUtil.FindChild(item.gameObject, "Model");
                if (model != null && model.GetComponent<UISprite>() != null)
                {
                    UISprite sp = model.GetComponent<UISprite>();
                    // Steps more than one past progress get the first sprite name in white. With
                    // myMaxStep 7, steps up to 8 use the second name and step 9 uses the first.
                    // With the second name, the tint depends on the slot.
                    if (stepId > myMaxStep + 1)
                    {
                        sp.spriteName = "人族角色（置灰）";
                        sp.color = new Color(1, 1, 1);
                    }
                    else
                    {
                        sp.spriteName = "人族角色";
                        if(i == 1)
                            sp.color = new Color(0.64f, 1, 0.8f);
                        else if(i == 2)
                            sp.color = new Color(0.3f, 0.9f, 1);
                        else
                            sp.color = new Color(1, 1, 1);
                    }
                }
            }
        }

        // set info
        if (list != null && list.Count > 0)
        {
            rankContent.text = "[ffc75a]";
            // Lines are added from the last slot to the first. Each is followed by a color tag
            // and, except for the first slot's, a newline; one opening color tag prefixes the
            // whole text.
            for (int i = list.Count - 1; i >= 0; i--)
            {
                rankContent.text += string.Format("{0}[d9d9d9]{1}", list[i], i == 0 ? string.Empty : "\n");
            }
        }

        // set pageUp
        if (currPage == 0)
        {
            lArraw.gameObject.SetActive(false);
        }
        else
        {
            lArraw.gameObject.SetActive(true);
            // The left arrow is hidden on page 0, and it uses the first sprite name on frontPage,
            // the lowest page OnPageUp reaches.
            if (currPage == frontPage)
            {
                lArraw.GetComponent<UISprite>().spriteName = "翻页2（置灰）";
            }
            else
            {
                lArraw.GetComponent<UISprite>().spriteName = "翻页2";
            }
        }

        // set pageDown
        if (currPage == GroupM.GetHumanInvadeMaxStep() / 3 - 1)
        {
            // The right arrow hides on the last page of all steps: 30 steps give 30/3 - 1 = 9. It
            // uses the first sprite name at the progress limit or at maxPage.
            rArraw.gameObject.SetActive(false);
        }
        else
        {
            rArraw.gameObject.SetActive(true);
            if (currPage == (myMaxStep / 3) + 1 || currPage == maxPage)
            {
                rArraw.GetComponent<UISprite>().spriteName = "翻页2（置灰）";
            }
            else
            {
                rArraw.GetComponent<UISprite>().spriteName = "翻页2";
            }
        }
        if (this.infoPanel.isExsitButton(2))
        {
            // Removes any info panel button at index 2 after each page draw.
            this.infoPanel.ClearButton(2);
        }
    }

    private void UpdateTime()
    {
        // An end time of 0 leaves the countdown label untouched.
        if (ActivityM.humanInvadeEndTime == 0)
            return;

        TimeSpan delta = GameUtil.GetTimeSpan(ActivityM.humanInvadeEndTime);
        // Only the span's Hours, Minutes and Seconds components are shown. When none of them is
        // positive, the end text appears instead.
        if (delta.Seconds > 0 || delta.Minutes > 0 || delta.Hours > 0)
            remindTime.text = string.Format(L.HumanInvade_11, WithZero(delta.Hours), WithZero(delta.Minutes), WithZero(delta.Seconds));
        else
            remindTime.text = L.HumanInvade_12;
    }

    private string WithZero(int num)
    {
        // Pads single digits, so 5 becomes 05.
        if (num > 9)
            return num.ToString();
        else
            return string.Format("0{0}", num);
    }

    private void CmdGetInfo()
    {
        CmdGetResistHumanInvadeInfo.Go();
    }

    private void ShowGroupRank(LPCValue data)
    {
        // Null data or an empty ranking clears the panel text. The score label updates whenever
        // gang_score is present.
        if (data == null)
        {
            infoPanel.UpdateText(string.Empty);
            return;
        }
        if (data.AsMapping["gang_score"] != null)
        {
            integral.text = string.Format(L.HumanInvade_22, data.AsMapping["gang_score"].AsString);
        }
        if (data.AsMapping["ranking_info"] == null || data.AsMapping["ranking_info"].AsArray.Count == 0)
        {
            infoPanel.UpdateText(string.Empty);
            return;
        }
        // The player's own group name comes from the cached group info so that RankLineDesc can
        // highlight it.
        string name = GroupM.GetGroupInfoData().AsMapping["name"].AsString;
        string text = string.Empty;
        // Each entry is read at index 1 for the name and index 2 for the score. Up to five entries
        // are shown: the first three in one color and the next two in another.
        LPCArray ranking = data.AsMapping["ranking_info"].AsArray;

        if (ranking.Count > 0)
        {
            LPCArray entry = ranking[0].AsArray;
            if (entry != null)
            {
                text = RankLineDesc(L.HumanInvade_13, "[ffc75a]", entry[1].AsString, entry[2].AsInt, name);
            }
        }

        if (ranking.Count > 1)
        {
            LPCArray entry = ranking[1].AsArray;

            if (entry != null)
            {
                text += RankLineDesc(L.HumanInvade_14, "[ffc75a]", entry[1].AsString, entry[2].AsInt, name);
            }
        }

        if (ranking.Count > 2)
        {
            LPCArray entry = ranking[2].AsArray;

            if (entry != null)
            {
                text += RankLineDesc(L.HumanInvade_15, "[ffc75a]", entry[1].AsString, entry[2].AsInt, name);
            }
        }

        if (ranking.Count > 3)
        {
            LPCArray entry = ranking[3].AsArray;
            if (entry != null)
            {
                text += RankLineDesc(L.HumanInvade_16, "[46bfb8]", entry[1].AsString, entry[2].AsInt, name);
            }
        }

        if (ranking.Count > 4)
        {
            LPCArray entry = ranking[4].AsArray;
            if (entry != null)
            {
                text += RankLineDesc(L.HumanInvade_17, "[46bfb8]", entry[1].AsString, entry[2].AsInt, name);
            }
        }
        this.infoPanel.UpdateText(text);
    }

    private string RankLineDesc(string rank, string color, string name, int integral, string myGroupName)
    {
        // The player's own group is shown in its own color, with the HumanInvade_18 text in place
        // of the name.
        if (myGroupName == name)
        {
            color = "[df624d]";
            name = L.HumanInvade_18;
        }
        // Every line begins with a newline except the one whose rank text equals HumanInvade_20.
        return string.Format(L.HumanInvade_19, new object[]
		{
			(rank == L.HumanInvade_20) ? string.Empty : "\n",
			color,
			rank,
			name,
			integral
		});
    }

    public static void ShowJigsaw()
    {
        JigsawActivityDialog.Show(JigsawActivityType.GangMedal);
    }

    public static void Show()
    {
        // The group screen opens in every case; this panel follows only while the activity is
        // running.
        OpenGroupPanel();

        if (ActivityM.humanInvadeEndTime == 0 || !isInTime)
        {
            MessageM.ShowMessage(L.HumanInvade_21);
            return;
        }

        OpenHumanInvade();
    }

    public static void OpenGroupPanel()
    {
        FullScreenUICtr.Open("prefabs/Group/Group", delegate(GameObject prefab) {
            GameObject newUIForm = FullScreenHardPoint.instance.gameObject;
            GameObjectLoader.InstantiateLayer(prefab, newUIForm.transform);
        });
    }

    public static void OpenHumanInvade()
    {
        ResourceCtr.DownLoad("prefabs/AlliesGamble/", "HumanInvade", delegate(UnityEngine.Object prefab) {
            // Attaches the panel to the object found by that name. If no such object exists, the
            // loaded prefab is not instantiated.
            GameObject newUIForm = GameObject.Find("新界面");
            if (newUIForm == null)
                return;
            GameObjectLoader.InstantiateLayer(prefab as GameObject, newUIForm.transform);
        }, ResourceCtr.PRIORITY.HIGHT);
    }
}
