/*
 * A quantity picker dialog. The static ShowDialog writes its texts and limits into the shared data
 * mapping, loads and instantiates the prefab, and wraps the caller's callbacks onto the new
 * instance. Start reads that mapping, fills the labels and wires the confirm, cancel, max and
 * arrow buttons; each button changes curNum and calls UpdateNum to refresh the count, the derived
 * content2 text and the graying. Confirm reports curNum to ConfirmHandler, while cancel, Escape
 * and a disconnect event close the dialog.
 */
using UnityEngine;
using Logic.LPC;
using Logic;

public class BuyInputDialog : MonoBehaviour
{
    /// <summary>
    /// ShowDialog sets this to a wrapper that also destroys the dialog. When it stays null,
    /// confirming only destroys the dialog and reports no count.
    /// </summary>
    public Confirm ConfirmHandler;
    public Cancel CancelHandler;

    public UILabel content1;
    public UILabel content2;
    public UILabel tip;
    public UILabel confirmLab;
    public UILabel countLabel;
    public CButton confirmBtn;
    public CButton cancelBtn;
    public UILabel maxBtnLabel;
    public CButton maxBtn;
    public CButton leftBtn;
    public CButton rightBtn;
    private int changeNum;
    private int unitNum = 100;
    private int curNum = 100;
    private int minNum = 100;
    private int maxNum = 100;

    /// <summary>
    /// Every instance shares this mapping. ShowDialog fills it before instantiating and Start reads
    /// it, so it must be filled before the new dialog's Start runs.
    /// </summary>
    static LPCValue data = LPCValueFactory.CreateMapping();
    void Start()
    {
		Scheduler.Call(delegate()
		{		
	        this.content1.text = data.AsMapping["content1"].AsString;
	        this.content2.text = string.Format(data.AsMapping["content2_1"].AsString, curNum / 10, data.AsMapping["content2_2"].AsString);
	        this.tip.text = data.AsMapping["tip"].AsString;
	        this.confirmLab.text = data.AsMapping["confirmLab"].AsString;
            maxBtnLabel.text = L.BlackSmith_28;
            unitNum = data.AsMapping["num"].AsInt;
            minNum = data.AsMapping["minNum"].AsInt;
            maxNum = data.AsMapping["maxNum"].AsInt;
            // The starting count is one step, capped at the maximum: with num 100 and maxNum 60
            // the dialog opens at 60.
            curNum = Mathf.Min(data.AsMapping["num"].AsInt, maxNum);
            changeNum = data.AsMapping["change"].AsInt;

            confirmBtn.ClickHandler += this.ConfirmClickHandler;
            cancelBtn.ClickHandler += this.CancelClickHandler;
            maxBtn.ClickHandler += delegate(GameObject sender)
            {
                curNum = maxNum;
                UpdateNum();
            };
            leftBtn.ClickHandler += delegate(GameObject sender)
            {
                // With minNum 50 and unitNum 100, a count of 300 steps to 200 and then 100. From
                // 100, which is not above unitNum, it subtracts minNum to reach 50, where this
                // guard blocks further presses.
                if (curNum <= minNum) return;
                if (curNum > unitNum)
                {
                    curNum -= unitNum;
                }
                else
                {
                    curNum -= minNum;
                }
                UpdateNum();
            };
            rightBtn.ClickHandler += delegate(GameObject sender)
            {
                // Stepping up never passes maxNum: with unitNum 100 and maxNum 250, a count of 100
                // goes to 200, then snaps to 250 because only 50 remains.
                if (curNum >= maxNum) return;
                if (maxNum - curNum > unitNum)
                {
                    curNum += unitNum;
                }
                else
                {
                    curNum = maxNum;
                }
                UpdateNum();
            };
            UpdateNum();
            MsgM.eventDisconnect += DestroyDialog;
		});
    }

    void OnDestroy()
    {
        MsgM.eventDisconnect -= DestroyDialog;
    }

    void DestroyDialog()
    {
        SoundPlay.Play("ef_btn_001", false, false);
        Destroy(gameObject);
    }

    void Update()
    {
		Scheduler.Call(delegate()
		{
	        if (Input.GetKeyDown(KeyCode.Escape))
	        {
	        	CancelClickHandler(null);
	        }
		});
    }

    void UpdateNum()
    {
        countLabel.text = curNum.ToString();
        // When changeNum is 0, content2 shows curNum / 10 with integer division, so 250 shows 25;
        // otherwise it shows curNum * changeNum, so 250 with change 2 shows 500.
        content2.text = string.Format(data.AsMapping["content2_1"].AsString, changeNum == 0 ? curNum / 10 : curNum * changeNum, data.AsMapping["content2_2"].AsString);
        if (curNum <= minNum)
        {
            GrayCtr.StartGray(leftBtn.gameObject);
        }
        else
        {
            GrayCtr.StopGray(leftBtn.gameObject);
        }
        if (curNum >= maxNum)
        {
            GrayCtr.StartGray(rightBtn.gameObject);
            GrayCtr.StartGray(maxBtn.gameObject);
        }
        else
        {
            GrayCtr.StopGray(rightBtn.gameObject);
            GrayCtr.StopGray(maxBtn.gameObject);
        }
    }

    #region handle

    void ConfirmClickHandler(GameObject button)
    {
        if (ConfirmHandler != null)
        {
            ConfirmHandler(curNum);
        }
        else
        {
            DefaultComfirmHandle();
        }
    }

    void CancelClickHandler(GameObject button)
    {
        if (CancelHandler != null)
        {
            CancelHandler();
        }
        else
        {
            DefaultCancelHandle();
        }	
    }

    void DefaultComfirmHandle()
    {
        Destroy(gameObject);
    }

    void DefaultCancelHandle()
    {
        Destroy(gameObject);
    }

    #endregion

    public delegate void Confirm(int count);

    public delegate void Cancel();

    #region static methods


    /// <summary>
    /// Each argument is stored under the key Start reads; unit becomes the "num" entry, which
    /// serves as both the step and the starting count.
    /// </summary>
    public static void ShowDialog(string tip, string content1, string content2_1, string content2_2, string confirmLab, 
        int unit, int minNum, int maxNum,
        Confirm ok, Cancel cancel,int change = 0)
    {
        data.AsMapping.Add("content1", LPCValueFactory.Create(content1));
        data.AsMapping.Add("content2_1", LPCValueFactory.Create(content2_1));
        data.AsMapping.Add("content2_2", LPCValueFactory.Create(content2_2));
        data.AsMapping.Add("tip", LPCValueFactory.Create(tip));
        data.AsMapping.Add("confirmLab", LPCValueFactory.Create(confirmLab));
        data.AsMapping.Add("num", LPCValueFactory.Create(unit));
        data.AsMapping.Add("minNum", LPCValueFactory.Create(minNum));
        data.AsMapping.Add("maxNum", LPCValueFactory.Create(maxNum));
        data.AsMapping.Add("change", LPCValueFactory.Create(change));
        var prefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/dialog/BuyInputDialog");
        var dialog = GameObjectLoader.InstantiateLayer(prefab, GameObject.Find("Model").transform);

        if (ok != null) dialog.GetComponent<BuyInputDialog>().ConfirmHandler = (curNum) =>
        {
            ok(curNum);
            Destroy(dialog);
        };
        // A supplied cancel replaces the default handler, which would destroy the dialog; this
        // wrapper only calls cancel.
        if (cancel != null) dialog.GetComponent<BuyInputDialog>().CancelHandler = () =>
        {
            cancel();
        };
    }
    #endregion
}
