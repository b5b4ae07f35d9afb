/*
 * A text entry dialog. ShowInputDialog instantiates the prefab, attaches the caller's confirm
 * callback and title, and picks the prompt by whether the player leads a group. Confirm passes the
 * typed text and cancel calls CancelHandler; either one, or a disconnect event, destroys the
 * dialog.
 */
using UnityEngine;

public class InputDialog : MonoBehaviour 
{
    public UIInput input;
    public CButton confirmBtn;
	public CButton cancelBtn;
    public UILabel title;
    public UILabel prompt;

    /// <summary>
    /// These are events, so outside code can only add or remove handlers; ShowInputDialog adds one.
    /// </summary>
    public event Confirm ConfirmHandler;
    public event Cancel CancelHandler;

    private void OnConfirmEventHandler(GameObject sender)
    {
        if (ConfirmHandler != null)
		{
            // Passes the input value rather than the text the label currently displays.
            ConfirmHandler(input.text);
        }
        Destroy(this.gameObject);
    }

    private void OnCancelEventHandler(GameObject sender)
    {
        if (CancelHandler != null)
		{
            CancelHandler();
        }
        Destroy(this.gameObject);
    }

    // Use this for initialization
    void Awake () 
	{
		Scheduler.Call(delegate()
		{
	        confirmBtn.ClickHandler += this.OnConfirmEventHandler;
	        cancelBtn.ClickHandler += this.OnCancelEventHandler;
	        // Unsubscribed in OnDestroy so the disconnect event keeps no reference to a destroyed
	        // dialog.
	        Logic.MsgM.eventDisconnect += DestroyDialog;
		});
	}

    void OnDestroy()
    {
        Logic.MsgM.eventDisconnect -= DestroyDialog;
    }

    void DestroyDialog()
    {
        Destroy(this.gameObject);
    }

    public delegate void Confirm(string content);

    public delegate void Cancel();

    public static void ShowInputDialog(string title, Confirm confirm)
    {
        var prefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/dialog/InputDialog");
        var dialog = GameObjectLoader.Instantiate(prefab, GameObject.Find("Model").transform);
        dialog.GetComponent<InputDialog>().ConfirmHandler += confirm;
        dialog.GetComponent<InputDialog>().title.text = title;
        // Non-leaders get one prompt text and group leaders the other.
        if (!GroupM.IsGroupLeader()) dialog.GetComponent<InputDialog>().prompt.text = L.InputDialog_1;
        else dialog.GetComponent<InputDialog>().prompt.text = L.InputDialog_2;
    }   
}
