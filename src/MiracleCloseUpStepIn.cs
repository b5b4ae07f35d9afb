/*
 * Plays the miracle close-up for the local user's own attacker or, when NpcForMiracle is set, for
 * an NPC attacker. StartPlay picks the camp's cameras, ground and frame objects, then _Play
 * switches them on, hides the combat background, loads the rank's god icon and plays the camera
 * node animation for at most 5 s before CleanStage hides everything again. While that animation
 * runs, its events arrive through MiracleCloseUpEvent and call AniEventSplitLine,
 * AniEventMiracleUI and AniEventClosed. isPending stays true from the start until the closing
 * event or cleanup; isPlaying stays true until cleanup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Logic;

public class MiracleCloseUpStepIn : MonoBehaviour 
{
	public static MiracleCloseUpStepIn instance;
	public bool isPlaying = false;
	public bool isPending = false;

	/// <summary>
	/// The scene's top-level background, hidden during the close-up and shown again by CleanStage.
	/// </summary>
	private GameObject combatBg;
	public float fadeSpeed = 4;
	public bool NpcForMiracle = true;

	public float debugFlag = 0;

	//init
	private GameObject uiNode;
	private GameObject bgNode;
	private GameObject coverBgD;

	//for uiPlay
	private GameObject godIcon;
	private GameObject godEffect;
	
	private GameObject cloud1;
	private GameObject cloud2;
	private GameObject cloud3;

	//for cameraPlay
	private GameObject cameraNode;
	private GameObject frame;
	private GameObject rightLine;
	private GameObject miracleUI;
	
	private GameObject cameraD;
	private GameObject cameraL;
	private GameObject cameraR;
	private int godRank = 1;
	private bool attackerCamp = true;
	private bool rightLineShow = false;

	public float rightLineTexChangeMin = 0.1f;
	public float rightLineTexChangeMax = 0.5f;
	/// <summary>
	/// Cleared when the god effect is blocked by PhoneTool or fails to load.
	/// </summary>
	private bool godEffectResult = true;
	private float rightLineChangeTime = 1.0f;
	private bool odd = true;

	public static bool IsEnd{
		get{
			return instance==null || !instance.isPlaying;
		}
	}

	public static bool IsPending
	{
		// True from StartPlay until the closing animation event or CleanStage clears it.
		get {return instance != null && instance.isPending;}
	}

	/// <summary>
	/// Called from the animation's closing event; needs a registered instance.
	/// </summary>
	public static void  AniEventClosed()
	{
		instance.isPending = false;
	}

	void Awake()
	{
		// Registration and lookups run inside the Scheduler.Call delegate, so Play stays a no-op
		// until that delegate has run.
		Scheduler.Call(delegate() {
			instance = this;
			uiNode = U3DUtil.FindChild(gameObject, "UI");
			bgNode = U3DUtil.FindChild(gameObject, "Ground");
			godIcon = U3DUtil.FindChild(uiNode, "Miracle/GodIcon");
			combatBg = GameObject.Find("/background");
			
			cameraNode = U3DUtil.FindChild(gameObject, "CameraNode");

			cloud1 = U3DUtil.FindChild(uiNode, "Miracle/Cloud1");
			cloud2 = U3DUtil.FindChild(uiNode, "Miracle/Cloud2");
			cloud3 = U3DUtil.FindChild(uiNode, "Miracle/Cloud3");

			miracleUI = U3DUtil.FindChild(uiNode, "Miracle");
		});
	}

	public static void Play(Dictionary<string, object> playInfo)
	{
		if (instance != null){
			instance.StartPlay(playInfo);
		}
	}

	void StartPlay(Dictionary<string, object> playInfo)
	{
		// playInfo must contain a "sources" entry; a missing key makes the dictionary indexer
		// throw, while a non-list value or an empty list just returns.
		List<string> sources = playInfo["sources"] as List<string>;
		if (sources == null || sources.Count < 1){return;}
		
		Char attacker = CombatM.GetFighter(sources[0]) as Char;
		if (attacker==null){return;}
		
		//区分进攻队列和防守队列
		if (PropertyM.IsUser(attacker)){
			if (attacker.GetName() != ME.user.GetName()){return;}
		}else{
			if (NpcForMiracle == false){return;}
		}
		
		// Final actor type 1 counts as the attacker camp and selects the first set of cameras,
		// ground and frame in initEnv.
		attackerCamp = (1 == CombatM.GetFinalActorType(attacker.Query<int>("actor_type")));

		//读取神像等级
		if (playInfo.ContainsKey("rank")){
			// godRank persists between plays: rank 3 on one play and no "rank" entry on the next
			// keeps 3, and it is 1 before any rank arrives.
			godRank = (int)playInfo["rank"];
		}
		
		// initEnv must run before _Play starts, because _Play and the split-line event use the
		// objects it selects.
		initEnv();

		isPlaying = true;
		isPending = true;
		
		Coroutine.DispatchService( _Play(),  gameObject, delegate {
			CleanStage();
		});
	}
	
	private void initEnv()
	{
		// CameraL is shared by both camps; the defending camp uses the objects suffixed 2.
		if (attackerCamp == true){
			cameraD = U3DUtil.FindChild(gameObject, "CameraNode/CameraD");
			cameraL = U3DUtil.FindChild(gameObject, "CameraNode/CameraL");
			cameraR = U3DUtil.FindChild(gameObject, "CameraNode/CameraR");

			coverBgD = U3DUtil.FindChild(bgNode, "BgD");

			frame = U3DUtil.FindChild(gameObject, "Frame");
			rightLine = U3DUtil.FindChild(uiNode, "SpeedLine/RightLine");
			
		}else{
			cameraD = U3DUtil.FindChild(gameObject, "CameraNode/CameraD2");
			cameraL = U3DUtil.FindChild(gameObject, "CameraNode/CameraL");
			cameraR = U3DUtil.FindChild(gameObject, "CameraNode/CameraR2");

			coverBgD = U3DUtil.FindChild(gameObject, "Ground/BgD2");

			frame = U3DUtil.FindChild(gameObject, "Frame2");
			rightLine = U3DUtil.FindChild(uiNode, "SpeedLine/RightLine2");
		}
	}
	

	public void AniEventMiracleUI()
	{
		Coroutine.DispatchService( _ShowMiracleUI(),  gameObject);
	}

	/// <summary>
	/// Needs initEnv to have set frame; the shade-in coroutine starts on both show and hide.
	/// </summary>
	public void AniEventSplitLine(bool show)
	{
		if (frame != null){
			frame.SetActive(show);
			rightLineShow = show;
			Coroutine.DispatchService( _RightLineShadeIn(),  gameObject);
		}
	}

	/// <summary>
	/// Runs at the end of _Play and again from the completion callback; its steps only hide or
	/// destroy objects, so repeating it leaves the same hidden state.
	/// </summary>
	private void CleanStage()
	{
		isPlaying = false;
		isPending = false;
		
		if(frame != null){
			frame.SetActive(false);
		}
		
		GameObject[] havecamObList = {cameraD, cameraR, cameraL};
		foreach (GameObject camOb in havecamObList ){
			if (camOb != null){
				camOb.SetActive(false);
			}	
		}
		
		if (combatBg != null){
			combatBg.SetActive(true);
		}
		
		if (coverBgD != null){
			coverBgD.SetActive(false);
		}
		
		if (bgNode != null){
			bgNode.SetActive(false);
		}
		
		if (miracleUI != null){
			miracleUI.SetActive(false);
		}
		
		// Destroys children named GodIcon(Clone) that are still under the miracle UI.
		foreach (Transform miracleItem in miracleUI.transform){
			if (miracleItem.name == "GodIcon(Clone)"){
				Destroy(miracleItem.gameObject);	
			}
		}
		
		if (uiNode != null){
			uiNode.SetActive(false);
		}
	}

	

	private IEnumerator _Play()
	{
		// Only CameraD and CameraL are switched on here; CleanStage switches CameraR off as well.
		GameObject[] camObList = {cameraD, cameraL};
		foreach (GameObject camOb in camObList){
			camOb.SetActive(true);
		}
		
		uiNode.SetActive(true);
		if (bgNode != null){
			bgNode.SetActive(true);
		}
		if (coverBgD != null){
			coverBgD.SetActive(true);
		}
		combatBg.SetActive(false);

		float now = GameUtil.Tick;
		
		//获取神像图片
		if( godIcon != null ){
			// Clearing the texture first keeps the previous rank's image from showing while the
			// new one downloads; the callback rechecks godIcon because the download finishes
			// later.
			godIcon.GetComponent<UITexture>().mainTexture = null;
			ResourceCtr.DownLoad(MiracleM.GetGodHalfIcon(godRank), delegate(Object ob) {
				if( godIcon!=null ){
					godIcon.GetComponent<UITexture>().mainTexture = ob as Texture;
				}
			}, ResourceCtr.PRIORITY.HIGHT);
		}

		//播放动画
		try{
			cameraNode.animation.Play("MiracleCloseupAnim");
		}catch(System.Exception){}

		now = Time.time;
		// Waits for the animation to stop, capped at 5 s.
		while (Time.time - now < 5.0f && cameraNode.animation.IsPlaying("MiracleCloseupAnim")){
			yield return null;
		}

		//播放结束 清除界面
		CleanStage();
		yield return null;
	}

	//获取神像闪光效果
	private void GetGodEffect(string effectPath){
		//删除, 避免叠加
		if (godEffect != null){
			DestroyImmediate(godEffect);
			godEffect = null;
		}
		
		// user_god and temp_god ranks get no glow effect, though any earlier effect has already
		// been removed above.
		if (MiracleM.GetGodType(godRank)== "user_god" || MiracleM.GetGodType(godRank)== "temp_god" ){
			return ;
		}
		
		Transform target = godIcon.transform.parent;
		Vector3 pos = MiracleM.GetEffectOffset(godRank);
		
		ResourceCtr.DownLoad(effectPath, delegate (Object ob){
			//检查是 是否需要屏蔽
			if (ob == null || target == null || this == null){return;}
			if (PhoneTool.CheckPlayEffect(ob as GameObject))
			{
				godEffectResult = false;return ;
			}
			godEffect = GameObjectLoader.InstantiateLayer (ob as GameObject,target);
			if (godEffect != null){
				// A zero offset falls back to the parent's origin; either way z gets +20, e.g.
				// offset (5, 10, 0) gives (5, 10, 20).
				if (pos != Vector3.zero){
					godEffect.transform.localPosition= new Vector3(pos.x, pos.y, pos.z + 20);
				}else {
					godEffect.transform.localPosition= new Vector3(0, 0, 20);
				}
				godEffect.transform.Rotate (new Vector3(0, 180, 0));
			}
		},delegate(Object ob) {
			godEffectResult = false;
		}, ResourceCtr.PRIORITY.HIGHT);
		
	}

	private IEnumerator _ShowMiracleUI()
	{
		miracleUI.SetActive(true);
		if (cloud1 != null){
			cloud1.GetComponent<MoveLine>().Play();
		}
		if (cloud2 != null){
			cloud2.GetComponent<MoveLine>().Play();
		}
		if (cloud3 != null){
			cloud3.GetComponent<MoveLine>().Play();
		}

		//神像显示动画
		GameObject icon = U3DUtil.FindChild(miracleUI, "GodIcon");
		//播放进场动画, 同时开始循环动画
		foreach (NGUI_Fade fade in icon.GetComponents<NGUI_Fade>()){
			// Each "in" fade plays to its end before the next one starts, so several in-fades run
			// in sequence.
			if (fade.flag == "in" && fade.name != "clone"){
				fade.Play();
				while (!fade.isEnd){yield return null;}
			}
		}

		// The out and ext effects each run on their own icon copy, the ext one starting 300 ms
		// after the out one, while the original icon stays in place.
		Coroutine.DispatchService( _MiracleIconFade(0), gameObject, null);
		yield return new WaitForMSeconds(300);
		Coroutine.DispatchService( _MiracleIconFade(1), gameObject, null);
	}

	//神像ui效果动画播放
	private IEnumerator _MiracleIconFade(int flag)
	{ //0.out动画  1.ext动画 
		// Plays the first matching fade and reduce on a fresh copy, waits for both, then destroys
		// the copy.
		GameObject icon = U3DUtil.FindChild(miracleUI, "GodIcon");
		GameObject clone = GameObjectLoader.InstantiateLayer(icon, miracleUI.transform);

		NGUI_Fade[] fadeList = clone.GetComponents<NGUI_Fade>();
		NGUI_Fade fade = null;
		Reduce[] reduceList = clone.GetComponents<Reduce>();
		Reduce reduce = null;
		foreach (NGUI_Fade fadeItem in fadeList){
			if (!clone.activeInHierarchy){break;}
			if (flag == 0 && fadeItem.flag == "out"){
				fade = fadeItem;
				fade.Play();break;
			}else if (flag == 1 && fadeItem.flag == "ext"){
				fade = fadeItem;
				fade.Play();break;
			}
		}
		foreach (Reduce reduceItem in reduceList){
			if (!clone.activeInHierarchy){break;}
			if (flag == 0 && reduceItem.flag == "out"){
				reduce = reduceItem;
				reduce.Play();break;
			}else if (flag == 1 && reduceItem.flag == "ext"){
				reduce = reduceItem;
				reduce.Play();break;
			}
		}
		// Unity's bool conversion of a component is false when it is missing or destroyed, so a
		// copy without a matching effect skips the wait.
		if (fade){while (fade && !fade.isEnd){yield return null;}}
		if (reduce){while (reduce && !reduce.isEnd){yield return null;}}
		if (clone != null){
			Destroy(clone);
		}
	}

	//黑线淡入
	private IEnumerator _RightLineShadeIn()
	{
		GameObject thread = U3DUtil.FindChild(frame, "MiracleBThread");
		
		float alpha = 0;
		
		Renderer renderer = thread.GetComponent<MeshRenderer>();
		
		Color c = renderer.material.color;
		while( alpha < 1.0f ){
			// At fadeSpeed 4 the thread line reaches full alpha in about 0.25 s.
			alpha += Time.deltaTime * fadeSpeed;
			
			renderer.material.color = new Color(c.r, c.g, c.b, alpha );
			
			yield return null;
		}
	}
}
