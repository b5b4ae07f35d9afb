/*
 * A message popup that persists across scenes. Awake publishes the instance, keeps it across scene
 * loads and closes it on login success. Each frame it updates MessageM, and a mouse press or
 * Return starts closing. DestroyDialog fires OnDestroyEvent and starts the end animation, whose
 * OnEndAnimation callback destroys the object; OnDestroy then clears MessageM and unsubscribes.
 */
using UnityEngine;

public class MessageDialog : MonoBehaviour
{
    public delegate void OnDestroyHandler();

    public GameObject bgChangeOb;
    public UILabel contentOb;
    public SwfChangeScale scaleScript;
    public OnDestroyHandler OnDestroyEvent;

    public static MessageDialog instance;

    void Awake()
    {        
        Scheduler.Call(delegate()
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
            Logic.ME.eventLoginOK += DestroyDialog;
        });
    }

    // Update is called once per frame
    void Update() 
	{	
		Scheduler.Call(delegate()
		{
			MessageM.ForceUpdate();
	        if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Return))
	        {
	        	DestroyDialog();
	        }
		});	
    }

    void OnDestroy()
    {
        Scheduler.Call(delegate()
        {
            SoundPlay.Play("ef_btn_001", false, false);
            MessageM.Clear();
            Logic.ME.eventLoginOK -= DestroyDialog;
            Logic.MsgM.eventDisconnect -= DestroyDialog;
        });
    }

    void DestroyDialog()
    {
        if (OnDestroyEvent != null)
        {
            OnDestroyEvent();
        }
        // OnEndAnimation is passed by name as a string, so that method must keep its name for the
        // dialog to close.
        scaleScript.StartEndAnimation(gameObject, "OnEndAnimation");
    }

    void OnEndAnimation()
    {
        Destroy(this.gameObject);
    }
}
