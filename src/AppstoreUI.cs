/*
 * Shows a purchase panel with six fixed price tiers. Open downloads the prefab and instantiates it
 * under the object named Model. Awake defers setup through Scheduler.Call, which labels each
 * button and maps it to a gem amount. Clicking a tier calls Buy, which throttles repeats, grays
 * the overlay, passes the amount to the SDK charge and destroys the panel; the close button only
 * destroys it.
 */
using UnityEngine;
using System.Collections;
using System;

public class AppstoreUI : MonoBehaviour
{
    private static AppstoreUI instance;
    public CButton rmb6;
    public CButton rmb30;    
    public CButton rmb128;
    public CButton rmb248;
    public CButton rmb448;
    public CButton rmb618;
    public CButton closeBtn;
    public GameObject grayOb;
    public CButton swithBtn;
    /// <summary>
    /// Tick value of the last accepted Buy, used to throttle repeated purchase requests.
    /// </summary>
    private int grayStartTime = 0;

    void Awake()
    {
        Scheduler.Call(delegate() {

            // instance is assigned only inside the deferred call, so Open's null checks see this
            // panel only after setup has run.
            instance = this;
            closeBtn.ClickHandler += delegate(GameObject sender) {
                Destroy(gameObject);
            };
            ModifyPrice(rmb6, 4.99f, 150);
            ModifyPrice(rmb30, 9.99f, 300);
            ModifyPrice(rmb128, 29.99f, 900);
            ModifyPrice(rmb248, 49.99f, 1500);
            ModifyPrice(rmb448, 59.99f, 1800);
            ModifyPrice(rmb618, 69.99f, 2100);
            rmb6.ClickHandler += delegate(GameObject sender) {
                Buy(150);
            };
            rmb30.ClickHandler += delegate(GameObject sender) {
                Buy(300);
            };
            rmb128.ClickHandler += delegate(GameObject sender) {
                Buy(900);
            };
            rmb248.ClickHandler += delegate(GameObject sender) {
                Buy(1500);
            };
            rmb448.ClickHandler += delegate(GameObject sender) {
                Buy(1800);
            };
            rmb618.ClickHandler += delegate(GameObject sender) {
                Buy(2100);
            };

        });

    }

    public static void Open() { 
        if(instance != null)
            return;
        ResourceCtr.DownLoad("prefabs/Appstore/ui_appstore", delegate(UnityEngine.Object prefab)
        {
            // Checked again because another Open may have created the panel while the download was
            // pending.
            if (instance != null)
                return;
            GameObject parent = GameObject.Find("Model");
            if (parent == null)
                return;
            GameObject go = GameObjectLoader.InstantiateLayer(prefab as GameObject, parent.transform);
        }, ResourceCtr.PRIORITY.HIGHT, 0x12c);
    }

    private void InputPrice()
    {
        string noticeStr = string.Format(L.AppstoreUI_1);
        MenuFactory.ShowBoolInputIntDialog(noticeStr, (amount)=>{
            // Typed amounts below 5 are rejected with an alert and never reach Buy.
            if (amount < 5)
            {
                App.alart.Show(L.AppstoreUI_2);
                return;
            }
            Buy(amount);
        }, null);
    }

    private void Buy(int amount)
    {
        Debug.Log(string.Format("请求购买{0}钻石", amount));
        // A request within 3000 Tick units of the last accepted one is dropped without feedback.
        if (Logic.GameUtil.Tick - grayStartTime < 3000)
            return;
        grayStartTime = Logic.GameUtil.Tick;
        GrayCtr.StartGray(grayOb);
        Sdk3rd.instance.Charge(amount);
        Destroy(gameObject);
    }

    IEnumerator StopGray()
    {
        while (Logic.GameUtil.Tick - grayStartTime < 3)
        {
            yield return null;
        }
        GrayCtr.StopGray(grayOb);
        Destroy(gameObject);
    }

    private void ModifyPrice(CButton button, float price, int gem = 0)
    {
        UILabel label = U3DUtil.FindChild(button.gameObject, "amount").GetComponent<UILabel>();
        UILabel gemLabel = U3DUtil.FindChild(button.gameObject, "amount2").GetComponent<UILabel>();

        // A price of -1 shows the localized AppstoreUI_3 text in place of a price and blanks the
        // gem label.
        if (price == -1)
        {
            label.text = L.AppstoreUI_3;
            gemLabel.text = string.Empty;
            return;
        }

        // Without an explicit gem count it is derived as price times 10, rounded: 4.99 gives 49.9,
        // stored as 50.
        if (gem == 0)
        {
            gem = Convert.ToInt32(price * 10);
        }

        label.text = price.ToString();
        gemLabel.text = gem.ToString();
    }
}
