/*
 * Drives the chop arena panel. A trigger on the user's "chop" field, keyed by this object's
 * instance id, resets the fight cooldown and redraws the panel. ShowArenaChopPanel starts a
 * coroutine that may launch a chop fight, rebuilds the shared info panel's buttons, fills the
 * target icons and writes the best-result rewards. The reward box sprite shows whether a reward is
 * claimable, and clicking the box claims it. ArenaChopChallenge throttles requests and refuses
 * while a reward is waiting.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Logic;
using Logic.LPC;
using static Logic.Operation;
using System;

public class ArenaChopPanel : MonoBehaviour
{
    public Texture returnBtn;
    public Texture refreshBtn;
    public Texture fightBtn;
    public List<ChallengePlayerIcon> players;
    public UISprite box;
    public GameObject mask;

    /// <summary>
    /// Caps how many icons are filled. The loop is also bounded by the target count, so players
    /// needs at least the smaller of the two.
    /// </summary>
    private static int CHOP_PLAYER_NUM = 10;
    public UILabel maxRecord;
    public UILabel time;

    /// <summary>
    /// Tick of the last chop request. UpdateData resets it to 0 after a chop data change.
    /// </summary>
    private int ti = 0;

    void Awake()
    {
        Scheduler.Call(() =>
        {
            // The instance id key keeps this trigger separate from other registrations, and
            // OnDestroy removes it by the same key.
            ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[] { "chop" }, new Task(UpdateData));
        });
    }

    void OnDestroy()
    {
        Scheduler.Call(() =>
        {
            if (ME.isInGame)
            {
                ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
            }
        });
    }
	void Start () 
    {
        Scheduler.Call(() =>
        {
            box.gameObject.GetComponent<CButton>().ClickHandler += GetReward;
        });
	}

    void GetReward(GameObject sender)
    {
        // Claims only when the reward is unclaimed and best_backup is above 0, the same condition
        // under which the box shines.
        if (!ArenaM.IsGetArenaChopReward() && ME.user.Query<int>("chop/best_backup") > 0)
        {
            CmdFetchChopBonus.Go();
        }
    }

    void UpdateData(object para, object[] list)
    {
        ti = 0;
        ShowArenaChopPanel();
    }

    void SetRewardBoxEnable()
    {
        // "OpenBox0" without shine means there is nothing to claim; "Box0" with shine means a
        // reward is waiting. ArenaChopChallenge reads spriteName to block new fights.
        if (ArenaM.IsGetArenaChopReward() || ME.user.Query<int>("chop/best_backup") == 0)
        {
            box.spriteName = "OpenBox0";
            box.MakePixelPerfect();
            ShineCtr.StopShine(box.gameObject);
        }
        else
        {
            box.spriteName = "Box0";
            box.MakePixelPerfect();
            ShineCtr.StartShine(box.gameObject);
        }
    }
    public void ShowArenaChopPanel()
    {
        // The coroutine starts first but only acts after the scene is ready and a one-second wait,
        // by which time the buttons and box state below are set.
        CheckChop();
        ShowArenaChopBtns();
        InitPlayers();
        ShowArenaChopInfo();

        maxRecord.text = string.Format(L.ArenaChopPanel_1,ME.user.Query<int>("chop/best_result"));
    }

    void Update()
    {
        Scheduler.Call(() =>
        {
            // Recomputed every frame; the GetTimeSpanToHour(5) countdown has its colons replaced
            // by a localized separator.
            time.text = L.ArenaChopPanel_2+"  " + GameUtil.GetTimeSpanToHour(5).ToString().Replace(":", L.ArenaChopPanel_3);
        });
    }
    void CheckChop()
    {
        // Unity's null comparison is true once the component is destroyed, so no coroutine starts
        // then.
        if (this != null)
        {
            Coroutine.DispatchService(_Chop(), gameObject, null, string.Empty);
        }
    }

    IEnumerator _Chop()
    {
        // Waits until loading ends and the Arena scene is current, then waits 1000 ms before
        // checking status.
        while (SceneM.IsLoading)
        {
            yield return null;
        }
        while (SceneM.currScene != "Arena")
        {
            yield return null;
        }
        yield return new WaitForMSeconds(1000);

        // With CHOP status the mask is shown and a chop request is made, still subject to the
        // checks in ArenaChopChallenge.
        if (ME.user.status.CheckStatus("CHOP"))
        {
            mask.SetActive(true);
            ArenaChopChallenge();
        }
    }
    void InitPlayers()
    {
        LPCValue data = ArenaM.GetChop();
        if(data == null || data.AsMapping == null)
        {
            return;
        }
        // round_result is the number of leading targets marked killed. For example, 3 marks icons
        // 0 to 2 killed and the rest alive.
        int result = data.AsMapping["round_result"].AsInt;
        LPCArray targets = data.AsMapping["targets"].AsArray;
        for (int i = 0; i < CHOP_PLAYER_NUM && i < targets.Count; i++)
        {
            players[i].Rid = targets[i].AsString;
            if (i < result)
            {
                players[i].IsKilled = true;
            }
            else
            {
                players[i].IsKilled = false;
            }
        }
    }

    void ShowArenaChopBtns()
    {
        Arena.singleton.infoPanel.ClearButton();
        Arena.singleton.infoPanel.AddButton(returnBtn, delegate(int index)
        {
            CmdLeaveArena.Go();
        });

        // The price shown in the refresh confirmation dialog.
        int costRefresh = COST.CONTINUOUS_CUT_REFRESH;

        Arena.singleton.infoPanel.AddButton(refreshBtn, delegate(int index)
        {
            MenuFactory.ShowBoolDialog(string.Empty, string.Format(L.ArenaChopPanel_4, costRefresh.ToString()), delegate(GameObject dialog)
            {
                // Too few gems opens the recharge dialog instead of sending the refresh.
                if (ME.user.QueryAttrib("gem") < 20)
                {
                    MenuFactory.ShowRechargeDialog();
                    return;
                }
                CmdArenaRefreshChopTarget.Go();
            });
        });

        Arena.singleton.infoPanel.AddButton(fightBtn, delegate(int index)
        {
            ArenaChopChallenge();
        });
        SetRewardBoxEnable();
    }

    void ShowArenaChopInfo()
    {
        List<string> info = new List<string>();
        info.Add(L.ArenaChopPanel_5);
        int result = ME.user.Query<int>("chop/best_result");
        int rep = ScriptM.Formula<int>("CALC_CHOP_DAILY_REP_BOUNS", result);
        int chip = ScriptM.Formula<int>("CALC_CHOP_DAILY_CHIP_BOUNS", result);
        // Lists best_result and best_backup, each with rep and chip bonuses from script formulas.
        // A section is left out when its value is 0.
        if (result > 0)
        {
            info.Add("[d9d9d9]"+L.ArenaChopPanel_6);
            info.Add(string.Format(L.ArenaChopPanel_7,result,"[ffc75a]"));
            info.Add(string.Format(L.ArenaChopPanel_8, rep, chip, "[ffc75a]"));
        }

        result = ME.user.Query<int>("chop/best_backup");
        rep = ScriptM.Formula<int>("CALC_CHOP_DAILY_REP_BOUNS", result);
        chip = ScriptM.Formula<int>("CALC_CHOP_DAILY_CHIP_BOUNS", result);
        if (result > 0)
        {
            info.Add("[d9d9d9]" + L.ArenaChopPanel_9);
            info.Add(string.Format(L.ArenaChopPanel_10, result,"[ffc75a]"));
            info.Add(string.Format(L.ArenaChopPanel_11, rep, chip, "[ffc75a]"));
        }

        Arena.singleton.infoPanel.UpdateText(info);
    }

    void ArenaChopChallenge()
    {
        // Requests less than 5000 ticks apart are ignored. For example, ti = 12000 and Tick =
        // 15000 gives 3000, so the call returns.
        if (GameUtil.Tick - ti < 5000)
        {
            return;
        }
        ti = GameUtil.Tick;
        // An unclaimed reward box blocks a new chop and shows a message.
        if (box.spriteName == "Box0")
        {
            MessageM.ShowMessage(L.ArenaChopPanel_12);
            return;
        }
        CmdArenaChop.Go();
    }
}
