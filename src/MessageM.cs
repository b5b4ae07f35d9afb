/*
 * Keeps a static queue of message texts and shows the queue head in one shared dialog object,
 * which is either a text dialog or an icon dialog. ShowMessage adds a text and opens the text
 * dialog when none is open and no scene is loading. Update drops the head and shows the next text,
 * destroying the dialog once the queue is empty. ForceUpdate adds up frame time and advances the
 * queue once that total reaches _persist_secs. After each scene load, Recover reopens a pending
 * message.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 弹窗系统
/// </summary>
public class MessageM {
	public static GameObject dialog;
	
	private static List<string> _text_list = new List<string>();
	/// <summary>
	/// Seconds the current message has been shown; ShowMessage resets it to zero whenever it fills
	/// a text dialog.
	/// </summary>
	private static float _time_stamp = 0;
	/// <summary>
	/// Display limit of 3600 seconds, so ForceUpdate only advances the queue after an hour of
	/// accumulated frame time.
	/// </summary>
	private static float _persist_secs = 3600;
	
	static MessageM(){
		SceneM.eventLoaded += OnLoaded;
	}
	
	private static void OnLoaded(string scene){
		Recover();
	}
	
	public static void ShowMessage(string text){
		_text_list.Add(text);
		
		// While a scene is loading the text only waits in the queue; the scene-loaded handler
		// calls Recover to show it later.
		if (dialog == null && !SceneM.IsLoading) {
			ShowMessage();
		}
	}
    
    public static void UpdataText(string text){
        if (dialog == null) {
            return;
        }
        
        MessageDialog tDialog = dialog.GetComponent<MessageDialog>();
        if (tDialog == null) {
            return;
        }
        
        // The label is replaced only when its current text contains L.HumanInvade_0, so other
        // messages are left as they are.
        if (tDialog.contentOb.text.IndexOf(L.HumanInvade_0) == -1) {
            return;
        }
        
        tDialog.contentOb.text = text;
    }
	
	public static void Update(){
		if (_text_list.Count > 0) {
			_text_list.RemoveAt(0);
		}
		
		ShowMessage();
	}
	
	public static void ForceUpdate(){
		_time_stamp += Time.deltaTime;
		
		if (_time_stamp < _persist_secs) {
			return;
		}
		
		Update();
	}
	
	public static void Recover(){
		if (_text_list.Count < 1) {
			return;
		}
		
		// Reopening must not restart the timer: the elapsed time is saved and restored around
		// ShowMessage, which would otherwise reset it to zero.
		if (_time_stamp < _persist_secs && dialog == null) {
			float time_stamp = _time_stamp;
			ShowMessage();
			_time_stamp = time_stamp;
		}
	}
	
	public static void Clear(){
		_text_list.Clear();
	}
	
	private static void ShowMessage(){
		if (_text_list.Count < 1) {
			if (dialog != null) {
				GameObject.Destroy(dialog);
				dialog = null;
			}

			return;
		}
		
		string text = _text_list[0];
		
		if (dialog == null) {
			// The new dialog is parented under the scene object named "Model"; a prefab without
			// MessageDialog throws.
			GameObject prefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/dialog/msgDialog");
			dialog = GameObjectLoader.Instantiate(prefab, GameObject.Find("Model").transform);
			
			MessageDialog mDialog = dialog.GetComponent<MessageDialog>();
			
			if (mDialog == null) {
				throw new System.Exception("missing component");
			}
			
			mDialog.contentOb.text = text;
			
			_time_stamp = 0;
		}else{
			MessageDialog mDialog = dialog.GetComponent<MessageDialog>();
			
			// An icon dialog is open: the queued texts wait, and closing it drops them.
			if (mDialog == null) {
				return;
			}
			
			mDialog.contentOb.text = text;
			
			_time_stamp = 0;
		}
	}
	
	/// <summary>
	/// 消息弹窗-带图标
	/// </summary>
	public static void ShowIconMessage(string title,string cnt,string[] icon){
		// Any open dialog, text or icon, is replaced; queued texts are kept and wait behind this
		// one.
		if (dialog != null) {
			GameObject.Destroy(dialog);
			dialog = null;
		}
		
		GameObject prefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/dialog/msgIconDialog");
		
		dialog = GameObjectLoader.Instantiate(prefab, GameObject.Find("Model").transform);
		
		MessageIconDialog mDialog = dialog.GetComponent<MessageIconDialog>();
		
		if (mDialog == null) {
			throw new System.Exception("missing component");
		}
		
		mDialog.infoTitle.text = title;
		mDialog.contentOb.text = cnt;
		
		GameObject refIconOb = mDialog.funIcon.gameObject;
		List<GameObject> icons = new List<GameObject>(){refIconOb};
		// The prefab's own icon is the first entry; one clone is added for each further path.
		for (int i=1;i<icon.Length;++i) {
			icons.Add(GameObjectLoader.InstantiateLayer(refIconOb,refIconOb.transform.parent));
		}
		for (int i=0;i<icons.Count;++i){
			// A per-iteration copy, so each download callback writes to its own icon.
			int index = i;
			int x;
			// Icons sit 70 units apart, centred on x = 0. With 3 icons (half = 1), index 1 is the
			// centre at 0, index 0 gets -35*(3-1-0) = -70 and index 2 gets 35*(2-1)*2 = 70. With 4
			// icons (half = 2) the positions are -105, -35, 35 and 105.
			if(icons.Count%2==1 && index==Mathf.FloorToInt(icons.Count/2)){
				x=0;
			}else if(index<Mathf.FloorToInt(icons.Count/2)){
				x=-35*(icons.Count-1-index*2);
			}else if (icons.Count%2 == 1) {
				x = 35*(index-Mathf.FloorToInt(icons.Count/2))*2;
			}else {
				x = 35*((index+1-Mathf.FloorToInt(icons.Count/2))*2-1);
			}
			icons[index].transform.localPosition = new Vector3(x,icons[index].transform.localPosition.y,icons[index].transform.localPosition.z);
			ResourceCtr.DownLoad(icon[index], delegate(Object texture) {
				if (texture != null) {
					icons[index].GetComponent<UITexture>().mainTexture = texture as Texture;
				}
			},ResourceCtr.PRIORITY.HIGHT,300);
		}
	}
}
