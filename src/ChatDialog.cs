/*
 * A chat entry dialog. ShowChatDialog instantiates the prefab, attaches the confirm callback and
 * title, and disables the input; Start re-enables and focuses the input one frame later. Confirm
 * (button or Return) passes the typed text, and cancel (button or Escape) calls CancelHandler;
 * both then destroy the dialog, as does a disconnect event. The static isActive flag is set on
 * show and cleared in OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChatDialog : MonoBehaviour 
{
	public static bool isActive = false; 
	public UIInput input;
    public CButton confirmBtn;
	public CButton cancelBtn;
    public UILabel title;
    public UILabel content;

    public event Confirm ConfirmHandler;
    public event Cancel CancelHandler;

    private void OnConfirmEventHandler(GameObject sender)
    {
        if (ConfirmHandler != null)
		{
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
        confirmBtn.ClickHandler += this.OnConfirmEventHandler;
        cancelBtn.ClickHandler += this.OnCancelEventHandler;
        Logic.MsgM.eventDisconnect += DestroyDialog;
	}

    IEnumerator Start()
    {
        isActive = true;
        // Waits one frame before enabling and selecting the input, which ShowChatDialog left
        // disabled.
        yield return 1;
        input.enabled = true;
        input.selected = true;
    }

    void OnDestroy()
    {
        Logic.MsgM.eventDisconnect -= DestroyDialog;
        isActive = false;
    }

    void DestroyDialog()
    {
        Destroy(gameObject);
    }
    // Update is called once per frame
    void Update () 
	{
		Scheduler.Call(delegate()
		{
	        if (Input.GetKeyDown(KeyCode.Escape))
	        {
	        	OnCancelEventHandler(null);	
	        }
	        if (Input.GetKeyDown(KeyCode.Return))
	        {
	        	OnConfirmEventHandler(null);
	        }
		});
	}

    public delegate void Confirm(string content);

    public delegate void Cancel();

	public static void ShowChatDialog(string title, Confirm confirm)
    {
        var mainRoot = GameObject.Find("Model");
        var prefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/dialog/ChatDialog");; 
        var dialog = GameObjectLoader.Instantiate(prefab, mainRoot.transform);
        dialog.GetComponent<ChatDialog>().ConfirmHandler += confirm;
        dialog.GetComponent<ChatDialog>().title.text = title;

        dialog.GetComponent<ChatDialog>().input.enabled = false;
		dialog.GetComponent<ChatDialog>().input.maxChars = 100;
		// Set here as well as in Start, so the flag is already true before the new dialog's Start
		// runs.
		isActive = true;
    }
}
