/*
 * Runs an alliance panel where the player donates once at one of three tiers and then spends
 * "gang_gamble" spins on a ring of eight prize slots. Awake defers Init and then CreateUI through
 * Scheduler.Call. Init wires the buttons, a done-hook for MSG_GANG_GAMBLE_RESULT and trigger
 * fields on "donate" and "gang_gamble", and OnDestroy removes all three. A start press sets
 * isRuning and sends CmdGangGamble. The server reply reaches OnResultComing, which starts the Loop
 * coroutine; that coroutine walks a highlight around itemList and ends in
 * OnLoopFinishEventHandler, which shows the reward and clears isRuning.
 */
using System;
using System.IO;
using System.Xml.XPath;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using Logic;
using static Logic.Operation;
using Logic.LPC;

public class AlliesGambleUI : MonoBehaviour
{
    public UILabel leftTime;
    public UILabel title1;
    public UILabel title2;
    public UILabel title3;
    public GameObject gambleItem;
    public GameObject gambleParent;

    public CButton startBtn;
    public CButton normalBtn;
    public CButton advBtn;
    public CButton hugeBtn;
    public Texture returnIcon;

    public Texture repIcon;
    public Texture gemIcon;
    public Texture greeIcon;

    private ScrollInfoPanel descPanel;

    /// <summary>
    /// Angle between neighbouring slots in radians, set in CreateUI to 2π/count; with count 8 it is
    /// π/4.
    /// </summary>
    private float step;
    /// <summary>
    /// Cached "donate != 0"; OnDonateEventHandler re-reads it before every request instead of
    /// trusting this value.
    /// </summary>
    private bool hasDonate;

    private bool isRuning;

    public const int GANG_DONATE_NORMAL = 1;
    public const int GANG_DONATE_HIGH = 2;
    public const int GANG_DONATE_HUGE = 3;

    public const int DIALY_GANG_DONATE_TIMES = 2000000000; // disable restriction

    /// <summary>
    /// Array indexed by tier minus one; each entry is a mapping with "cost_type" and "cost_value",
    /// read by CanDonate.
    /// </summary>
    private LPCValue descValue;
    /// <summary>
    /// Array whose element i supplies slot i in CreateUI, so it needs at least count entries.
    /// </summary>
    private LPCValue gambleListValue;

    public List<AlliesGambleItem> itemList = new List<AlliesGambleItem>();

    public UILabel baseDonateLabel;
    public UILabel normalDonateLabel;
    public UILabel advanceDonateLabel;

    /// <summary>
    /// Number of prize slots; it drives the angle step, the ring positions, the spin length and the
    /// index wrap in LoopCirle.
    /// </summary>
    private int count = 8;
    private int curSelectedIndex = -1;
    /// <summary>
    /// Radius of the slot ring in local units, used by GetItemPos.
    /// </summary>
    private float R = 140f;

    /// <summary>
    /// Must run before CreateUI, because it loads gambleListValue, which CreateUI indexes per slot.
    /// </summary>
    void Init()
    {
        var back = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Background");
        GameObjectLoader.InstantiateLayer(back, transform);

        startBtn.ClickHandler += OnStartGambleEventHandler;
        normalBtn.ClickHandler += OnDonateEventHandler;
        advBtn.ClickHandler += OnDonateEventHandler;
        hugeBtn.ClickHandler += OnDonateEventHandler;

        MsgM.RegisterDoneHook("MSG_GANG_GAMBLE_RESULT", "AlliesGambleUI.cs", OnResultComing);

        // Trigger names carry the instance ID so each panel gets its own entries; OnDestroy must
        // build exactly the same strings to remove them.
        ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() + "donate", new []{ "donate" }, new Task((object para, object[] lst) => OnDonateOverEventHandler(para, lst)));
        ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() + "gang_gamble", new[] { "gang_gamble" }, new Task((object para, object[] lst) => OnGambleOverEventHandler(para, lst)));

        // A nonzero "donate" means the donation is already made, so the three tier buttons and
        // their titles start grayed.
        hasDonate = ME.user.dbase.Query<int>("donate") == 0 ? false : true;

        if(hasDonate)
        {
            MakeItGray(normalBtn.transform);
            MakeItGray(advBtn.transform);
            MakeItGray(hugeBtn.transform);
            SetTitleGray();
        }
        leftTime.text = string.Format(L.AlliesGambleUI_1, ME.user.dbase.Query<int>("gang_gamble"));

        // The start button is only left normal while spins remain.
        if( ME.user.dbase.Query<int>("gang_gamble") != 0 )
            MakeItNormal(startBtn.transform);
        else
            MakeItGray(startBtn.transform);

        descValue = ScriptM.Formula<LPCValue>("CALC_DONATE_CONDITION");
        gambleListValue = ScriptM.Formula<LPCValue>("CALC_DONATE_INFO", 0);
        SetDonateConditon();

        // An exception while reading the COST values is logged instead of escaping Init.
        try
        {
            baseDonateLabel.text = COST.BASE_DONATE.ToString();
            normalDonateLabel.text = COST.NORMAL_DONATE.ToString();
            advanceDonateLabel.text = COST.ADVANCE_DONATE.ToString();
        }
        catch(Exception e)
        {
            Debug.LogError(e);
        }
    }

    void Awake()
    {
        Scheduler.Call(() => {
            Init();
            CreateUI();
        });
    }

    /// <summary>
    /// Removes the hook and both trigger fields by the keys used in Init; does nothing once
    /// ME.isInGame is false.
    /// </summary>
    void OnDestroy()
    {
        Scheduler.Call(() => {
            if (!ME.isInGame) return;
            ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "donate");
            ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "gang_gamble");
            MsgM.RemoveDoneHook("MSG_GANG_GAMBLE_RESULT", "AlliesGambleUI.cs");
        });
    }

    //创建UI小块
    void CreateUI()
    {
        // Example: count 8 gives step = 2π/8 ≈ 0.785 rad.
        step = 2 * Mathf.PI / (float)count;

        GameObject _go = null;
        for (int i = 0; i < count; i++ )
        {
            _go = GameObjectLoader.InstantiateLayer(gambleItem, gambleParent.transform);
            _go.SetActive(true);
            _go.transform.localPosition = GetItemPos(i);
            _go.name = i.ToString();

            AlliesGambleItem script = _go.GetComponent<AlliesGambleItem>();
            script.index = i;
            itemList.Add(script);

            script.SetIcon(gambleListValue.AsArray[i], i);

            script.OnClickEventHandler += OnClickGambleItemEventHandler;
        }

        // The info panel gets a return button and three attribute displays: "rep", "gem" and
        // "gang_gem".
        GameObject _panel_go = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
        GameObject panel = GameObjectLoader.InstantiateLayer(_panel_go, this.transform);
        this.descPanel = panel.GetComponent<ScrollInfoPanel>();
        this.descPanel.AddButton(returnIcon, OnReturnEventHandler);

        this.descPanel.AddAttribInfo("rep", repIcon);
        this.descPanel.AddAttribInfo("gem", gemIcon);
        this.descPanel.AddAttribInfo("gang_gem", greeIcon);
    }

    //坐标计算
    Vector3 GetItemPos(int index)
    {
        if (index < 0)
            return new Vector3(0, 0, 0);

        float _x = R * Mathf.Sin(step * (index - 2));
        float _y = R * Mathf.Cos(step * (index - 2));
        return new Vector3(_x, _y, 0);
    }

    /// <summary>
    /// Identifies the tier by comparing the sender's name with each button's name. When CanDonate
    /// fails it has already shown its own alert, so nothing is sent.
    /// </summary>
    private void OnDonateEventHandler(GameObject sender)
    {
        hasDonate = ME.user.dbase.Query<int>("donate") == 0 ? false : true;
        if (hasDonate)
        {
            App.alart.Show(L.AlliesGambleUI_2);
            return;
        }

        if (sender.name == this.normalBtn.name && CanDonate(GANG_DONATE_NORMAL))
        {
            Logic.Operation.CmdCorpsDonate.Go(GANG_DONATE_NORMAL);
        }
        else if (sender.name == this.advBtn.name && CanDonate(GANG_DONATE_HIGH))
        {
            Logic.Operation.CmdCorpsDonate.Go(GANG_DONATE_HIGH);
        }
        else if (sender.name == this.hugeBtn.name && CanDonate(GANG_DONATE_HUGE))
        {
            Logic.Operation.CmdCorpsDonate.Go(GANG_DONATE_HUGE);
        }
    }

    /// <summary>
    /// Maps tiers 1..3 to descValue entries 0..2. Gem costs are paid from gem plus gang_gem: with
    /// cost_value 100, 60 gems and 50 gang_gem give 110, so the donation is allowed. Any cost_type
    /// other than "money" or "gem" passes.
    /// </summary>
    private bool CanDonate(int level)
    {
        level -= 1;

        var gem = Logic.ME.user.QueryGem() + Logic.ME.user.QueryAttrib("gang_gem");
        var money = Logic.ME.user.QueryAttrib("money");

        bool canDonate = true;
        string costType = descValue.AsArray[level].AsMapping["cost_type"].AsString;

        //1.是否金钱足够
        if (costType == "money")
        {
            int costValue = descValue.AsArray[level].AsMapping["cost_value"].AsInt;
            if(costValue > money)
            {
                App.alart.Show(L.AlliesGambleUI_3);
                canDonate = false;
            }
        }

        if (costType == "gem")
        {
            int costValue = descValue.AsArray[level].AsMapping["cost_value"].AsInt;
            if (costValue > gem)
            {
                App.alart.Show(L.AlliesGambleUI_4);
                canDonate = false;
            }
        }
        return canDonate;
    }

    /// <summary>
    /// Fires when "donate" changes. It grays every tier button and the titles and can enable the
    /// start button, but never grays it.
    /// </summary>
    private void OnDonateOverEventHandler(object para, object[] list)
    {
        if (ME.user.dbase.Query<int>("gang_gamble") != 0)
            MakeItNormal(startBtn.transform);
        leftTime.text = string.Format(L.AlliesGambleUI_5, ME.user.dbase.Query<int>("gang_gamble"));
        MakeItGray(normalBtn.transform);
        MakeItGray(advBtn.transform);
        MakeItGray(hugeBtn.transform);
        SetTitleGray();
    }

    /// <summary>
    /// Fires when "gang_gamble" changes and sets the start button's state and the spin text from
    /// the new count.
    /// </summary>
    private void OnGambleOverEventHandler(object para, object[] list)
    {
        if (ME.user.dbase.Query<int>("gang_gamble") != 0)
            MakeItNormal(startBtn.transform);
        else
            MakeItGray(startBtn.transform);
        leftTime.text = string.Format(L.AlliesGambleUI_6, ME.user.dbase.Query<int>("gang_gamble"));
    }

    /// <summary>
    /// Requests the group info before this panel destroys itself.
    /// </summary>
    private void OnReturnEventHandler(int index)
    {
        CmdGroupInfo.Go();

        UnityEngine.Object.Destroy(this.gameObject);
    }

    private void OnStartGambleEventHandler(GameObject sender)
    {
        // Stops a second request while a spin is pending or animating; isRuning is set when the
        // request is sent and cleared in OnLoopFinishEventHandler.
        if (isRuning) return;

        if (ME.user.dbase.Query<int>("gang_gamble") <= 0)
        {
            App.alart.Show(L.AlliesGambleUI_7);
            return;
        }
        if (ME.user.dbase.Query<int>("daily_gang_gamble") >= DIALY_GANG_DONATE_TIMES)
        {
            App.alart.Show(L.AlliesGambleUI_8);
            return;
        }

        // Clears the description so the text of an earlier prize is not shown during the spin.
        descPanel.UpdateText(string.Empty);
        isRuning = true;
        Logic.Operation.CmdGangGamble.Go();
    }

    private void OnResultComing(string cmd, LPCValue para)
    {
        // The server picks the winning slot; the animation only shows that choice.
        curSelectedIndex = para.AsMapping["index"].AsInt;
        // An index of -1 means there is no prize, so no animation runs and the start button is
        // unlocked again.
        if (curSelectedIndex == -1)
        {
            isRuning = false;
            return;
        }

        Loop(curSelectedIndex);
    }

    /// <summary>
    /// Builds a two-entry award list for RewardDialog. The first entry is the prize, taken from the
    /// winning slot's "type" and "amount"; the second is a "title" entry with fixed text.
    /// </summary>
    private void OnLoopFinishEventHandler(AlliesGambleItem sender)
    {
        // unlock start button
        isRuning = false;

        SoundPlay.Play("ef_btn_026", false);

        leftTime.text = string.Format(L.AlliesGambleUI_9, ME.user.dbase.Query<int>("gang_gamble"));

        LPCValue awardList = LPCValueFactory.CreateArray();

        LPCValue result = LPCValueFactory.CreateMapping();
        LPCValue titleInfo = LPCValueFactory.Create("title");
        LPCValue awardInfo = LPCValueFactory.CreateMapping();

        result.AsMapping.Add("bonus_type", sender.v.AsMapping["type"]);
        result.AsMapping.Add("amount", sender.v.AsMapping["amount"]);

        awardInfo.AsMapping.Add("bonus_type", titleInfo);
        awardInfo.AsMapping.Add("content", LPCValueFactory.Create(L.AlliesGambleUI_10));

        awardList.AsArray.Add(result);
        awardList.AsArray.Add(awardInfo);
        RewardDialog.ShowReward(awardList);

        descPanel.UpdateText(sender.GetDesc());

        // Grays the start button once the last spin is used.
        if( ME.user.dbase.Query<int>("gang_gamble") == 0 )
            MakeItGray(startBtn.transform);
    }

    private void OnClickGambleItemEventHandler(AlliesGambleItem sender)
    {
        descPanel.UpdateText(sender.GetDesc());
    }

    /// <summary>
    /// Scales RGB by 0.6 and alpha by 0.8 on the widget and all its descendants. Repeated calls
    /// darken further, because each call multiplies the current color.
    /// </summary>
    void MakeItGray(UnityEngine.Transform target)
    {
        if (target == null) return;

        var w = target.GetComponent<UIWidget>();
        if (w != null)
            w.color = new Color(w.color.r * 0.6f, w.color.g * 0.6f, w.color.b * 0.6f, w.color.a * 0.8f);

        // i holds childCount, fixed once before the loop.
        for (int i = target.transform.childCount, j = 0; j < i; ++j)
        {
            UnityEngine.Transform child = target.transform.GetChild(j);
            MakeItGray(child);
        }
    }

    /// <summary>
    /// Multiplying by 1.67 roughly undoes one MakeItGray (0.6 × 1.67 ≈ 1.0); alpha is set to 1
    /// rather than restored.
    /// </summary>
    void MakeItNormal(UnityEngine.Transform target)
    {
        if (target == null) return;

        var w = target.GetComponent<UIWidget>();
        if (w != null)
            w.color = new Color(w.color.r * 1.67f, w.color.g * 1.67f, w.color.b * 1.67f, 1f);

        for (int i = target.transform.childCount, j = 0; j < i; ++j)
        {
            UnityEngine.Transform child = target.transform.GetChild(j);
            MakeItNormal(child);
        }
    }

    /// <summary>
    /// Adds the NGUI color tag [8e8e8e] at the front of each title and before every "+" so any text
    /// after a "+" is gray too; "Gold +5" becomes "[8e8e8e]Gold [8e8e8e]+5". Every call adds more
    /// tags.
    /// </summary>
    void SetTitleGray()
    {
        if (title1 != null)
        {
            if (title1.text.IndexOf("+") > -1)
            {
                title1.text = title1.text.Replace("+", string.Format("{0}+", "[8e8e8e]"));
            }
            title1.text = "[8e8e8e]" + title1.text;
        }
        if (title2 != null)
        {
            if (title2.text.IndexOf("+") > -1)
            {
                title2.text = title2.text.Replace("+", string.Format("{0}+", "[8e8e8e]"));
            }
            title2.text = "[8e8e8e]" + title2.text;
        }
        if (title3 != null)
        {
            if (title3.text.IndexOf("+") > -1)
            {
                title3.text = title3.text.Replace("+", string.Format("{0}+", "[8e8e8e]"));
            }
            title3.text = "[8e8e8e]" + title3.text;
        }
    }

    /// <summary>
    /// Random.Range with int arguments excludes the upper bound, so addition is 2 or 3 full laps.
    /// Example: result 5 and addition 2 give 21, so steps 0..21 run and the last one lands on 21 %
    /// 8 = 5. delta is 0.3/8 = 0.0375 s, so each step waits 37.5 ms.
    /// </summary>
    void Loop(int result)
    {
        var addition = UnityEngine.Random.Range(2, 4);//转了多少圈
        result += count * addition;
        float delta = 0.3f / count;

        // Hides every mask first so only the moving highlight is shown.
        foreach (var s in itemList)
        {
            s.mask.gameObject.SetActive(false);
        }

        Coroutine.DispatchService(LoopCirle(result, delta), gambleItem, null, string.Empty);
    }

    /// <summary>
    /// Each step hides the previous slot's mask, lights the current one and plays a tick sound. It
    /// ends by passing the last lit slot to OnLoopFinishEventHandler.
    /// </summary>
    IEnumerator LoopCirle(int result, float delta)
    {
        int cur = 0, index = 0;
        isRuning = true;

        while (index <= result)
        {
            // cur wraps into 0..count-1. The slot lit in the previous step is cur-1, or the last
            // slot when cur is 0.
            cur = index % count;
            if (cur == 0 && itemList[count - 1].mask != null)
            {
                itemList[count - 1].mask.gameObject.SetActive(false);
            }
            else if( itemList[cur-1].mask != null)
            {
                itemList[cur - 1].mask.gameObject.SetActive(false);
            }

            if (itemList[cur].mask != null)
            {
                itemList[cur].mask.gameObject.SetActive(true);
                SoundPlay.PlayAgain("ef_btn_030");
            }
            yield return new WaitForMSeconds(delta * 1000);

            index++;
        }

        // After the loop, cur equals the server index, because the extra laps are whole multiples
        // of count.
        if (itemList[cur] != null)
        {
            OnLoopFinishEventHandler(itemList[cur]);
        }
    }

    private void SetDonateConditon()
    {
    }
}
