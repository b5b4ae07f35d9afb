/*
 * Dialog for the timed online bonus. ShowFrame claims the bonus at once when the countdown has
 * already run out; otherwise it builds the dialog from OnlineRewardManager's reward list. Each
 * reward entry becomes an active clone of the item template. OnlineRewardManager's timeChange
 * event keeps the countdown label and the confirm button in step until the dialog is destroyed,
 * and OnDestroy then removes the static event subscriptions.
 */
using UnityEngine;
using Logic;
using Logic.LPC;

public class OnlineRewardDialog : MonoBehaviour {

    public GameObject content;

    public GameObject item;

    public Transform[] path;

    public CButton btnClose;
    public CButton btnConfirm;

    public UILabel lbConfirm;
    public UILabel lbTitle;
    public UILabel lbInfo;
    public UILabel lbRemainTime;

    LPCArray arrReward;

    Transform startPos;

    int[] firstPos = { 0, -70, -140};

	void Awake()
    {
        // Handlers are attached here, and OnDestroy removes the two static subscriptions so the
        // manager and the disconnect event never call into a destroyed dialog.
        Scheduler.Call(delegate()
        {
            lbTitle.text = L.OnlineRewardDIALOG_1;
            lbInfo.text = "[b6ff83]" + L.OnlineRewardDIALOG_2;
            
            btnConfirm.ClickHandler += OnConfirm;
            btnClose.ClickHandler += OnClose;

            OnlineRewardManager.timeChange += OnlineRewardTimeChange;
            MsgM.eventDisconnect += DestroyDialog;

        });
    }

    /// <summary>
    /// Draws the iTween path in the editor scene view.
    /// </summary>
    void OnDrawGizmos()
    {
        iTween.DrawPath(path);
    }

    void OnDestroy()
    {
        OnlineRewardManager.timeChange -= OnlineRewardTimeChange;
        MsgM.eventDisconnect -= DestroyDialog;
        CancelInvoke("UpdateOnlineRewardTime");
    }

    void DestroyDialog()
    {
        Destroy(gameObject);
    }

    public static void ShowFrame(Transform pos = null)
    {

        // No dialog is created when the countdown is over; the bonus command is sent straight
        // away.
        if (OnlineRewardManager.remainTime <= 0)
        {
            Operation.CmdGetOnlineBonus.Go(0);
            SoundPlay.Play("ef_btn_029");
            return;
        }

        GameObject prefabOb = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/dialog/OnlineRewardDialog");
        GameObject ob = GameObjectLoader.InstantiateLayer(prefabOb, GameObject.Find("Model").transform);
        OnlineRewardDialog onlineRewardDialog = ob.GetComponent<OnlineRewardDialog>();
        if (onlineRewardDialog != null) onlineRewardDialog.Show(OnlineRewardManager.onlineRewardInfo, pos);
        SoundPlay.Play("ef_btn_011");
    }

    void Show(LPCValue result, Transform pos)
    {
        arrReward = result.AsArray;
        startPos = pos;
        ShowReward();
        OnlineRewardTimeChange();
    }

    void ShowReward()
    {

        Vector3 position = item.transform.localPosition;

        for (int i = 0, maxCount = arrReward.Count; i < maxCount; ++i)
        {
            LPCValue one = LPCValueFactory.CreateMapping();

            string bonus_type = null;

            // The first key present, in this order, decides the bonus type, so an entry holding
            // both money and faith is shown as money only.
            if (arrReward[i].AsMapping["money"] != null)
                bonus_type = "money";
            else if (arrReward[i].AsMapping["lineage_point"] != null)
                bonus_type = "lineage_point";
            else if (arrReward[i].AsMapping["faith"] != null)
                bonus_type = "faith";
            else if (arrReward[i].AsMapping["talent"] != null)
                bonus_type = "talent";
            else if (arrReward[i].AsMapping["bsp"] != null)
                bonus_type = "bsp";
            
            one.AsMapping.Add("bonus_type", LPCValueFactory.Create(bonus_type));
            one.AsMapping.Add("amount", LPCValueFactory.Create(arrReward[i].AsMapping[bonus_type].AsInt));
            GameObject gb = GameObjectLoader.InstantiateLayer(item, content.transform);
            gb.SetActive(true);
            // firstPos centres one to three items 140 apart: three rewards get x values -140, 0
            // and 140, and two rewards get -70 and 70. The list must therefore hold one to three
            // entries.
            gb.transform.localPosition = new Vector3(firstPos[(maxCount - 1)] + 140 * i, position.y, position.z);
            gb.GetComponent<RewardItem>().SetItem(one);

            string command = RewardM.GetTargetName(bonus_type);
            if (!string.IsNullOrEmpty(command))
            {
                int amount = one.AsMapping["amount"].AsInt;
                // Only non-negative amounts get an info line, so op is always "+" here, giving
                // text such as the command name followed by +50.
                if (amount >= 0)
                {
                    string op = amount >= 0 ? "+" : "-";
                    if (gb.GetComponent<RewardItem>().info != null)
                        gb.GetComponent<RewardItem>().info.text = "[ffc75a]" + string.Format("{0} {1}{2}", command, op, Mathf.Abs(amount));
                }
            }
        }
    }

    void OnlineRewardTimeChange()
    {
        int remainTime = OnlineRewardManager.remainTime;

        // Once the confirm state is showing, further ticks at zero change nothing.
        if (remainTime <= 0 && lbConfirm.text == L.OnlineRewardDIALOG_4)
        {
            return;
        }

        if (remainTime > 0)
        {
            btnConfirm.gameObject.SetActive(false);
            lbConfirm.text = string.Empty;
            // Shows minutes and seconds within the current hour, so hours are dropped. For
            // example, 3725 seconds gives 3725 % 3600 = 125, 125 / 60 = 2 and 3725 % 60 = 5, which
            // is displayed as 02：05.
            lbRemainTime.text = string.Format("{0}：{1}", ((remainTime % (60 * 60) / 60).ToString("D2")), ((remainTime % 60).ToString("D2")));
        }
        else
        {
            btnConfirm.gameObject.SetActive(true);
            lbConfirm.text = L.OnlineRewardDIALOG_4;
            lbRemainTime.text = L.OnlineRewardDIALOG_5;
        }
    }

    /// <summary>
    /// Starts the content shrunk to a tenth of its size at startPos. It then moves the content
    /// along path, whose first point is replaced by startPos, while scaling it back to full size
    /// over 0.7 seconds.
    /// </summary>
    void StartAnimation()
    {
        content.transform.localScale = new Vector3(0.1f, 0.1f, 1);
        content.transform.position = startPos.position;
        path[0] = startPos;
        iTween.MoveTo(content, iTween.Hash(
                                "path", path,
                                "easeType", iTween.EaseType.easeInOutSine,
                                "time", 0.7f
                                )
                     );
        iTween.ScaleTo(content, iTween.Hash(
                                         "scale", new Vector3(1f, 1f, 1),
                                         "easeType", iTween.EaseType.easeInExpo,
                                         "time", 0.7f
                                         )
                     );
        
    }

    void EndAnimation()
    { 
    }


    void OnConfirm(GameObject sender)
    {
        // Confirm sends the claim command and then closes the dialog the same way the close button
        // does, including the click sound.
        Logic.Operation.CmdGetOnlineBonus.Go(0);
        OnClose(null);
    }

    void OnClose(GameObject sender)
    {
        SoundPlay.Play("ef_btn_001");
        Destroy(gameObject);
    }

}
