/*
 * Builds the duel fight screen. Awake loads a background and a scrolling info panel under the
 * "Panel" child, adds action buttons and gem and money readouts to that panel, and registers
 * message hooks and a chat event keyed by this object's instance ID; OnDestroy removes them with
 * the same key. Button index 1, the second button added (fight), is enabled according to DuelM's
 * target list. A repeating invoke writes its cooldown until the fight time has passed. Chat
 * messages of a fixed set of types are shown in the panel and reloaded on each new chat event.
 */
using UnityEngine;
using Logic;
using System.Collections.Generic;

public class DuelFightUI : MonoBehaviour
{
    public GameObject rankBtn;
    public GameObject top;

    public UILabel title;
    public Texture returnTex;
    public Texture fightTex;
    public Texture chatTex;
    public Texture gemTex;
    public Texture moneyTex;
    [HideInInspector]
    public ScrollInfoPanel infoPanel;

    /// <summary>
    /// Set to whichever instance ran Awake most recently.
    /// </summary>
    public static DuelFightUI singleton = null;

    void Awake()
    {
        DuelFightUI.singleton = this;

        title.text = "[ffc75a]" + L.DuelFightUI_1;

        GameObject bg = (GameObject)ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Background");

        // The background is created first, so the info panel is instantiated after it under the
        // same parent.
        GameObjectLoader.InstantiateLayer(bg, transform.FindChild("Panel"));
        GameObject infoPanelObj = (GameObject)ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
        GameObject ri = GameObjectLoader.InstantiateLayer(infoPanelObj, transform.FindChild("Panel"));
        this.infoPanel = ri.GetComponent<ScrollInfoPanel>();
        // infoPanel must be assigned before InitButtons and OnNewChat run below, because both use
        // it.
        infoPanel.scrollText.maxWidth = 600;

        InitButtons();

        // The instance ID string is the hook key, so OnDestroy removes only this object's hooks.
        MsgM.RegisterDoneHook(
            "msg_duel_top",
            this.gameObject.GetInstanceID().ToString(),
            delegate(string cmd, Logic.LPC.LPCValue para) {
                // The top list reply makes the top object visible; it is an inspector reference
                // and may be unset.
                if (this.top != null) {
                    this.top.SetActive(true);
                }
            }
        );

        MsgM.RegisterDoneHook(
            "msg_duel_info",
            this.gameObject.GetInstanceID().ToString(),
            delegate(string cmd, Logic.LPC.LPCValue para) {
                UpdateButtons();
            }
        );

        // Must run before the direct OnNewChat call below, which passes chatTypes to the chat
        // filter.
        InitChatType();

        ChatRoomM.eventNewChat += OnNewChat;
        // The direct call fills the panel with existing chat before any event arrives; the
        // argument is not used.
        OnNewChat(null);

        rankBtn.GetComponent<CButton>().ClickHandler += RankBtnClicked;
    }

    void OnDestroy()
    {
        MsgM.RemoveDoneHook("msg_duel_top", this.gameObject.GetInstanceID().ToString());
        MsgM.RemoveDoneHook("msg_duel_info", this.gameObject.GetInstanceID().ToString());
        ChatRoomM.eventNewChat -= OnNewChat;

        ME.dbase.Set("world_map", 5);
    }

    /// <summary>
    /// Chat types shown in the panel. The list is built once, so later InitChatType calls keep the
    /// same list.
    /// </summary>
    List<int> chatTypes;
    void InitChatType()
    {
        if (chatTypes == null)
        {
            chatTypes = new List<int>()
            {
                10,
            8,
            7,
            };
        }
    }

    void OnNewChat(Logic.LPC.LPCValue msg)
    {
        infoPanel.UpdateText(ChatUIM.GetChatMsgByType(chatTypes));
        infoPanel.scrollText.ShowLastText();
    }

    void InitButtons()
    {
        infoPanel.AddButton(returnTex,
            delegate(int index) {
                Operation.CmdDuelQuit.Go();
            });
        infoPanel.AddButton(fightTex,
            delegate(int index) {
                // Checks run in order: a step above the bonus count is refused, then a step equal
                // to MAX_STEP, and only after that the cooldown. Example: step 6 and bonus 5 show
                // DuelFightUI_2 and send nothing.
                if (DuelM.GetDeulStep() > DuelM.GetDeulBonus()) {
                    MessageM.ShowMessage(L.DuelFightUI_2);
                    return;
                }
                if (DuelM.GetDeulStep() == DuelM.MAX_STEP) {
                    MessageM.ShowMessage(L.DuelFightUI_3);
                    return;
                }
                // While the fight time is still in the future, a confirm dialog priced with
                // COST.DUEL_CLEAR_TIME sends the fight with argument 1; otherwise argument 0 is
                // sent directly.
                if (DuelM.GetFightTime() > Communicate.ServerTime) {
                    MenuFactory.ShowBoolDialog(
                        string.Format(L.DuelFightUI_4, COST.DUEL_CLEAR_TIME),
                        L.DuelFightUI_5,
                        delegate(GameObject dialog) {
                            Operation.CmdDuelFight.Go(1);
                        }
                    );
                    return;
                }
                Operation.CmdDuelFight.Go(0);
            });
        // The chat button is added only from level 20. It comes after the fight button, so the
        // fight button keeps index 1 either way.
        if (ME.user.QueryAttrib("level") >= 20)
        {
            infoPanel.AddButton(this.chatTex,
                delegate(int index) {
                    TypeChatDialog.ShowChatDialog(
                        L.CHATDIALOG_1,
                        delegate(string text, int sandType) {
                            OnSend(text, sandType);
                        });
                    OnNewChat(null);
                });
        }

        // Repeats every 0.2 seconds until ShowCoolDown cancels itself; the direct call fills the
        // label immediately. Only this method starts the repeat.
        this.InvokeRepeating("ShowCoolDown", 0.0f, 0.2f);
        ShowCoolDown();
        infoPanel.AddAttribInfo("gem", this.gemTex);
        infoPanel.AddAttribInfo("money", this.moneyTex);

        UpdateButtons();
    }

    public void ShowCoolDown()
    {
        if (!infoPanel.isExsitButton(1)) { return; }

        // Uses >=, so the countdown still shows at the exact server second. Minutes and Seconds
        // are TimeSpan components, so whole hours are not displayed.
        if (DuelM.GetFightTime() >= Communicate.ServerTime)
        {
            System.TimeSpan ts = GameUtil.GetTimeSpan(DuelM.GetFightTime());
            infoPanel.SetButtonString(1, string.Format(L.DuelFightUI_6, ts.Minutes.ToString("D2"), ts.Seconds.ToString("D2")));
        } 
        else 
        {
            // Once the fight time has passed, the button text is cleared and the repeat stops.
            infoPanel.ClearButtonCost(1);
            CancelInvoke("ShowCoolDown");
        }
    }

    private void UpdateButtons()
    {
        Logic.LPC.LPCValue duelTarget = DuelM.GetDuelTarget();
        // A null, non-array or empty target list disables the fight button.
        if (duelTarget == null || !duelTarget.IsArray || duelTarget.AsArray.Count == 0) {
            this.infoPanel.EnableButton(1, false, false);
        } else {
            this.infoPanel.EnableButton(1, true, false);
        }
    }

    void OnSend(string text, int sandType)
    {
        text = text.Trim();
        // "\\n" is a backslash followed by n, not a newline, so only that two-character sequence
        // is removed. Text that is empty after cleaning is dropped.
        text = text.Replace("\\n", string.Empty);
        if (string.IsNullOrEmpty(text)) { return; }

        string canSay = ChatUIM.canSay;
        // A non-empty canSay text blocks every send type except 1 and is shown in the panel
        // instead.
        if (!string.IsNullOrEmpty(canSay) && sandType != 1)
        {
            infoPanel.AddString(canSay);
            return;
        }

        ChatUIM.Send(text, sandType);
    }

    void RankBtnClicked(GameObject sender)
    {
        // The reply to this request runs the msg_duel_top hook registered in Awake, which shows
        // top.
        Operation.CmdDuelTop.Go();
    }
}
