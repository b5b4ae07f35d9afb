/*
 * Drives the reputation screen: it shows the player's level, an experience bar, a daily salary
 * button and an upgrade button, and pages through level slots five at a time. Awake builds the
 * info panel and background, wires the arrow, salary and upgrade buttons, attaches a
 * ReputationUIItem to each slot, then renders through ShowMyRepLevel, which reruns when rep_level
 * or last_rep_level fires. A page turn changes currPage first; the _SetEffect coroutine then waits
 * for the flip animation before ShowPage fills the slots. ReputationUIItem reaches infoPanel
 * through the static singleton, and Update refreshes the salary button every frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ReputationUI : MonoBehaviour
{
    //每页显示5个
    private const int PAGE_SIZE = 5;

    public UILabel levelLabel;
    public UILabel salaryLabel;
    public UILabel expLabel;
    /// <summary>
    /// Paired index for index with imageID. InitLoad only loads when both arrays have the same
    /// non-zero length, and _SetEffect needs at least two entries as anchors for the flip effects.
    /// </summary>
    public UITexture[] image;
    public UISprite monster;
    public GameObject progressBar;
    public int[] imageID;
    public GameObject salaryBtn;
    /// <summary>
    /// Assigned in Awake from the InfoPanel prefab, replacing any value set in the Inspector.
    /// </summary>
    public ScrollInfoPanel infoPanel;//右边的信息框

    /// <summary>
    /// Highlight placed over the upgrade icon while an upgrade is pending; created once and
    /// destroyed when the upgrade button is disabled.
    /// </summary>
    private GameObject freeEffect;
    /// <summary>
    /// Button returned by the second AddButton call; ShowExpInfo finds its "icon" child to anchor
    /// freeEffect.
    /// </summary>
    private GameObject updateButoon;

    //翻页动画
    private Animation pageUpEffect;
    /// <summary>
    /// Each flip effect is cached on the first flip in its direction, so later flips replay the
    /// animation instead of spawning another effect.
    /// </summary>
    private Animation pageDownEffect;

    //左箭头
    public GameObject leftArrow;

    //右箭头
    public GameObject rightArrow;

    //返回
    public Texture returnIcon;

    //升级
    public Texture upgradeIcon;

    //图标列表
    public List<GameObject> items = new List<GameObject>();

    //当前页
    private int currPage = 0;

    //单件
    public static ReputationUI singleton = null;

    /// <summary>
    /// Set once the salary hint effect has been added, so Update, which runs every frame, does not
    /// stack copies on the button.
    /// </summary>
    private bool hasChange = false;

    private void Awake()
    {
        // Assigned before the deferred setup so ReputationUIItem.SetSelected can reach infoPanel
        // through it.
        singleton = this;
        Scheduler.Call(
            delegate()
            {
                //先加载资源
                InitLoad();

                // Plays the flip effect without showing a page; ShowMyRepLevel at the end of this
                // setup does the first fill.
                Coroutine.DispatchService(_SetEffect(true, false), gameObject);

                //播放界面打开音效
                SoundPlay.Play("ef_btn_002", false, false);

                //信息框
                GameObject infoPanelOb =
                    ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
                GameObject infoObj = GameObjectLoader.InstantiateLayer(infoPanelOb, transform) as GameObject;
                // infoPanel has to exist before the AddButton calls and before ShowMyRepLevel,
                // which writes to it.
                infoPanel = infoObj.GetComponent<ScrollInfoPanel>();

                //背景
                GameObject bg = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Background");
                GameObjectLoader.InstantiateLayer(bg, transform.FindChild("Panel"));

                infoPanel.AddButton(
                    returnIcon,
                    delegate(int index)
                    {
                        FullScreenUICtr.Close();
                    }
                );

                // Added second, after the return button; ShowExpInfo enables or disables it as
                // index 1.
                updateButoon = infoPanel.AddButton(
                    upgradeIcon,
                    delegate(int index)
                    {
                        UpgradeRep();
                    }
                );

                leftArrow.GetComponent<CButton>().ClickHandler +=
                    delegate(GameObject sender)
                    {
                        PageUp();
                    };

                rightArrow.GetComponent<CButton>().ClickHandler +=
                    delegate(GameObject sender)
                    {
                        PageDown();
                    };

                salaryBtn.GetComponent<CButton>().ClickHandler +=
                    delegate(GameObject sender)
                    {
                        Coroutine.DispatchService(ClickSalary(), gameObject);
                    };

                // Each slot needs its ReputationUIItem before ShowMyRepLevel, because ShowPage and
                // ShowCurLevel fetch it with GetComponent.
                foreach (GameObject o in items)
                {
                    o.AddComponent<ReputationUIItem>();
                }

                ShowMyRepLevel();

                // Registered under the key "ReputationUI", which OnDestroy uses to remove it; when
                // either field fires, the task reruns ShowMyRepLevel.
                Logic.ME.user.dbase.RegisterTriggerField("ReputationUI", new string[] { "rep_level", "last_rep_level" }, new Task(
                    delegate(object para, object[] list)
                    {
                        ShowMyRepLevel();
                    }
                ));
            }
        );
        
    }

    /// <summary>
    /// 初始化的时候加载图片
    /// </summary>
    private void InitLoad()
    {
        if (imageID != null && imageID.Length > 0 && image != null && image.Length == imageID.Length)
        {
            for (int i = 0; i < imageID.Length; ++i)
            {
                // Copy of the loop index for the download callback, so each callback writes to its
                // own slot.
                var n = i;
                // Hidden until its texture arrives.
                image[n].alpha = 0;

                ResourceCtr.DownLoad(
                    string.Format("Textures/monsterHalfIcon/monsterhalficon_{0}", imageID[n]),
                    delegate(Object ob)
                    {
                        // The callback can run after the screen is gone; a destroyed UITexture
                        // compares equal to null in Unity, so the write is skipped.
                        if (image[n] == null)
                        {
                            return;
                        }
                        image[n].mainTexture = ob as Texture;
                        image[n].alpha = 1.0f;
                    }
                );
            }
        }
    }

    private void OnDestroy()
    {
        Scheduler.Call(
            delegate()
            {
                // The trigger is removed only while in game.
                if (Logic.ME.isInGame)
                {
                    Logic.ME.user.dbase.RemoveTriggerField("ReputationUI");
                }
            }
        );
    }

    private void ShowMyRepLevel()
    {
        // Resets the upgrade throttle, so the upgrade button responds again right after a level
        // change.
        ti = 0;
        ShowExpInfo();

        // Zero-based level index. Level 6 gives lv 5, page 1, remainder 0, so the flip runs and
        // _SetEffect shows the page afterwards. Level 8 gives lv 7, page 1, remainder 2, shown at
        // once. Level 0 gives lv -1; integer division truncates that to page 0 with remainder -1,
        // also shown at once.
        int lv = Logic.ReputationM.GetReputationLevel() - 1;
        currPage = lv / PAGE_SIZE;
        if (lv % PAGE_SIZE == 0)
        {
            SoundPlay.Play("ef_btn_002", false, false);
            Coroutine.DispatchService(_SetEffect(true, true), gameObject);
        }
        else
        {
            ShowPage(currPage, true, false);
            ShowCurLevel();
        }
    }

    private void ShowCurLevel()
    {
        int level = Logic.ReputationM.GetReputationLevel() - 1;
        // Slot of the current level on its page; level 0 gives -1, which is clamped to the first
        // slot.
        int index = level % PAGE_SIZE;
        if (index < 0)
        {
            index = 0;
        }
        // Selecting also clears the previous selection and pushes this slot's level text into
        // infoPanel.
        items[index].GetComponent<ReputationUIItem>().SetSelected(true);
    }
    private void Update()
    {
        // Runs every frame, so the salary button follows the claim state as soon as it changes.
        Scheduler.Call(
            delegate()
            {
                UpdateSalaryBtn();
            }
        );
    }

    private void ShowExpInfo()
    {
        int myLevel = Logic.ReputationM.GetReputationLevel();
        levelLabel.text = "蘋" + myLevel;

        int maxLevel = Logic.ReputationM.GetReputationMaxLevel();
        int myExp = Logic.ReputationM.GetReputation();
        // Caps experience at the max level's threshold, so the numbers never run past the last
        // level.
        if (myExp > Logic.ReputationM.GetReputationExp(maxLevel))
        {
            myExp = Logic.ReputationM.GetReputationExp(maxLevel);
        }
        // Exp values act as cumulative thresholds. At level 3, with thresholds of 100 for level 3
        // and 250 for level 4 and a reputation of 160, currExp is 60 and nextLevelExp is 150.
        int currLevelExp = Logic.ReputationM.GetReputationExp(myLevel);
        int currExp = myExp - currLevelExp;
        int nextLevelExp = Logic.ReputationM.GetReputationExp(myLevel + 1) - currLevelExp;
        // Size of the last level's band, shown as both numbers when the player is at max level.
        int maxLevelExp = Logic.ReputationM.GetReputationExp(maxLevel) - Logic.ReputationM.GetReputationExp(maxLevel - 1);
        if (myLevel == maxLevel)
        {
            expLabel.text = string.Format(L.ReputationUI_2, maxLevelExp, maxLevelExp);
        }
        else
        {
            expLabel.text = string.Format(L.ReputationUI_3, currExp, nextLevelExp);
        }

        //设置进度条
        if (progressBar != null)
        {
            GameObject red = U3DUtil.FindChild(progressBar, "Red");
            if (red != null)
            {
                // Full width of 180 when the player is at max level or the experience already
                // covers the next level.
                if (myLevel == maxLevel || currExp >= nextLevelExp)
                {
                    red.transform.localScale = new Vector3(180, 12, 1);
                }
                else
                {
                    // The float factor avoids integer truncation: 180 * 60 / 150 gives a width of
                    // 72.
                    float scaleX = 180f * currExp / nextLevelExp;
                    red.transform.localScale = new Vector3(scaleX, 12, 1);
                }
            }
        }


        // UpdateSalaryBtn applies the same level-5 threshold every frame and also hides the button
        // once the salary is claimed.
        if (myLevel < 5)
        {
            //第五级达到前不需要领取工资
            salaryLabel.gameObject.SetActive(false);
            salaryBtn.gameObject.SetActive(false);
        }
        else
        {

            //显示工资
            salaryLabel.gameObject.SetActive(true);

            //显示工资按钮
            salaryBtn.SetActive(true);

            //显示工资数额
            int maxCanGetLevel = Logic.ReputationM.GetReputationLastLevel();
            // The amount comes from the level returned by GetReputationLastLevel, which need not
            // be the displayed level.
            salaryLabel.text = "[ffc75a]$" + Logic.ReputationM.GetReputationSalary(maxCanGetLevel);
        }

        // A displayed level below the real level means an upgrade is pending, so the upgrade
        // button is enabled and the highlight is attached.
        if (myLevel < Logic.ReputationM.GetReputationRealLevel())
        {
            GameObject icon = U3DUtil.FindChild(updateButoon, "icon");
            infoPanel.EnableButton(1, true);
            ResourceCtr.DownLoad(
                "EffectPrefabs/ef_ui_008_1",
                delegate(Object ob)
                {
                    // The callback can run after this screen is destroyed or after an earlier load
                    // already created the effect; both cases skip creation.
                    if (this != null && freeEffect == null)
                    {
                        freeEffect = GameObjectLoader.InstantiateLayer(
                            ob as GameObject,
                            icon.transform.parent
                        );
                    }

                    if (freeEffect != null && icon != null)
                    {
                        // One unit lower on z than the icon, which is what places the effect in
                        // front of it.
                        freeEffect.transform.localPosition = new Vector3(icon.transform.localPosition.x,
                                                            icon.transform.localPosition.y,
                                                            icon.transform.localPosition.z - 1
                                                        );
                    }
                }
            );
        }
        else
        {
            // With no upgrade pending, the button is disabled and the highlight removed.
            infoPanel.EnableButton(1, false);
            if (freeEffect != null)
            {
                Destroy(freeEffect);
            }
        }
    }
    private void UpdateSalaryBtn()
    {
        int day = Logic.ReputationM.GetSalaryTime();

        // Hidden below level 5, or once IsGetReward reports the day from GetSalaryTime as already
        // claimed.
        if (Logic.ReputationM.GetReputationLevel() < 5 || Logic.GameUtil.IsGetReward(
                                day,
                                5)
        )
        {
            //还没有达到第五级  或 已经领取了工资
            salaryBtn.gameObject.SetActive(false);
            return;
        }



        if (Logic.GameUtil.IsGetReward(
                day,
                5
            ) == false)
        {
            salaryBtn.gameObject.SetActive(true);
            if (hasChange == false)
            {
                // Added only once per screen, guarded by hasChange.
                EffectHintTool.Get(salaryBtn.gameObject).AddEffects(
                    "EffectPrefabs/ep_ef_ui_022a",
                    salaryBtn.transform
                );
                hasChange = true;
            }
        }
    }
    private IEnumerator ClickSalary()
    {
        // Stops if the button has been destroyed.
        if (salaryBtn == null)
        {
            yield break;
        }
        //先播放按钮特效
        EffectHintTool.Get(salaryBtn.gameObject).AddEffects(
            "EffectPrefabs/ep_ef_ui_022f",
            salaryBtn.transform
        );

        // Runs in the same frame as the effect request, because the coroutine never yields a
        // frame.
        GetSalary();
    }

    private void GetSalary()
    {
        int day = Logic.ReputationM.GetSalaryTime();

        //如果已经领取了今日工资，那么无法再领取
        if (
            !Logic.GameUtil.IsGetReward(
                day,
                5
            )
        )
        {
            // The claim is sent only while today's salary is unclaimed; the newbie step below is
            // recorded either way.
            Logic.Operation.CmdReceiveSalary.Go();
        }

        NewBie.RecordNewbieOp("Reputation", "GetSalary");
    }

    /// <summary>
    /// 升级按钮点击事件
    /// </summary>
    private void UpgradeRep()
    {
        // Ignores clicks that come within 5000 Tick units of the last accepted one; ShowMyRepLevel
        // resets ti to 0.
        if ((Logic.GameUtil.Tick - ti) < 5 * 1000) return;


        ti = Logic.GameUtil.Tick;

        //如果实际等级 > 信誉等级 则升级信誉，否则不升级信誉
        if ((Logic.ReputationM.GetReputationLevel() < Logic.ReputationM.GetReputationRealLevel()))
        {
            // Sent only when the displayed level is below the real level; a resulting rep_level
            // change reruns ShowMyRepLevel through the trigger.
            Logic.Operation.CmdUpgradeReputationLevel.Go();
        }

        NewBie.RecordNewbieOp("Reputation", "UpgradeRep");
    }

    /// <summary>
    /// 展示页
    /// </summary>
    /// <param name="page">页数，以0开始</param>
    private void ShowPage(int page, bool isDown, bool isChangeIcon)
    {
        // Last zero-based page index; a max level of 30 gives 30/5 - 1 = 5.
        int maxPage = Logic.ReputationM.GetReputationMaxLevel() / PAGE_SIZE - 1;
        if (page > maxPage)
        {
            page = maxPage;
        }

        // currPage is clamped separately because the arrow sprites below are chosen from currPage,
        // not from page.
        if (currPage > maxPage)
        {
            currPage = maxPage;
        }

        for (int i = 0; i < PAGE_SIZE; ++i)
        {
            // One-based level for the slot: page 2, slot 0 gives level 11.
            int lv = page * PAGE_SIZE + i + 1;
            int n = i;
            if (items[n].GetComponent<ReputationUIItem>() != null)
            {
                items[n].GetComponent<ReputationUIItem>().SetRepLevel(lv);
            }
        }

        // The left arrow is greyed on the first page and the right arrow on the last; PageUp and
        // PageDown enforce the same bounds.
        if (currPage == 0)
        {
            leftArrow.GetComponent<UISprite>().spriteName = "翻页2（置灰）";
        }
        else
        {
            leftArrow.GetComponent<UISprite>().spriteName = "翻页2";
        }

        if (currPage == maxPage)
        {
            rightArrow.GetComponent<UISprite>().spriteName = "翻页2（置灰）";
        }
        else
        {
            rightArrow.GetComponent<UISprite>().spriteName = "翻页2";
        }

        // Selects the slot at the current level's position on whatever page is shown, so the info
        // text follows that slot's level.
        ShowCurLevel();

        if (isChangeIcon)
        {
            // Cycles the monster sprite through three names, forward when isDown is true and
            // backward otherwise; any other sprite name is left unchanged.
            switch (monster.spriteName)
            {
                case "小恶魔":
                    monster.spriteName = isDown ? "怪物2" : "怪物3";
                    break;

                case "怪物2":
                    monster.spriteName = isDown ? "怪物3" : "小恶魔";
                    break;

                case "怪物3":
                    monster.spriteName = isDown ? "小恶魔" : "怪物2";
                    break;
            }
        }
    }

    /// <summary>
    /// Tick of the last accepted upgrade click; 0 until the first one and after each
    /// ShowMyRepLevel.
    /// </summary>
    int ti = 0;

    private void PageUp()
    {
        if (currPage <= 0)
        {
            return;
        }

        // currPage changes before the effect runs, because _SetEffect reads it only when it
        // finally calls ShowPage.
        currPage -= 1;
        Coroutine.DispatchService(_SetEffect(false, true), gameObject);
    }

    private void PageDown()
    {
        // Same last-page bound as ShowPage.
        int maxPage = Logic.ReputationM.GetReputationMaxLevel() / PAGE_SIZE - 1;
        if (currPage >= maxPage)
        {
            return;
        }

        currPage += 1;
        Coroutine.DispatchService(_SetEffect(true, true), gameObject);
    }

    /// <summary>
    /// 设置翻页特效
    /// </summary>
    /// <param name="isDown">true 向下翻页  反之向上翻页</param>
    public IEnumerator _SetEffect(bool isDown, bool isShowPage)
    {
        // The first two images anchor the effects. If either is missing, the coroutine stops and
        // the page is not refreshed.
        if (image[0] == null || image[1] == null)
        {
            yield break;
        }

        if (isDown)
        {
            //向左翻页

            if (pageUpEffect == null)
            {
                EffectHintTool.Get(image[0].gameObject).AddEffects(
                    "EffectPrefabs/ep_ef_ui_022c",
                    image[0].transform.parent.transform
                );

                // Waits one frame at a time until EffectHintTool exposes the spawned effect
                // object.
                while (EffectHintTool.Get(image[0].gameObject).effectOb == null)
                {
                    yield return null;
                }

                pageUpEffect = EffectHintTool.Get(image[0].gameObject).effectOb.GetComponent<Animation>();
                // Position, rotation and scale are set only on creation; later flips reuse the
                // cached transform.
                pageUpEffect.transform.localPosition = new Vector3(-372.6801f, -213.51f, -100);
                pageUpEffect.transform.Rotate(new Vector3(0, 1.001791E-05f, 0), Space.Self);
                pageUpEffect.transform.localScale = new Vector3(125.24f, 101.745f, 1);
            }
            else
            {
                pageUpEffect.Play();
            }

            // 等特效跑完
            while (pageUpEffect != null && pageUpEffect.isPlaying)
            {
                yield return null;
            }
        }
        else
        {
            //向右翻页

            if (pageDownEffect == null)
            {
                EffectHintTool.Get(image[1].gameObject).AddEffects(
                    "EffectPrefabs/ep_ef_ui_022c",
                    image[1].transform.parent.transform
                );

                while (EffectHintTool.Get(image[1].gameObject).effectOb == null)
                {
                    yield return null;
                }

                pageDownEffect = EffectHintTool.Get(image[1].gameObject).effectOb.GetComponent<Animation>();
                pageDownEffect.transform.localPosition = new Vector3(372.68f, -213.51f, -100);
                // Rotated 180 degrees about Y to mirror the effect used for the other direction.
                pageDownEffect.transform.Rotate(new Vector3(0, 180, 0), Space.Self);
                pageDownEffect.transform.localScale = new Vector3(125.24f, 101.745f, 1);
            }
            else
            {
                pageDownEffect.Play();
            }

            // 等特效跑完
            while (pageDownEffect != null && pageDownEffect.isPlaying)
            {
                yield return null;
            }
        }


        if (isShowPage)
        {
            // Page content changes only after the animation ends; isDown is passed on so the
            // monster sprite cycles in the same direction.
            ShowPage(currPage, isDown, true);
        }
    }
}
