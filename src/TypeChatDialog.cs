/*
 * Chat input dialog with a channel switch. ShowChatDialog instantiates it with the input disabled,
 * and Start re-enables and focuses the input a frame later. Confirm passes the text and send type
 * to subscribers before destroying the dialog. The channel index is kept in ChatUIM, so it
 * persists between dialogs and decides the send type.
 */
using System.Collections;
using Logic.LPC;
using System.Collections.Generic;
using Logic;
using UnityEngine;
using System;
using System.Linq;
using System.Security.Cryptography;


public class TypeChatDialog : MonoBehaviour {
	
	public delegate void Confirm(string text,int sendType);
	public delegate void Cancel();
	
	public event Confirm ConfirmHandler;
	public event Cancel CancelHandler;
	
	public UIInput input;
	public CButton confirmBtn;
	public CButton cancelBtn;
	public CButton typeSwitchBtn;
	public UILabel title;
		
	private List<string> typeSprite;

	static int curTypeIndex
	{
		get{return ChatUIM.typeChatIndex;}
		set{ChatUIM.typeChatIndex = value;}
	}
	
	static int sendType
	{
		get{return ChatUIM.uiForSendType;}
		set{ChatUIM.uiForSendType = value;}
	}

	void OnConfirmEventHandler(GameObject sender){
			if(ConfirmHandler != null)
				ConfirmHandler(input.text,sendType);
		Destroy(gameObject);					
	}
	
	void OnCancelEventHandler(GameObject sender){
		if(CancelHandler != null)
			CancelHandler();
		Destroy(gameObject);	
	}

	void Awake(){
		input.maxChars = 100;
			confirmBtn.ClickHandler += OnConfirmEventHandler;
			cancelBtn.ClickHandler += OnCancelEventHandler;
		if(CrossWar.inTeam)
		{
			typeSprite = new List<string>{
				"世界-跨服频道",
				"聊天-跨服频道",
				"队伍-跨服频道"
			};
			// A value of -1 marks no saved channel; in a team the default is the third entry.
			if(curTypeIndex == -1)
				curTypeIndex = 2;
		}
		else
		{
			typeSprite = new List<string>{
				"世界-跨服频道",
				"聊天-跨服频道"
			};
			// Outside a team only two entries exist, so a saved index of 2 also falls back to
			// entry 1.
			if(curTypeIndex == -1 || curTypeIndex >= typeSprite.Count)
				curTypeIndex = 1;
		}
		typeSwitchBtn.ClickHandler += (sender)=>{
			curTypeIndex ++;
			// Wraps to 0 after the last entry.
			if(curTypeIndex >= typeSprite.Count)
				curTypeIndex = 0;
			SetSprite();
		};
		SetSprite();

			MsgM.eventDisconnect += DestroyDialog;
	}

	void SetSprite()
	{
		if(typeSwitchBtn.gameObject.GetComponent<UISprite>() != null)
		{
			typeSwitchBtn.gameObject.GetComponent<UISprite>().spriteName = typeSprite[curTypeIndex];
		}
	   // Index 2 sends with type 1, index 1 with type 8, and index 0 with type 3.
	   if(curTypeIndex == 2)
		{
			sendType = 1;
		}
		else if(curTypeIndex == 1)
		{
			sendType = 8;
		}
		else
		{
			sendType = 3;
		}
	}
	
	IEnumerator Start() {
		yield return 1;
		input.enabled=true;
		input.selected=true;
	}
	
	void OnDestroy(){
		// Unsubscribes so a later disconnect does not call into this destroyed dialog.
		MsgM.eventDisconnect -= DestroyDialog;
	}
	
	
	void DestroyDialog(){
 		Destroy(gameObject);
	}	
	
	void Update(){
		Scheduler.Call(()=>{
		if(Input.GetKeyDown(KeyCode.Escape)){
			OnCancelEventHandler(null);
		}
		// for other platform
		if(Input.GetKeyDown(KeyCode.Return) ||  Input.GetKeyDown(KeyCode.KeypadEnter)) {
			// Enter confirms only when the input has focus; otherwise focus is restored after 0.1
			// seconds.
			if(!input.selected){
				new Timer("TypeChatDialog",0.1f,new Task(DelayUpdate));
			}else
				OnConfirmEventHandler(null);
		}
		});
	}
	
	void DelayUpdate(object para, object[] list)
	{
		// Skips when the dialog was destroyed during the delay or the input already has focus
		// again.
		if(this == null || input.selected == true)
			return;
		UICamera.selectedObject = input.gameObject;
		input.selected = true;
	}

	public static void ShowChatDialog(string title, Confirm confirm)
	{
		GameObject modelRoot = GameObject.Find("Model");
		GameObject prefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/dialog/TypeChatDialog");
		GameObject go = GameObjectLoader.InstantiateLayer(prefab,modelRoot.transform);
		
		go.GetComponent<TypeChatDialog>().ConfirmHandler += confirm;
		go.GetComponent<TypeChatDialog>().title.text = title;
		go.GetComponent<TypeChatDialog>().input.enabled = false;//此参数为了防止切换输入时的回车问题
		go.GetComponent<ChatDialog>().input.maxChars = 100;
	}
}
