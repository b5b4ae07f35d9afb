/*
 * Drives a character's stand, move, random-idle, attack and death animations from its model row
 * and from status events. ChangeState maps a state name to a clip and falls back to "stand" when
 * the clip is empty or missing. A random idle plays once, and a coroutine returns to stand after
 * the clip's length. Update counts standTime down while standing and picks a random idle every ten
 * seconds. Start subscribes to status updates, so a dead character whose TELEPORT status clears
 * plays a revive effect and stands again; OnDestroy unsubscribes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StateSwitchCtr : MonoBehaviour {

    /// <summary>
    /// Shared by every instance and downloaded on the first Start. While it is still null,
    /// PlayRevive does nothing.
    /// </summary>
    private static GameObject reviveEffect = null;

    private string _state = string.Empty;

    /// <summary>
    /// Seconds left before a random idle. It is reset to 10 whenever standing resumes.
    /// </summary>
    private float standTime = 10f;
    public void ChangeState(string state) {
        // A repeated state is ignored, so "stand" does not restart its clip. _state is set before
        // the later early returns, so a missing Animation or model still records the state.
        if (_state == state)
            return;

        _state = state;
        string anim = string.Empty;
        Animation ani = GetComponent<Animation>();
        if (ani == null)
            return;

        IRow model;
        CharModel charModel = GetComponent<CharModel>();
        if(charModel == null)
        	return;

        model = ModelM.GetModelInfo(charModel.modelID);
        if(model == null)
        	return;

        switch (state) {
            case "stand":
                standTime = 10;
                anim = model.Query<string>("stand");
                break;
            case "moving":
                anim = model.Query<string>("walk");
                break;
            case "stand_random":
                anim = model.Query<string>("stand_random_action");
                break;
            case "attack":
                anim = "map_attack";
                break;
            case "die":
                anim = "die";
                break;
            default:
                break;
        }

        //空串默认站立
        if (string.IsNullOrEmpty(anim)) {
            ChangeState("stand");
            standTime = 10f;
            return;
        }

        AnimationPlay ap = GetComponent<AnimationPlay>();
        if (ap == null)
            return;

        //不存在站立或者随机站立动作动作则默认站立
        if (!ap.Exist(anim)) {
            if (state != "stand")
                ChangeState("stand");

            standTime = 10f;
            return;
        }

        ap.Play(anim, 0.1f);

        // Only the random idle is one-shot; WaitAniEnd brings it back to stand when the clip ends.
        if (state == "stand_random")
            Coroutine.DispatchService(WaitAniEnd(anim),gameObject);
    }

    private void Start(){
    	Scheduler.Call(delegate(){
	        Logic.StatusM.eventStatusUpdated += StatusUpdate;

	        UserGO user = this.GetComponent<UserGO>();
	        if(user == null)
	        	return;

	        this.ChangeState("stand");

	        // A user that already has TELEPORT when spawned starts dead, and StatusUpdate revives
	        // it once the status clears.
	        if (Logic.Rid.FindObjectByRid(user.rid) != null && Logic.Rid.FindObjectByRid(user.rid).status.CheckStatus("TELEPORT"))
	            this.ChangeState("die");


	        if (reviveEffect == null) {
	            ResourceCtr.DownLoad("EffectPrefabs/ef_common_003", delegate(Object ob) {
	                reviveEffect = ob as GameObject;
	            },null,ResourceCtr.PRIORITY.NORMAL);
	        }
	   });
    }

    IEnumerator PlayRevive() {
        if (reviveEffect == null)
            yield break;

        GameObject effect = GameObjectLoader.InstantiateLayer(reviveEffect, transform);
        Animation eea = effect.GetComponent<Animation>();

        if (eea == null)
            yield break;

        eea.Play();

        while (eea.isPlaying)
            yield return null;

        Destroy(effect);
    }

    private void OnDestroy() {
    	
        Logic.StatusM.eventStatusUpdated -= StatusUpdate;
    }

    void StatusUpdate(Logic.Property who) {

        UserGO user = this.GetComponent<UserGO>();
        if (user == null)
            return;

        if (user.rid != who.GetRid())
            return;
        
        // A revive fires only when this character is dead and its TELEPORT status is gone; other
        // status changes are ignored.
        if (this.state == "die" && !who.status.CheckStatus("TELEPORT")) {
            Coroutine.DispatchService(PlayRevive(), gameObject);
            this.ChangeState("stand");
        }
    }
    private IEnumerator WaitAniEnd(string aniName) {
        AnimationPlay ap = this.GetComponent<AnimationPlay>();
        // The wait is the clip length minus 0.05, times 1000. For example, a length of 2 waits
        // 1950.
        yield return new WaitForMSeconds(1000*(ap.GetAniLen(aniName) - 0.05f));
        this.ChangeState("stand");
        standTime = 10f;
    }
    private void Update() {
        Scheduler.Call(delegate(){
        	UpdateAction();
        });
    }


    public string state {
        get { return _state; }
    }

    //action状态刷新
    private void UpdateAction() {
        // A new component has an empty state, so the first update enters stand.
        if (state == string.Empty) {
            this.ChangeState("stand");
            standTime = 10;
            return;
        }
        

        if (state == "stand" && Change2StandRandom()) {
            this.ChangeState("stand_random");
            return;
        }


        if (state == "stand_random") {
            // Also returns to stand once the clip stops playing, independent of the WaitAniEnd
            // coroutine.
            if (!GetComponent<Animation>().isPlaying) {
                this.ChangeState("stand");
                standTime = 10;
            }
            return;
        }
    }
	//是否需要切换到随机站立状态
	private bool Change2StandRandom() {
        // Runs once per frame while standing. At 60 frames per second it returns true after about
        // 600 frames and resets the timer.
        this.standTime -= Time.deltaTime;
        if (this.standTime < 0) {
            this.standTime = 10;
            return true;
        }
        return false;
    } 
}
