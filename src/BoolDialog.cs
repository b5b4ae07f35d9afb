/*
 * Shows a two-button confirm/cancel dialog built from the mapping in MenuM.CurrMenu. Start passes
 * its setup to Scheduler.Call, which looks up child widgets by name, fills the title, button
 * labels, content and tip with localized fallbacks, and shows or hides a reward entry. Clicking a
 * button or pressing Return or Escape runs the assigned delegate, or else sends the first or
 * second entry of the menu's "items" through CmdSelectMenuItem. DestroyDialog is subscribed to
 * MsgM.eventDisconnect during setup and unsubscribed in OnDestroy.
 */
using UnityEngine;
using Logic;
using Logic.LPC;

public class BoolDialog : MonoBehaviour
{

    public delegate void Confirm();
    public delegate void Cancel();

    /// <summary>
    /// When set, these delegates replace the default item selection.
    /// </summary>
    public Confirm ConfirmHandler;
    public Cancel CancelHandler;

    GameObject itemOb;
    GameObject contentOb;
    GameObject tipOb;
    GameObject confirmButton ;
    GameObject cancelButton ;
    GameObject confirmName;
    GameObject cancelName;
    GameObject title;
    public CButton checkButton;
    public GameObject checkSprite;

    /// <summary>
    /// Only the check widgets' owners use this; nothing shown here reads it.
    /// </summary>
    public bool isCheck;

    /// <summary>
    /// Controls whether a confirm hides the menu before the confirm action runs; cancel always
    /// hides it.
    /// </summary>
    private bool doHide = true;
    /// <summary>
    /// Value formatted into the content label on each ShowTime tick.
    /// </summary>
    private int time;

    // Use this for initialization
    void Start()
    {
        Scheduler.Call(delegate()
        {
            contentOb = U3DUtil.FindChildDeep(gameObject, "content");
            tipOb = U3DUtil.FindChildDeep(gameObject, "tip");
            confirmButton = U3DUtil.FindChildDeep(gameObject, "confirmButton");
            cancelButton = U3DUtil.FindChildDeep(gameObject, "cancelButton");
            confirmName = U3DUtil.FindChildDeep(gameObject, "confirm");
            cancelName = U3DUtil.FindChildDeep(gameObject, "cancel");
            title=U3DUtil.FindChildDeep(gameObject,"Title");
            itemOb = U3DUtil.FindChildDeep(gameObject,"Item");
            // The dialog is driven entirely by the current menu mapping, so without one it closes
            // itself before touching any widget.
            LPCValue data = MenuM.CurrMenu;
            if (data==null)
            {
                MenuFactory.HideMenu();
                return;
            }

            if (data.AsMapping["time"] != null && !string.IsNullOrEmpty(data.AsMapping["time"].AsString))
            {
                time = int.Parse(data.AsMapping["time"].AsString);
                // Redraws the label every 0.1 seconds from the start, replacing the plain content
                // text set below.
                InvokeRepeating("ShowTime", 0, 0.1f);
            }

            if (data.AsMapping["time"] != null && !string.IsNullOrEmpty(data.AsMapping["time"].AsString))
            {
                time = int.Parse(data.AsMapping["time"].AsString);
                InvokeRepeating("ShowTime", 0, 0.1f);
            }

            if (data.AsMapping["title"]!=null&&!string.IsNullOrEmpty(data.AsMapping["title"].AsString))
            {
                title.GetComponent<UILabel>().text = data.AsMapping["title"].AsString;
            }
            else
            {
                title.GetComponent<UILabel>().text = L.BoolDIALOG_1;
            }
            if (data.AsMapping["okName"] != null && !string.IsNullOrEmpty(data.AsMapping["okName"].AsString))
            {
                confirmName.GetComponent<UILabel>().text = data.AsMapping["okName"].AsString;
            }
            else
            {
                confirmName.GetComponent<UILabel>().text = L.DIALOG_1;
            }
            if (data.AsMapping["cancelName"] != null && !string.IsNullOrEmpty(data.AsMapping["cancelName"].AsString))
            {
                cancelName.GetComponent<UILabel>().text = data.AsMapping["cancelName"].AsString;
            }
            else
            {
                cancelName.GetComponent<UILabel>().text = L.DIALOG_2;
            }


            // The "content" key is read without a null check, unlike the other keys.
            contentOb.GetComponent<UILabel>().text = data.AsMapping["content"].AsString;
            // Leading newlines are stripped so the tip starts on its first line, and a missing tip
            // becomes an empty label.
            tipOb.GetComponent<UILabel>().text = deleteHeadChar(data.AsMapping["tip"] != null ? data.AsMapping["tip"].AsString : null,'\n');

            // doHide is false only when the key exists and its value is 0; a missing key or any
            // other value keeps hiding on confirm.
            if (data.AsMapping.ContainsKey("doHide") && data.AsMapping["doHide"].AsInt == 0)
            {
                doHide = false;
            }
            else
            {
                doHide = true;
            }
            if (data.AsMapping.ContainsKey("reward")&&data.AsMapping["reward"].IsMapping)
            {

                itemOb.SetActive(true);
                string id = data.AsMapping["reward"].AsMapping["bonus_type"].AsString;
                UITexture icon=U3DUtil.FindChildDeep(itemOb,"Icon").GetComponent<UITexture>();
                string iconName = Logic.RewardM.GetIconName(id);
                // The icon loads asynchronously, so the callback checks that the texture widget
                // still exists before assigning it.
                ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(iconName), delegate(UnityEngine.Object texture)
                {
                    if (icon != null)
                    {
                        icon.mainTexture = texture as Texture;
                    }

                },  ResourceCtr.PRIORITY.NORMAL,0);
                // The label shows the target name and amount after a color tag, e.g. amount 5
                // gives "... +5".
                U3DUtil.FindChildDeep(itemOb, "Name").GetComponent<UILabel>().text = string.Format("{0}{1} +{2}", "[ffc75a]", Logic.RewardM.GetTargetName(id), data.AsMapping["reward"].AsMapping["amount"].AsInt);
                UISprite color = U3DUtil.FindChildDeep(itemOb, "Color").GetComponent<UISprite>();
                LPCValue COLOR=data.AsMapping["reward"].AsMapping["color"];
                // Used when the reward has no color, which matches no case below, so the frame
                // sprite stays hidden.
                string ncolor = "[d9d9d9]";
                if (COLOR!= null)
                {
                    ncolor = ColorLPC.GetNGUIColor(COLOR.AsInt);
                }
                // Only the four listed color codes get a frame sprite; any other code hides it.
                switch (ncolor)
                {
                    case "[46bfb8]":
                        color.gameObject.SetActive(true);
                        color.spriteName = "图标（蓝）";
                        break;
                    case "[e4751b]":
                        color.gameObject.SetActive(true);
                        color.spriteName = "图标（暗金）";
                        break;
                    case "[ffc75a]":
                        color.gameObject.SetActive(true);
                        color.spriteName = "图标（黄）";
                        break;
                    case "[b6ff83]":
                        color.gameObject.SetActive(true);
                        color.spriteName = "图标（绿）";
                        break;
                    default:
                        color.gameObject.SetActive(false);
                        break;
                }

            }
            else
            {
                itemOb.SetActive(false);
            }
            confirmButton.AddComponent<CButtonLightEffect>();
            cancelButton.AddComponent<CButtonLightEffect>();
            confirmButton.AddComponent<ButtonClickEffect>();
            cancelButton.AddComponent<ButtonClickEffect>();

            CButton button = confirmButton.GetComponent<CButton>();

            button.ClickHandler += ConfirmClickHandler;

            button = cancelButton.GetComponent<CButton>();

            button.ClickHandler += CancelClickHandler;

            // Lets a lost connection close the dialog; OnDestroy removes this subscription.
            MsgM.eventDisconnect += DestroyDialog;
        });
    }
    /// <summary>
    /// Drops only the leading run of srcChar and keeps the rest, e.g. "\n\nab\nc" gives "ab\nc";
    /// null or empty input gives an empty string.
    /// </summary>
    private string deleteHeadChar(string srcStr,char srcChar)
    {
        if (string.IsNullOrEmpty(srcStr))
        {
            return string.Empty;
        }

        string destStr = string.Empty;


        int index = 0;

        while (index < srcStr.Length && srcStr[index] == srcChar)
        {
            index++;
        }
        for (; index < srcStr.Length; index++)
        {
            destStr += srcStr[index].ToString();
        }

        return destStr;
    }
 

    /// <summary>
    /// Each tick checks the local hour first: during hour 5 the dialog is destroyed and the repeat
    /// is stopped instead of updating the label.
    /// </summary>
    private void ShowTime()
    {
        int hour = System.DateTime.Now.Hour;
        if (hour == 5)
        {
            Destroy(MenuFactory.dialog);
            CancelInvoke("ShowTime");
            return;
        }
        contentOb.GetComponent<UILabel>().text =string.Format(L.HumanInvade_26, Logic.GameUtil.GetTimeSpan(time));
    }

    void OnDestroy() { MsgM.eventDisconnect -= DestroyDialog; }

    /// <summary>
    /// Cancels the repeating ShowTime so it does not keep firing for a destroyed dialog.
    /// </summary>
    void DestroyDialog()
    {
        SoundPlay.Play("ef_btn_001", false, false);
        Destroy(gameObject);
        CancelInvoke("ShowTime");
    }

    /// <summary>
    /// Keyboard shortcuts reuse the click handlers with a null button, so the handlers must not
    /// depend on that argument.
    /// </summary>
    void Update()
    {
        Scheduler.Call(delegate()
        {
            if (Input.GetKeyDown(KeyCode.Escape)) { CancelClickHandler(null); }
            if (Input.GetKeyDown(KeyCode.Return)) { ConfirmClickHandler(null); }
        });
    }

    /// <summary>
    /// The menu is hidden before the confirm action runs, so the action still reads the current
    /// menu unless doHide hid it.
    /// </summary>
    void ConfirmClickHandler(GameObject button)
    {
        if (doHide)
        {
            MenuFactory.HideMenu();
        }
            
        if (ConfirmHandler != null)
        {
            ConfirmHandler();
        }
        else
        {
            DefaultComfirmHandle();
        }
    }

    /// <summary>
    /// Unlike confirm, the cancel action runs first and the menu is always hidden afterward.
    /// </summary>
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

        MenuFactory.HideMenu();
    }

    /// <summary>
    /// Confirm selects entry 0 of "items"; nothing happens when there is no menu or no items.
    /// </summary>
    void DefaultComfirmHandle()
    {
        LPCValue data = MenuM.CurrMenu;

        if (data == null || data.AsMapping["items"] == null)
            return;

        Operation.CmdSelectMenuItem.Go(data.AsMapping["items"].AsArray[0]);
       
    }

    /// <summary>
    /// Cancel selects entry 1 of "items", so the default cancel path needs at least two entries.
    /// </summary>
    void DefaultCancelHandle()
    {
        LPCValue data = MenuM.CurrMenu;

        if (data == null || data.AsMapping["items"] == null)
            return;

        Operation.CmdSelectMenuItem.Go(data.AsMapping["items"].AsArray[1]);

    }
}
