/*
 * Draws one level entry in the abyss adventure list and turns clicks on it into selection, fight
 * and bonus-claim actions. Init binds the entry to the InstanceMapRound with the given index from
 * AbyssAdventure.instance.data.rounds. It then sets the texts, status tag, icon and locked or
 * unlocked look, so it must run before Select or OnClick read data. Setting Select to true on an
 * enterable entry fills the shared info panel with a title, a close button, an enter button, a
 * bonus button when bonuses can be claimed, and the combined description. Awake and OnDestroy add
 * and remove a dbase trigger keyed by this GameObject's instance ID, so bonus changes refresh the
 * rounds and clear the hint effect.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Logic;
using LPC = Logic.LPC;

/// <summary>
/// 深渊大冒险关卡列表Item
/// </summary>
public class AbyssAdventureItem : MonoBehaviour
{
    public UISprite background;
    public UISprite selectedIcon;
    public UITexture icon;
    public UILabel level;
    public UILabel instanceName;
    public UISprite blackMask;
    public UISprite whiteMask;
    public UITexture tagTexture;
    public UISprite tagLight;

    /// <summary>
    /// Assigned only by Init; stays null until then, which is why OnClick returns early on null.
    /// </summary>
    public InstanceMapRound data;
    private GameObject bonusBtn;
    private GameObject enterBtn;
    /// <summary>
    /// EnterTower sets this to true and returns at once while it is true, so repeated clicks do not
    /// send a second enter command.
    /// </summary>
    public bool isDoing;

    void Awake()
    {
        Scheduler.Call(
            () =>
            {
                // The key is this GameObject's instance ID as a string, the same key OnDestroy
                // removes, so each entry owns one registration. When "ins_bonus" changes, the
                // rounds are refreshed and the icon hint is removed once nothing is left to claim.
                Logic.ME.user.dbase.RegisterTriggerField(this.gameObject.GetInstanceID().ToString(), new string[] { "ins_bonus" }, new Task(
                     (para, list) =>
                     {
                         AbyssAdventure.instance.data.UpdateRounds();
                         if (!data.CanRecvBouns())
                         {
                             EffectHintTool.Get(this.gameObject).DetachEffect();
                         }
                     }
                    ));

                // Texts start blank so no placeholder shows before Init fills them.
                level.text = string.Empty;
                instanceName.text = string.Empty;
                background.GetComponent<CButton>().ClickHandler += OnClick;
            }
            );
    }

    private void OnClick(GameObject sender)
    {
        if (data == null)
            return;
        if (data.EnterEnable)
        {
            AbyssAdventure.instance.Selected = data.index;
        }
        else
        {
            // A click on a locked entry selects the last enterable entry instead. For example, if
            // items 0 to 3 are enterable and 4 and 5 are locked, clicking item 5 selects item 3's
            // data.index.
            for (int i = AbyssAdventure.instance.items.Count - 1; i >= 0; i--)
            {
                AbyssAdventureItem adventureItem = AbyssAdventure.instance.items[i].GetComponent<AbyssAdventureItem>();
                if (adventureItem.data.EnterEnable)
                {
                    AbyssAdventure.instance.Selected = adventureItem.data.index;
                    break;
                }
            }
        }
    }

    void OnDestroy()
    {
        Scheduler.Call(
            () =>
            {
                // The trigger is removed only while the player is still in game.
                if (Logic.ME.isInGame)
                {
                    Logic.ME.user.dbase.RemoveTriggerField(this.gameObject.GetInstanceID().ToString());
                }
            });
    }

    public void Init(string instance, int index)
    {
        // Linear search by index; Init throws if no round matches, so callers must pass an index
        // that exists in rounds.
        foreach (InstanceMapRound mapRound in AbyssAdventure.instance.data.rounds)
        {
            if (mapRound.index == index)
            {
                data = mapRound;
                break;
            }
        }

        if (data == null)
        {
            throw new Exception("不应该走到这里");
        }

        if (data.CanRecvBouns())
        {
            // The hint effect sits under the icon's parent at the icon's local position, so it
            // overlays the icon.
            EffectHintTool.Get(this.gameObject).AttachEffect("EffectPrefabs/ef_ui_008_1", icon.transform.parent, icon.transform.localPosition);
        }
        else
        {
            EffectHintTool.Get(this.gameObject).DetachEffect();
        }

        level.text = "Lv." + data.Level;
        this.name = index.ToString();
        instanceName.text = data.Cn();


        // Starts from tagList[0]. The five checks below have no else, so when several match, the
        // last matching one sets the texture; if both the fourth and fifth conditions hold,
        // tagList[4] is shown.
        tagTexture.mainTexture = AbyssAdventure.instance.tagList[0];
        //全部完成该标签
        if (data.CheckStatus(L.AbyssAdventureItem_2, 1) && data.CheckStatus(L.AbyssAdventureItem_3, 1) && data.CheckStatus(L.AbyssAdventureItem_4, 1))
        {
            tagTexture.mainTexture = AbyssAdventure.instance.tagList[0];
        }
        //还没开始挑战该标签
        if (data.CheckStatus(L.AbyssAdventureItem_5, 1)
            && !data.CheckStatus(L.AbyssAdventureItem_6, 1)
            && !data.CheckStatus(L.AbyssAdventureItem_7, 1))
        {
            tagTexture.mainTexture = AbyssAdventure.instance.tagList[1];
        }
        //获得宝箱待领取该标签
        if (data.CheckStatus(L.AbyssAdventureItem_8, 1)
            && data.CheckStatus(L.AbyssAdventureItem_9, 1)
            && !data.CheckStatus(L.AbyssAdventureItem_10, 1))
        {
            tagTexture.mainTexture = AbyssAdventure.instance.tagList[2];
        }
        //顺利通过该标签
        if (data.CheckStatus(L.AbyssAdventureItem_11, 1)
            && data.CheckStatus(L.AbyssAdventureItem_12, 1)
            && data.CheckStatus(L.AbyssAdventureItem_13, 1))
        {
            tagTexture.mainTexture = AbyssAdventure.instance.tagList[3];
        }
        //挑战中该标签
        if (data.CheckStatus(L.AbyssAdventureItem_14, 1)
            && !data.CheckStatus(L.AbyssAdventureItem_15, 1)
            && data.CheckStatus(L.AbyssAdventureItem_16, 1))
        {
            tagTexture.mainTexture = AbyssAdventure.instance.tagList[4];
        }
        ResourceCtr.DownLoad("Textures/monsterIcon/monstericon_" + TextureLoader.GetGappIcon(data.Icon), (ob) =>
            {
                // The texture loads asynchronously, and the entry may be destroyed before it
                // arrives; a destroyed Unity object compares equal to null, so the check skips
                // assignment then.
                if (this.icon != null)
                    this.icon.mainTexture = ob as Texture;
            }, ResourceCtr.PRIORITY.NORMAL);

        selectedIcon.gameObject.SetActive(false);

        Vector3 oldPos = blackMask.transform.localPosition;
        // Enterable entries get the gold NGUI colour tag on the name and show their tag, level and
        // light. Locked entries get grey, move the black mask to z -50, and hide the white mask,
        // tag, level and light.
        if (data.EnterEnable)
        {
            blackMask.transform.localPosition = new Vector3(oldPos.x, oldPos.y, 1);
            instanceName.text = "[ffc75a]" + instanceName.text;
            blackMask.gameObject.SetActive(true);
            tagTexture.gameObject.SetActive(true);
            level.gameObject.SetActive(true);
            tagLight.gameObject.SetActive(true);
        }
        else
        {
            blackMask.transform.localPosition = new Vector3(oldPos.x, oldPos.y, - 50);
            instanceName.text = "[8e8e8e]" + instanceName.text;
            blackMask.gameObject.SetActive(true);
            whiteMask.gameObject.SetActive(false);
            tagTexture.gameObject.SetActive(false);
            level.gameObject.SetActive(false);
            tagLight.gameObject.SetActive(false);
        }

        // Resets selection visuals; on a locked entry the setter only stores the flag.
        Select = false;
    }

    public bool _select;
    public bool Select
    {
        get { return _select; }
        set
        {
            _select = value;
            // Locked entries keep only the flag and never build buttons or change masks.
            if (!data.EnterEnable)
                return;
            if (!value)
            {
                selectedIcon.gameObject.SetActive(false);
                whiteMask.gameObject.SetActive(false);
                blackMask.gameObject.SetActive(true);
            }
            else
            {
                selectedIcon.gameObject.SetActive(true);
                blackMask.gameObject.SetActive(false);
                whiteMask.gameObject.SetActive(true);

                AbyssAdventure.instance.title.ChangeClue(data.Title);
                AbyssAdventure.instance.AddCloseButton();

                //添加战斗按钮
                enterBtn = AbyssAdventure.instance.info.AddButton(AbyssAdventure.instance.btEnter, (index) =>
                {
                    OnFight();

                    BtnEffectHint eftHint = BtnEffectHint.Get(enterBtn.transform.FindChild("icon").gameObject);
                    if (eftHint.isPlaying)
                    {
                        eftHint.Stop();
                    }
                });

                //按钮特效
                BtnEffectHint oldHint = BtnEffectHint.Get(enterBtn.transform.FindChild("icon").gameObject);
                // An effect left playing from an earlier selection is stopped first. It is
                // replayed only when this round's step equals AbyssM.MaxStep.
                if (oldHint.isPlaying)
                {
                    oldHint.Stop();
                }

                Transform trans = enterBtn.transform.FindChild("icon");

                if (data.step == Logic.AbyssM.MaxStep)
                {
                    BtnEffectHint highEftHint = BtnEffectHint.Get(trans.gameObject);
                    if(highEftHint.isPlaying == false)
                    {
                        highEftHint.Play();
                    }
                }
                //添加奖励按钮
                if (data.CanRecvBouns())
                {
                    int bonusCount = data.CanRecvBonusNum();
                    // The button variant is clamped to the last entry, e.g. 5 claimable bonuses
                    // with 3 buttons uses btBonusList[2]. Indexing bonusCount - 1 requires bonusCount to be at
                    // least 1.
                    if (bonusCount > AbyssAdventure.instance.btBonusList.Count)
                    {
                        bonusCount = AbyssAdventure.instance.btBonusList.Count;
                    }
                    // The bonus button's click claims the bonus, stops its own icon effect and
                    // removes the entry's hint effect.
                    bonusBtn = AbyssAdventure.instance.info.AddButton(AbyssAdventure.instance.btBonusList[bonusCount - 1], (index) =>
                    {
                        OnBonus();

                        BtnEffectHint eftHint2 = BtnEffectHint.Get(bonusBtn.transform.FindChild("icon").gameObject);
                        if (eftHint2.isPlaying)
                        {
                            eftHint2.Stop();
                        }
                        EffectHintTool.Get(this.gameObject).DetachEffect();
                    });

                    //特效处理
                    BtnEffectHint eftHint1 = BtnEffectHint.Get(bonusBtn.transform.FindChild("icon").gameObject);
                    if (eftHint1.isPlaying == false)
                    {
                        eftHint1.Play();
                    }
                    //未领取的话给等级小标签加上特效
                    EffectHintTool.Get(this.gameObject).AttachEffect("EffectPrefabs/ef_ui_008_1", icon.transform.parent, icon.transform.localPosition);
                }
                else
                {
                    EffectHintTool.Get(this.gameObject).DetachEffect();
                }

                // The description is filled before GetCurRound is told which round is current.
                SetInfo();

                AbyssAdventure.instance.data.GetCurRound(data.index);
            }
        }
    }

    private void OnFight()
    {
        // The names are compared case-insensitively. If the player's current room is already this
        // round's instance, the full-screen UI just closes and nothing is sent.
        if (Logic.InstanceM.GetNameEn(Logic.AroundM.dbase.Query("current_room/rno", 0)).ToLower() == data.En.ToLower())
        {
            FullScreenUICtr.Close();
            return;
        }
        // Queried before the EnterEnable check, so it runs even for locked rounds.
        LPC.LPCValue arr = Logic.StatusM.QueryCondition(Logic.ME.user, "INSTANCE_TELEPORT");

        if (!data.EnterEnable)
            return;

        // "world_map" is deleted before either the teleport or the tower path.
        Logic.ME.dbase.Delete("world_map");
        //深渊塔不是
        if (data.step == -1)
        {
            string cn = data.Cn();
            if (ME.user.status.CheckStatus("INSTANCE_TELEPORT") && arr != null && arr.AsMapping["name"].AsString == cn)
            {
                //如果直接传送到乌鸦荒野，不发送last_instance指令，否者输出信息里会有乌鸦荒野这个地点
                if (data.index == 6)
                {
                    WorldMapControl.lastInstance = "";
                }
                Logic.Operation.CmdInstanceTeleport.Go();
                AbyssAdventure.Hide();
                return;
            }
        }
        else
        {
            EnterTower();
        }
    }

    private void EnterTower()
    {
        if (isDoing)
        {
            return;
        }
        isDoing = true;
        WorldMapControl.LeaveThenEnter(() =>
        {
            // The enter command with "abyss" and the step is sent from the LeaveThenEnter
            // callback, after leaving the current place.
            Logic.Operation.CmdEnterTaskInstance.Go("abyss", data.step);
        });
    }

    private void OnBonus()
    {
        // The claim is made by round index on the shared adventure data; the trigger registered in
        // Awake reacts when "ins_bonus" changes.
        AbyssAdventure.instance.data.RecvCurBonus(data.index);
    }

    private void SetInfo()
    {
        //合并奖励跟战斗描述
        var list = new List<string>();
        // The step description comes first and the round's bonus descriptions follow it. maxWidth
        // is set before UpdateText so the text is laid out at 760.
        list.Add(Logic.AbyssM.FindDesc(data.step));
        list.AddRange(data.GetRoundBonusDesc());
        AbyssAdventure.instance.info.scrollText.maxWidth = 760f;
        AbyssAdventure.instance.info.UpdateText(list);
    }
}
