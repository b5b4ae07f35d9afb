/*
 * Builds a two-choice dialog from a mapping of texts, sprite names and flags. ShowDialog
 * instantiates the prefab, whose Awake sets the static singleton and wires the buttons, then
 * stores the data and wraps the caller's handlers into hooks. Start, which Unity runs after that,
 * fills the widgets from the data and starts a coroutine that shifts long price labels. Each
 * button runs its hook or else destroys the dialog; grayed buttons are ignored, Escape acts as
 * cancel and a disconnect destroys the dialog.
 */
using UnityEngine;
using System.Collections;
using Logic;
using Logic.LPC;

public class OptionDialog : MonoBehaviour
{
    public delegate void Cancel();
    public delegate void Confirm1();
    public delegate void Confirm2();

    /// <summary>
    /// Hooks stay null unless ShowDialog got a handler; a null hook falls back to simply destroying
    /// the dialog.
    /// </summary>
    public Confirm1 Hook1;
    public Confirm2 Hook2;
    public Cancel Hook3;

    public UILabel title;
    public UILabel desc;
    public UISprite box;
    public UISprite lightEff;
    public UISprite vip;
    public CButton close;

    public CButton btn1;
    public UILabel lblBtn1;
    public UISprite rebate1;
    public UILabel lblMoney1;
    public UITexture iconMoney11;
    public UITexture iconMoney12;

    public CButton btn2;
    public UILabel lblBtn2;
    public UISprite rebate2;
    public UILabel lblMoney2;
    public UITexture iconMoney21;
    public UITexture iconMoney22;

    /// <summary>
    /// Set by the latest Awake; ShowDialog and Start reach widgets through it, so only the newest
    /// dialog is addressed.
    /// </summary>
    private static OptionDialog singleton;
    /// <summary>
    /// Must be set before Start runs, as Start reads its mapping directly.
    /// </summary>
    private LPCValue data;

    void Awake()
    {
        singleton = this;
        btn1.ClickHandler += this.ButtonHandler1;
        btn2.ClickHandler += this.ButtonHandler2;
        close.ClickHandler += this.CancelHandler;
        // A disconnect destroys the dialog; OnDestroy unsubscribes so the event no longer holds
        // this component.
        MsgM.eventDisconnect += this.DestroyDialog;
    }

    void Start()
    {
        Scheduler.Call(() =>
        {
            // title, desc, lblBtn1, lblBtn2, enableBtn1 and enableBtn2 are read without a key
            // check, so the data must carry them; the other keys are optional.
            var map = this.data.AsMapping;

            this.title.text = map["title"].AsString;
            this.desc.text = map["desc"].AsString;

            // 第一个按钮
            this.lblBtn1.text = map["lblBtn1"].AsString;
            if (map.ContainsKey("iconBtn1"))
            {
                this.btn1.gameObject.GetComponent<UISprite>().spriteName = map["iconBtn1"].AsString;
            }

            string times1 = string.Empty;
            if (map.ContainsKey("lblTimes1"))
            {
                // The times text gets a fixed tag prefix and is appended after the price.
                times1 = string.Format("{0}{1}", "[8e8e8e]", map["lblTimes1"].AsString);
            }

            // Without lblMoney1 the price text falls back to the localized L.ScrollInfoPanel_1
            // string.
            string money1 = map.ContainsKey("lblMoney1") ? map["lblMoney1"].AsString : L.ScrollInfoPanel_1;
            this.lblMoney1.text = string.Format("{0}{1}", money1, times1);

            // 第二个按钮
            this.lblBtn2.text = map["lblBtn2"].AsString;
            if (map.ContainsKey("iconBtn2"))
            {
                this.btn2.gameObject.GetComponent<UISprite>().spriteName = map["iconBtn2"].AsString;
            }

            string times2 = string.Empty;
            if (map.ContainsKey("lblTimes2"))
            {
                times2 = string.Format("{0}{1}", "[8e8e8e]", map["lblTimes2"].AsString);
            }

            string money2 = map.ContainsKey("lblMoney2") ? map["lblMoney2"].AsString : L.ScrollInfoPanel_1;
            this.lblMoney2.text = string.Format("{0}{1}", money2, times2);

            // 按钮是否可用
            if (map["enableBtn1"].AsInt == 1)
                GrayCtr.StopGray(this.btn1.gameObject);
            else
                GrayCtr.StartGray(this.btn1.gameObject);

            // As with the first button, only a value of 1 leaves it usable; any other value grays
            // it and ButtonHandler2 then ignores clicks.
            if (map["enableBtn2"].AsInt == 1)
                GrayCtr.StopGray(this.btn2.gameObject);
            else
                GrayCtr.StartGray(this.btn2.gameObject);

            // 货币图标
            if (map.ContainsKey("iconMoney1"))
            {
                // Only "money" or "gem" shows one of the two currency icons; other values show
                // neither, and nothing here hides an icon already shown.
                string kind = map["iconMoney1"].AsString;
                if (kind == "money")
                    singleton.iconMoney11.gameObject.SetActive(true);
                if (kind == "gem")
                    singleton.iconMoney12.gameObject.SetActive(true);
            }

            if (map.ContainsKey("iconMoney2"))
            {
                string kind = map["iconMoney2"].AsString;
                if (kind == "money")
                    singleton.iconMoney21.gameObject.SetActive(true);
                if (kind == "gem")
                    singleton.iconMoney22.gameObject.SetActive(true);
            }

            // 折扣图标
            if (map.ContainsKey("iconRebate1"))
                singleton.rebate1.spriteName = map["iconRebate1"].AsString;
            else
                singleton.rebate1.gameObject.SetActive(false);

            // Without a rebate key the discount sprite is hidden rather than left with its prefab
            // sprite.
            if (map.ContainsKey("iconRebate2"))
                singleton.rebate2.spriteName = map["iconRebate2"].AsString;
            else
                singleton.rebate2.gameObject.SetActive(false);

            // 宝箱图标
            if (map.ContainsKey("iconBox"))
            {
                string boxName = map["iconBox"].AsString;
                singleton.box.spriteName = boxName;
                Transform boxTrans = singleton.box.gameObject.transform;
                // Two pairs of sprite names get fixed position and scale; any other name only
                // changes the sprite and keeps the prefab's layout.
                if (boxName == "蓝魂球" || boxName == "白魂球")
                {
                    boxTrans.localPosition = new Vector3(-214f, 61f, 0f);
                    boxTrans.localScale = new Vector3(90f, 118f, 1f);
                }
                if (boxName == "OpenBox0" || boxName == "钻石宝箱")
                {
                    boxTrans.localPosition = new Vector3(-214f, 61f, 0f);
                    boxTrans.localScale = new Vector3(120f, 110f, 1f);
                }
            }

            // 光效
            if (map.ContainsKey("iconLight"))
            {
                string lightName = map["iconLight"].AsString;
                singleton.lightEff.spriteName = lightName;
                Transform lightTrans = singleton.lightEff.gameObject.transform;
                // Only the two listed light names reposition the effect; others change just the
                // sprite.
                if (lightName == "光效1")
                {
                    lightTrans.localPosition = new Vector3(-214f, 63f, 0f);
                    lightTrans.localScale = new Vector3(120f, 130f, 1f);
                }
                if (lightName == "光效2")
                {
                    lightTrans.localPosition = new Vector3(-214f, 80f, 0f);
                    lightTrans.localScale = new Vector3(90f, 118f, 1f);
                }
            }

            // The VIP badge is only ever switched on here, when the key is present.
            if (map.ContainsKey("iconVIP"))
            {
                singleton.vip.gameObject.SetActive(true);
                singleton.vip.spriteName = map["iconVIP"].AsString;
            }

            // The label shift runs as a coroutine because it must wait for the label fonts to be
            // assigned.
            Coroutine.DispatchService(this.ResetLabelPos(), this.gameObject, null, string.Empty);
        });
    }

    /// <summary>
    /// 价格文字较长时左移价格与货币图标
    /// </summary>
    private IEnumerator ResetLabelPos()
    {
        // For each price label, waits until its font exists, measures the printed text width and,
        // if wider than 5, moves the label and both currency icons 30 units left.
        const float offset = 30f;

        while (this.lblMoney1.font == null)
            yield return null;

        int width = Mathf.RoundToInt(this.lblMoney1.font.CalculatePrintedSize(this.lblMoney1.text, true, UIFont.SymbolStyle.None).x);
        if (width > 5)
        {
            Transform iconTrans = singleton.iconMoney11.gameObject.transform;
            iconTrans.localPosition = new Vector3(iconTrans.localPosition.x - offset, iconTrans.localPosition.y, iconTrans.localPosition.z);
            // The second icon is placed at the first icon's new position, so both currency icons
            // share one spot.
            singleton.iconMoney12.gameObject.transform.localPosition = iconTrans.localPosition;

            Transform labelTrans = singleton.lblMoney1.gameObject.transform;
            labelTrans.localPosition = new Vector3(labelTrans.localPosition.x - offset, labelTrans.localPosition.y, labelTrans.localPosition.z);
        }

        while (this.lblMoney2.font == null)
            yield return null;

        width = Mathf.RoundToInt(this.lblMoney2.font.CalculatePrintedSize(this.lblMoney2.text, true, UIFont.SymbolStyle.None).x);
        if (width > 5)
        {
            Transform iconTrans = singleton.iconMoney21.gameObject.transform;
            iconTrans.localPosition = new Vector3(iconTrans.localPosition.x - offset, iconTrans.localPosition.y, iconTrans.localPosition.z);
            singleton.iconMoney22.gameObject.transform.localPosition = iconTrans.localPosition;

            Transform labelTrans = singleton.lblMoney2.gameObject.transform;
            labelTrans.localPosition = new Vector3(labelTrans.localPosition.x - offset, labelTrans.localPosition.y, labelTrans.localPosition.z);
        }
    }

    void OnDestroy()
    {
        MsgM.eventDisconnect -= this.DestroyDialog;
    }

    private void DestroyDialog()
    {
        SoundPlay.Play("ef_btn_001", false, false);
        Destroy(this.gameObject);
    }

    void Update()
    {
        Scheduler.Call(() =>
        {
            // Escape goes through CancelHandler, so it runs the cancel hook if one was given,
            // otherwise destroys the dialog.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                this.CancelHandler(null);
            }
        });
    }

    private void ButtonHandler1(GameObject button)
    {
        // A grayed button ignores the click entirely, hook included.
        if (GrayCtr.IsGray(button))
            return;

        if (this.Hook1 != null)
            this.Hook1();
        else
            this.DefaultComfirmHandle();
    }

    private void ButtonHandler2(GameObject button)
    {
        if (GrayCtr.IsGray(button))
            return;

        if (this.Hook2 != null)
            this.Hook2();
        else
            this.DefaultComfirmHandle();
    }

    private void CancelHandler(GameObject button)
    {
        // The cancel hook wraps the caller's handler without destroying the dialog, so that
        // handler decides whether it closes.
        if (this.Hook3 != null)
            this.Hook3();
        else
            this.DefaultCancelHandle();
    }

    /// <summary>
    /// Both default handlers only destroy the dialog and are used when no hook was given.
    /// </summary>
    private void DefaultComfirmHandle()
    {
        Destroy(this.gameObject);
    }

    private void DefaultCancelHandle()
    {
        Destroy(this.gameObject);
    }

    /// <summary>
    /// 显示二选一对话框
    /// </summary>
    public static void ShowDialog(LPCValue data, Confirm1 handle1, Confirm2 handle2, Cancel cancel)
    {
        // In the load callback, instantiating the prefab runs the dialog's Awake, which sets
        // singleton, so the following lines configure the new dialog before its Start.
        ResourceCtr.DownLoad("prefabs/Evocation/OptionDialog", (Object prefab) =>
        {
            // Requires a scene object named Model as the parent.
            GameObject parent = GameObject.Find("Model");
            GameObject dialog = GameObjectLoader.InstantiateLayer(prefab as GameObject, parent.transform);

            singleton.data = data;

            if (handle1 != null)
            {
                // Confirm hooks call the caller's handler and then destroy the dialog.
                singleton.Hook1 = () =>
                {
                    handle1();
                    Destroy(dialog);
                };
            }

            if (handle2 != null)
            {
                singleton.Hook2 = () =>
                {
                    handle2();
                    Destroy(dialog);
                };
            }

            if (cancel != null)
            {
                singleton.Hook3 = () =>
                {
                    cancel();
                };
            }
        }, ResourceCtr.PRIORITY.HIGHT, 0);
    }
}
