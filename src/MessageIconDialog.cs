/*
 * Drives the icon message popup that MessageM creates. It closes itself when its background button
 * is clicked, the mouse is pressed or Return is hit, and also on login success or disconnect,
 * firing OnDestroyEvent before destroying the object. Each frame it feeds MessageM's display
 * timer, and on destruction it clears MessageM's text queue.
 */
using UnityEngine;
using Logic;

/// <summary>
/// 消息弹窗-带图标
/// </summary>
public class MessageIconDialog : MonoBehaviour {
	
	public delegate void OnDestroyHandler();

    public GameObject bgChangeOb;
	public UILabel infoTitle;
	public UILabel contentOb;
	public UITexture funIcon;
	
	public OnDestroyHandler OnDestroyEvent;
	
	public static MessageIconDialog instance;

	void Awake(){
		Scheduler.Call(delegate{
			instance = this;
			DontDestroyOnLoad(gameObject);
			ME.eventLoginOK += DestroyDialog;
			MsgM.eventDisconnect += DestroyDialog;

            CButton tBtn = bgChangeOb.GetComponent<CButton>();
            tBtn.ClickHandler += ClickHandler;
		});
	}
	
	void Update(){
		Scheduler.Call(delegate {
			MessageM.ForceUpdate();
			
			if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Return)) {
				DestroyDialog();
			}
		});
	}
	
	void OnDestroy(){
		Scheduler.Call(delegate{
			SoundPlay.Play("ef_btn_001", false, false);
			
			MessageM.Clear();
			ME.eventLoginOK -= DestroyDialog;
			MsgM.eventDisconnect -= DestroyDialog;
		});
	}
	
	void DestroyDialog(){
		if (OnDestroyEvent != null) {
			OnDestroyEvent();
		}
		
		Destroy(gameObject);
	}
	
	void ClickHandler(GameObject ob){
		MessageM.Update();
		DestroyDialog();
	}
}
