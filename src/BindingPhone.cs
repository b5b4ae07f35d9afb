/*
 * Runs the phone-binding activity panel, driven by the user's "mobile_auth" attribute. On start it
 * fills the texts, wires the bind button to open a configured URL, builds the reward and image,
 * and asks the server for the current binding state. A trigger on "mobile_auth" refreshes labels,
 * reward button and menu hint together whenever the value changes. The trigger is keyed by the
 * game object's instance ID and removed with that key on destroy. Claiming the reward requires the
 * attribute to be exactly 1.
 */
using UnityEngine;
using Logic.LPC;
using Logic;
using static Logic.Operation;

public class BindingPhone : ActivityPanel
{
    public GameObject bindBtn;
    public UILabel label, label1, label2, label3;
   
    static Scheduler.SafeCallFunc but;
    void Start()
    {
        Scheduler.Call(
            delegate
            {
                label.text = L.ACTIVITYUI_PANEL_5_1;
                label3.text = L.ACTIVITYUI_PANEL_5_2;
                bindBtn.GetComponentInChildren<CButton>().ClickHandler += delegate
                {
                    // Once any nonzero value is present, clicks do nothing, so the URL only opens
                    // while the phone is unbound.
                    if (IsBindPhone())                    
                        return;                    
                    string url = string.Format(Logic.LocalConfigM.GetConfigValue("BindingPhoneURL"));
                    // Web player builds open the page through the host page's JavaScript
                    // window.open; other platforms use Application.OpenURL.
                    if (Application.isWebPlayer)
                        Application.ExternalEval(string.Format("window.open('{0}')", url));
                    else
                        Application.OpenURL(url);
                };          
                InitReward();
                InitImage();
                InitLabel();                
                // The key must match the one passed to RemoveTriggerField in OnDestroy, or the
                // callback outlives the panel.
                ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[] { "mobile_auth" }, new Task(
                    delegate(object para, object[] list)
                    {
                        InitLabel();
                        UpdateRewardBtn();
                        UpdateHint();
                    }
                    ));

                //GS向MS发请求获取最新的手机验证情况
                CmdCheckMobileAuth.Go();

            }
        );
    }
    void OnDestroy()
    {
        // The trigger is only removed while ME.isInGame is true.
        if (ME.isInGame)
        {
            ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
        }
    }
    void OnEnable()
    {
        Scheduler.Call(
            delegate
            {
                // The request is skipped once any nonzero value is stored, so re-enabling a bound
                // panel sends nothing.
                if (ME.user.QueryAttrib("mobile_auth") == 0)
                {
                    //手机验证未绑定，请求服务端最新绑定状态
                    CmdCheckMobileAuth.Go();
                }
            }
        );
    }
    void InitLabel()
    {
        // Any unassigned reference makes the whole refresh a no-op.
        if (label1 == null || label2 == null || bindBtn == null)
            return;
        
        if (IsBindPhone())
        {
            label1.text = string.Format(L.BindingPhone_1, "[ffc75a]");
            label2.text = string.Format(L.BindingPhone_3, "[ffc75a]");
            if (bindBtn.GetComponentInChildren<UILabel>() != null)
                bindBtn.GetComponentInChildren<UILabel>().text = L.BindingPhone_4;
            GrayCtr.StartGray(bindBtn);
            
        }
        else
        {
            label1.text = string.Format(L.BindingPhone_5, "[ffc75a]");
            label2.text = string.Format(L.BindingPhone_6, "[ffc75a]");
            if (bindBtn.GetComponentInChildren<UILabel>() != null)
                bindBtn.GetComponentInChildren<UILabel>().text = L.BindingPhone_7;            
        }

        // Whichever branch ran, both labels end with these texts and the button is hidden; the
        // branch still decides the button caption and graying.
        label1.text = string.Format(L.BindingPhone_9, "[ffc75a]");
        label2.text = string.Format(L.BindingPhone_10, "[ffc75a]");
        label.text = L.ACTIVITYUI_PANEL_5_3;
        label3.text = string.Format(L.BindingPhone_11, "[df624d]");
        bindBtn.SetActive(false);
    }
    bool IsBindPhone()
    {
        // Any nonzero value counts as bound, e.g. 1 or 2.
        return ME.user.QueryAttrib("mobile_auth") != 0 ? true : false;
    }

    protected override LPCValue GetRewardData()
    {
        return ScriptM.Formula<LPCValue>("CALC_BINDING_PHONE_REWARD");
    }

    protected override void UpdateRewardBtn()
    {
        // Only exactly 1 enables the button; a value of 2 reports bound but leaves the button
        // disabled.
        if (ME.user.QueryAttrib("mobile_auth") == 1)
            EnableRewardBtn(true);
        else
            EnableRewardBtn(false);
    }

    protected override void GetReward()
    {
        if (ME.user.QueryAttrib("mobile_auth") != 1)
            return;

        CmdDoMobileAuthBonus.Go();
        NewBie.RecordNewbieOp("GetActivityReward", "BindingPhone");
    }

    public override void UpdateHint()
    {
        // Example: mobile_auth 1 with NewBie.Step 1399 gives hint 0; at step 1400 it gives 1.
        if (ME.user.QueryAttrib("mobile_auth") == 1 && NewBie.Step >= 1400)
        {
            UpdateMenuHint(1);
        }
        else
        {
            UpdateMenuHint(0);
        }
    }


    public  override void Init()
    {
        // Unlike UpdateHint this uses <= 1, so an unbound user (0) past step 1400 also sees the
        // hint.
        if ((ME.user.QueryAttrib("mobile_auth") <= 1) && NewBie.Step >= 1400)
        {
            menuHint.gameObject.SetActive(true);
        }
        else
        {
            menuHint.gameObject.SetActive(false);
        }
    }
}
