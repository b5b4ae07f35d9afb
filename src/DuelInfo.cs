/*
 * Shows the duel record, the reward text, the reward box state and the remaining duel time.
 * SetDuelInfo and UpdateRewardBtn run in Awake and again on each msg_duel_info reply. Update
 * redraws the countdown every frame from DuelM.endTime and the server time. Clicking the box sends
 * an open request only when the step is ahead of the claimed bonus.
 */
using UnityEngine;
using Logic;

public class DuelInfo : MonoBehaviour
{
    public UILabel timeLabel;
    public UILabel winLabel;
    public UILabel bonusTitle;
    public UILabel bonusLabel;
    public UILabel boxLabel;
    public GameObject box;

    void Awake()
    {
        bonusTitle.text = string.Format("[ffc75a]" + L.DuelInfo_1);

        SetDuelInfo();
        UpdateRewardBtn();
        MsgM.RegisterDoneHook(
            "msg_duel_info",
            this.gameObject.GetInstanceID().ToString(),
            delegate(string cmd, Logic.LPC.LPCValue para) {
                SetDuelInfo();
                UpdateRewardBtn();
            }
        );

        box.GetComponent<CButton>().ClickHandler += BoxClicked;
    }

    void OnDestroy()
    {
        MsgM.RemoveDoneHook("msg_duel_info", this.gameObject.GetInstanceID().ToString());
    }

    void BoxClicked(GameObject sender)
    {
        // Clicking does nothing once the bonus has reached MAX_STEP.
        if (DuelM.GetDeulBonus() >= DuelM.MAX_STEP) {
            return;
        }
        // Example: step 3 and bonus 3 show a message naming step 4; step 4 and bonus 3 send the
        // open request.
        if (DuelM.GetDeulStep() <= DuelM.GetDeulBonus())
        {
            MessageM.ShowMessage(string.Format(L.DuelInfo_2, DuelM.GetDeulBonus() + 1));
            return;
        }
        Operation.CmdDuelOpenBox.Go();
    }

    public void SetDuelInfo()
    {
        winLabel.text = string.Format(L.DuelInfo_3, DuelM.GetDuelWin(), DuelM.GetDuelLose());
        // The reward text comes from the CALC_DUEL_BONUS formula. It is then passed to
        // string.Format with no arguments, so any literal brace in it must be doubled.
        string ms = ScriptM.Formula<string>("CALC_DUEL_BONUS", new object[] { DuelM.GetDeulStep() });
        bonusLabel.text = string.Format(ms);

        if (DuelM.GetDeulStep() >= DuelM.MAX_STEP)
        {
            boxLabel.text = L.DuelInfo_4;
        }
        else
        {
            boxLabel.text = string.Format(L.DuelInfo_5, DuelM.GetDeulBonus() + 1);
        }
    }

    void Update()
    {
        // Example: 3725 seconds left shows 01, 02, 05, because 3725/3600 = 1, 125/60 = 2 and
        // 125%60 = 5.
        int second = DuelM.endTime - Communicate.ServerTime;
        string timeFormat = string.Empty;
        if (second > 0)
        {
            timeFormat = L.DuelInfo_6;
            // ASCII colons are replaced with full-width colons.
            timeFormat = (timeFormat.Replace(":", "："));
            timeLabel.text = string.Format("[b6ff83]" + timeFormat,
                            (second / 3600).ToString("D2"),
                            (second % 3600 / 60).ToString("D2"),
                            (second % 3600 % 60).ToString("D2"));
        }
        else
        {
            timeFormat = L.DuelInfo_7;
            timeFormat = (timeFormat.Replace(":", "："));
            timeLabel.text = string.Format("[b6ff83]" + timeFormat);
        }
    }

    private void UpdateRewardBtn()
    {
        // At step 1 the box always shows the closed "Box0" sprite without shine.
        if (DuelM.GetDeulStep() == 1)
        {
            box.GetComponent<UISprite>().spriteName = "Box0";
            ShineCtr.StopShine(box);
            return;
        }
        // Steps that are multiples of five use the "0" sprites, others the "1" sprites. The box
        // shows open and still when step ≤ bonus, and closed and shining otherwise.
        if (DuelM.GetDeulStep()%5 == 0)
        {
            if (DuelM.GetDeulStep() <= DuelM.GetDeulBonus())
            {
                box.GetComponent<UISprite>().spriteName = "OpenBox0";
                ShineCtr.StopShine(box);
            }
            else
            {
                box.GetComponent<UISprite>().spriteName = "Box0";
                ShineCtr.StartShine(box);
            }
        }
        else
        {
            if (DuelM.GetDeulStep() <= DuelM.GetDeulBonus())
            {
                box.GetComponent<UISprite>().spriteName = "OpenBox1";
                ShineCtr.StopShine(box);
            }
            else
            {
                box.GetComponent<UISprite>().spriteName = "Box1";
                ShineCtr.StartShine(box);
            }
        }
    }

}
