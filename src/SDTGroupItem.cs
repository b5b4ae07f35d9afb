/*
 * Drives one row of the seven-day task list. SetData shows the task's name and a status button
 * whose text and color depend on whether the task is finished or active, and it wires the button
 * only for active tasks. GoToTaskPos routes each task ID either to a screen directly (main line,
 * skills, baggage, arena, abyss) or through GoToTarget. GoToTarget opens a full-screen prefab
 * taken from TaskNames and then adjusts it for a few IDs. Selecting a row, one row at a time
 * through the static selectedItem, pushes a formula-built description into
 * SevenDaysTaskUI.singleton.infoPanel.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 每项目
/// </summary>
public class SDTGroupItem : MonoBehaviour
{
    /// <summary>
    /// Maps task IDs to prefab paths under "prefabs/"; several IDs share one prefab, and GoToTarget
    /// ignores any ID that is missing here.
    /// </summary>
    public static Dictionary<int, string> TaskNames = new Dictionary<int, string>{
        //每日竞技
        { 6, "miracle/Miracle2"},
        //帮会
        { 7, "Group/Group"},
        { 8, "AlliesGamble/AlliesGambleUI"},
        //招募
        { 11, "newPetRecruit/PetRecruitUI"},
        //入侵
        { 12, "Group/Group"},
        //Boss
        { 13, "lineage/Lineage"},
        { 14, "lineage/Lineage"},
        { 15, "Tournament/TournamentUI"},
        { 16, "miracle/Miracle2"},
        { 17, "newPetRecruit/PetRecruitUI"}, // 3个功能，拜访 合成 升级
        //万魔
        { 23, "lineage/Lineage"},
        //无尽
        { 24, "Group/Group"},
        //封魔
        { 25, "pathing/WorldMapUI"},
        //时空魔盒
        { 27, "miracle/Miracle2"}
    };

    public CButton gotoBtn;
    public UILabel btnName;
    public UILabel groupName;
    /// <summary>
    /// Shared across rows so SetSelected can deselect the previous row.
    /// </summary>
    public static SDTGroupItem selectedItem = null;

    public GameObject selectedOb;

    /// <summary>
    /// Set by SetData and read by the click routing and the description formula.
    /// </summary>
    private int taskID = 0;

    public void SetData(string name, int taskId)
    {
        taskID = taskId;
        bool isFinish = Logic.ActivityM.IsTheTaskFinish(taskId);

        if (groupName != null)
        {
            groupName.text = "[ffc75a]" + name;
        }
        if (gotoBtn != null)
        {
            // Finished tasks hide the go button.
            gotoBtn.gameObject.SetActive(!isFinish);
        }
        if (btnName != null)
        {
            // A finished task shows one text in one color; otherwise the other text is colored by
            // whether the task is active.
            btnName.text = isFinish ? "[b6ff83]" + L.SDTGroupItem_1 :
                (Logic.ActivityM.IsTheTaskActive(taskID) ? "[ffc75a]" : "[8e8e8e]")
                + L.SDTGroupItem_2;
        }
        if (gotoBtn != null)
        {
            // Only active tasks get a click handler; inactive ones lose their collider, so clicks
            // never reach the button, and the button is drawn grey.
            if (Logic.ActivityM.IsTheTaskActive(taskID))
            {
                gotoBtn.ClickHandler += delegate(GameObject sender)
                {
                    GoToTaskPos();
                };
            }
            else
            {
                gotoBtn.GetComponent<BoxCollider>().enabled = false;
                GrayCtr.StartGray(gotoBtn.gameObject);
            }
        }
    }

    //点击事件
    private void OnClick()
    {
        SoundPlay.Play("ef_btn_011", false, false);
        SetSelected(true);
    }

    public void SetSelected(bool selected)
    {
        if (selected)
        {
            if (selectedItem != null)
            {
                selectedItem.SetSelected(false);
            }
            selectedItem = this;

            // The description comes from the CALC_SEVENDAYSTASK_DESC script formula, with the task
            // ID as its only argument.
            string desc = ScriptM.Formula<string>("CALC_SEVENDAYSTASK_DESC", new object[] { taskID });

            SevenDaysTaskUI.singleton.infoPanel.UpdateText(desc);
        }

        selectedOb.SetActive(selected);
    }

    /// <summary>
    /// 前往任务地点
    /// </summary>
    private void GoToTaskPos()
    {
        // IDs not listed fall through and do nothing; each ID routed to GoToTarget here has a
        // TaskNames entry.
        switch (taskID)
        {
            case 1:
                OpenMainLine();
                break;
            case 2:
                OpenSkillPanel(false);
                break;
            case 3:
                OpenBaggageUI();
                break;
            case 4:
                OpenBaggageUI();
                break;
            case 5:
                OpenAernaUI();
                break;
            case 6:
                GoToTarget(taskID);
                break;
            case 7:
                GoToTarget(taskID);
                break;
            case 8:
                GoToTarget(taskID);
                break;
            case 9:
                OpenMainLine();
                break;
            case 10:
                OpenAbyss();
                break;
            case 11:
                GoToTarget(taskID);
                break;
            case 12:
                GoToTarget(taskID);
                break;
            case 13:
                GoToTarget(taskID);
                break;
            case 14:
                GoToTarget(taskID);
                break;
            case 15:
                GoToTarget(taskID);
                break;
            case 16:
                GoToTarget(taskID);
                break;
            case 17:
                GoToTarget(taskID);
                break;
            case 18:
                OpenBaggageUI();
                break;
            case 19:
                OpenMainLine();
                break;
            case 20:
                OpenBaggageUI();
                break;
            case 21:
                OpenAbyss();
                break;
            case 22:
                OpenSkillPanel(true);
                break;
            case 23:
                GoToTarget(taskID);
                break;
            case 24:
                GoToTarget(taskID);
                break;
            case 25:
                GoToTarget(taskID);
                break;
            case 26:
                OpenBaggageUI();
                break;
            case 27:
                GoToTarget(taskID);
                break;
            case 28:
                OpenBaggageUI();
                break;
        }
    }

    /// <summary>
    /// 供外部调用的打开目标UI方法
    /// </summary>
    public static void GoToTarget(int taskId)
    {
        // Stops for ID 0, for inactive or finished tasks, and for IDs missing from TaskNames.
        if (taskId == 0 || !Logic.ActivityM.IsTheTaskActive(taskId) || Logic.ActivityM.IsTheTaskFinish(taskId))
        {
            return;
        }

        if (TaskNames.ContainsKey(taskId) == false)
        {
            return;
        }

        // 防止没有帮会/联盟
        if (taskId == 8 && GroupM.GetGangRelations() == null)
        {
            // ID 8 falls back to 7 when GetGangRelations returns null, so the path and the per-ID
            // steps below use 7; the activity checks above have already run with 8.
            taskId = 7;
        }

        // For example, ID 15 yields prefabs/Tournament/TournamentUI.
        string path = string.Format("prefabs/{0}", TaskNames[taskId]);

        FullScreenUICtr.Open(path,
            delegate(GameObject prefab)
            {
                // UI P挂架
                GameObject fsHardPoint = FullScreenHardPoint.instance.gameObject;
                //防止遮挡
                if (SevenDaysTaskUI.singleton != null)
                {
                    // Destroys the SevenDaysTaskUI component, not its GameObject, before the new
                    // panel is instantiated.
                    Destroy(SevenDaysTaskUI.singleton);
                }

                // 打开UI，并挂到P挂架上
                GameObject panelObj = GameObjectLoader.Instantiate(prefab, fsHardPoint.transform);
                if (panelObj != null)
                {
                    // For the recruitment IDs, the recruited-pet screen switches to its Ecs tab by
                    // toggling the two "遮罩" children and broadcasting OnEcsPetEventHandler.
                    if (taskId == 11 || taskId == 17)
                    {
                        if (RecruitedPetUI.instance != null)
                        {
                            //显示ecs界面
                            U3DUtil.FindChild(RecruitedPetUI.instance.NormalBtn.gameObject, "遮罩").SetActive(false);
                            U3DUtil.FindChild(RecruitedPetUI.instance.EcsBtn.gameObject, "遮罩").SetActive(true);

                            UIRoot.Broadcast("OnEcsPetEventHandler", RecruitedPetUI.instance);
                        }
                    }
                    else if (taskId == 13 || taskId == 14 || taskId == 23)
                    {
                        // For these IDs the player selector is shown, and FunctionSelect stores
                        // both the panel and its path.
                        if (PlayerSelector.singleton != null)
                        {
                            PlayerSelector.singleton.Show();

                            FunctionSelect.CurrPanel = panelObj;
                            FunctionSelect.selectedPath = path; // 需要记忆最后窗口
                        }
                    }
                    else if (taskId == 25)
                    {
                        if (WorldMapControl.singleton != null)
                        {
                            WorldMapControl.singleton.FastEnter(2);
                        }
                    }
                }
            }
        );
    }

    /// <summary>
    /// 进入最远到达的章节
    /// </summary>
    private static void OpenMainLine()
    {
        if (SevenDaysTaskUI.singleton != null)
        {
            // Clears the seven-day panel's buttons before switching to the world map.
            SevenDaysTaskUI.singleton.infoPanel.ClearButton();
        }

        //先获取章节
        Logic.LPC.LPCValue chapterLpc = Logic.ME.user.Query("mainline_cp");
        // Fallback chapter used when mainline_cp is missing or not a string.
        string chapter = "AmazonCanyon";
        if (chapterLpc != null && chapterLpc.IsString)
        {
            chapter = Logic.InstanceM.GetChapterByInstanceName(chapterLpc.AsString);   
        }

        //世界地图
        WorldMapControl.lastInstance = chapter;
        // Opens the world map only if none exists; the second null check keeps the enterMapName
        // assignment from failing if Show leaves singleton null.
        if (WorldMapControl.singleton == null)
        {
            WorldMapControl.Show();
        }

        if (WorldMapControl.singleton != null)
        {
            WorldMapControl.singleton.enterMapName = chapter;
        }

        // The instance panel opens for the chapter in NORMAL mode whatever the map state.
        InstancePanel2.Show(chapter, Logic.InstanceM.InstanceType.NORMAL);
    }

    /// <summary>
    /// 打开技能主动技能
    /// </summary>
    private void OpenSkillPanel(bool isPet)
    {
        FullScreenUICtr.Open(
            "prefabs/SkillPanel/SkillPanel",
            delegate(GameObject prefab)
            {
                // The function and player selectors are shown only when both exist.
                if (FunctionSelect.singleton != null && PlayerSelector.singleton != null)
                {
                    FunctionSelect.singleton.gameObject.SetActive(true);
                    PlayerSelector.singleton.Show();
                }
                FullScreenHardPoint.Attack(prefab);

                if (SkillPanelController.singleton != null)
                {
                    string rid = string.Empty;
                    if (isPet)
                    {
                        // For pets, the rid of the first entry on the formation carry page is
                        // used; an empty formation falls back to the player's own rid.
                        foreach (Logic.Property pro in Logic.ME.user.baggage.GetPageCarry((int)BaggageStype.Formation).Values)
                        {
                            rid = pro.GetRid();
                            break;
                        }

                        if (string.IsNullOrEmpty(rid))
                        {
                            rid = Logic.ME.GetRid();
                        }

                        SkillTypeSelector.selectedType = SkillPanelType.pet;
                    }
                    else
                    {
                        rid = Logic.ME.GetRid();
                        SkillTypeSelector.selectedType = SkillPanelType.basis;
                    }

                    // selectedRid is set before PlayerChanged, and SelectRid is called after it.
                    if (PlayerSelector.singleton != null)
                    {
                        PlayerSelector.singleton.selectedRid = rid;
                    }
                    SkillPanelController.singleton.PlayerChanged(rid);
                    if (PlayerSelector.singleton != null)
                    {
                        PlayerSelector.singleton.SelectRid(rid);
                    }
                }

            }
        );
    }

    /// <summary>
    /// Opens the baggage screen the same way as the skill panel, without choosing a character.
    /// </summary>
    private void OpenBaggageUI()
    {
        FullScreenUICtr.Open(
                       "prefabs/Baggage/Baggage",
                       delegate(GameObject prefab)
                       {
                           if (FunctionSelect.singleton != null && PlayerSelector.singleton != null)
                           {
                               FunctionSelect.singleton.gameObject.SetActive(true);
                               PlayerSelector.singleton.Show();
                           }
                           FullScreenHardPoint.Attack(prefab);
                       });
    }

    private void OpenAernaUI()
    {
        // Sends the arena start command, then removes the whole seven-day task screen.
        Logic.Operation.CmdStartArena.Go();

        if (SevenDaysTaskUI.singleton != null)
        {
            Destroy(SevenDaysTaskUI.singleton.gameObject);
        }
    }

    private void OpenAbyss()
    {
        //取消世界地图
        WorldMapControl.lastInstance = string.Empty;

        // The world map's remembered instance is cleared first, then the abyss opens at the
        // current layer.
        AbyssAdventure.Show(Logic.AbyssM.CurrLayer);
    }
}
