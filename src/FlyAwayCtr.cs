/*
 * Plays a knock-away on a fighter by adding itself to the fighter's slot object: three out stages
 * move the slot to an offset target, the camera shakes, a ground effect appears, and two stop
 * stages follow. A dying fighter then stays down with bPlaying cleared; a surviving one plays back
 * and back_end, returns to its start and removes the component. _SlowPlay runs alongside _FlyPlay
 * and slows the game for dying fighters. StopFly cancels any of this through BackPlay, and IsEnd
 * and CheckFly read bPlaying. The static all table, read by FlyCount, maps each controller to its
 * component.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Logic;

//击飞效果
public class FlyAwayCtr : MonoBehaviour {

    private Vector3 pos;
    private Vector3 rotate;
    /// <summary>
    /// Entries are never removed here; destroyed components compare equal to null, so FlyCount
    /// skips them: three entries with one destroyed count as 2.
    /// </summary>
    private static Dictionary<FighterController, FlyAwayCtr> all = new Dictionary<FighterController, FlyAwayCtr>();
    //是否播放完击飞,一旦角色死亡，可能除非击飞并没有播放完就开始播放其他的动画了
    private bool bPlaying = false;
    //记录是否正在移动中
    private bool isMoving = false;

    private GameObject effect = null;
    //尖叫声音
    private GameObject screemEffect = null;
    //击飞反制效果
    FlyAwayBreach breach = null;

    //击飞偏移量，即飞出去的距离
    float offset = 8;
    //返回的动画参数
    string backAni = "";
    float backLen = 0.15f;
    string backEndAni = "";
    float backEndLen = 0.15f;

    /// <summary>
    /// The component is added at the start of a knock-away, so pos and rotate hold the slot's place
    /// and facing before it moves.
    /// </summary>
    void Awake(){
        pos = transform.position;
        rotate = transform.eulerAngles;
    }

    //击飞特效的数量，如果为0表示此时可以返回了
    public static int FlyCount{
        get{
            int count = 0;
            foreach(FlyAwayCtr f in all.Values){
                if(f == null){continue;}
                count++;
            }
            return count;
        }
    }

    //开始击飞
    public static void StartFly(Logic.Char fighter, IRow row, bool isDie){
        FighterController fc = FighterController.FindController(fighter);
        // A fighter already carrying the component is left alone, so a running knock-away is not
        // restarted.
        if(fc == null || fc.GetComponent<FlyAwayCtr>() != null){return;}
        FlyAwayCtr f = fc.gameObject.AddComponent<FlyAwayCtr>();
        // The offset is given in thousandths: 8000 becomes 8 units.
        f.offset = row.Query<int>("offset") / 1000f;
        all[fc] = f;
        f.FlyPlay(row, isDie);
    }

    //检查击飞是否启动
    public static bool CheckFly(Logic.Char fighter){
        return !IsEnd(fighter);
    }

    public static bool IsEnd(Logic.Char fighter){
        FighterController fc = FighterController.FindController(fighter);
        if(fc == null || fc.GetComponent<FlyAwayCtr>() == null){
            return true;
        }
        // A dying fighter keeps the component with bPlaying false, which still counts as ended.
        return !fc.GetComponent<FlyAwayCtr>().bPlaying;
    }

    //停止击飞
    public static void StopFly(Logic.Char fighter){
        FighterController fc = FighterController.FindController(fighter);
        if(fc == null || fc.GetComponent<FlyAwayCtr>() == null){return;}
        fc.GetComponent<FlyAwayCtr>().BackPlay();
    }

    void FlyPlay(IRow row, bool isDie){
        backAni = row.Query<string>("back_ani");
        // The back timings are saved now because BackPlay can run after the fly coroutines have
        // been stopped.
        backLen = row.Query<int>("back_len") / 1000f; 
        backEndAni = row.Query<string>("back_end_ani");
        backEndLen = row.Query<int>("back_end_len") / 1000f; 
        StopAllCoroutines();
        bPlaying = true;
        StartCoroutine(_FlyPlay(row, isDie));
        StartCoroutine(_SlowPlay(row, isDie));
    }

    IEnumerator _MoveOut(GameObject ob, Vector3 target, float len){
        try
        {
            isMoving = true;
            // Speed is set so the move takes len seconds: a distance of 6 over 1.5 s gives 4 units
            // per second. The time limit and the final snap make the target reached even if the
            // last frames fall short.
            float speed = Vector3.Distance(transform.position, target) / len;
            float now = Time.time;
            while(!U3DUtil.IsSamePoint(transform.position, target) && Time.time - now <= len){
                transform.position = Vector3.MoveTowards(transform.position, target, Time.deltaTime * speed);
                yield return null;
            }
            transform.position = target;
        }
        finally
        {
            // Cleared in finally so _FlyPlay's wait on isMoving can end once the move stops.
            isMoving = false;
        }
    }

    IEnumerator _SlowPlay(IRow row, bool isDie){
        try{
            // The live status overrides the caller, so a fighter already dead gets slow motion
            // even when isDie is false.
            if(CombatM.GetFighter(GetComponent<FighterController>().GetRid()).status.CheckStatus("DIED")){
                isDie = true;
            }
            int delay = row.Query<int>("slow_delay");
            // slow_delay -1 disables slow motion; it otherwise applies only to dying fighters,
            // with the delay given in milliseconds.
            if(delay == -1 || !isDie){
                yield break;
            }
            SlowMotionCtr.SetEnable(false, 0);
            if(delay > 0){
                yield return new WaitForSeconds((float)delay / (float)1000);
            }
            string[] speeds = Logic.GameUtil.Explode(row.Query<string>("slow_speed"), ",");
            string[] durations = Logic.GameUtil.Explode(row.Query<string>("slow_duration"), ",");
            for(int i = 0; i < speeds.Length; i++){
                // Speeds and durations are parallel comma lists in thousandths, and each wait is
                // scaled by its speed: "300" and "1000" give speed 0.3 and a 0.3 s wait.
                float speed = System.Convert.ToInt32(speeds[i]) / (float)1000;
                float duration = System.Convert.ToInt32(durations[i]) / (float)1000 * speed;
                SlowMotionCtr.SetEnable(false, 0);
                SlowMotionCtr.SetEnable(true, speed);
                yield return new WaitForSeconds(duration);
            }
        }finally{
            // Slow motion is switched off however the coroutine ends.
            SlowMotionCtr.SetEnable(false, 0);
        }
    }

    IEnumerator _FlyPlay(IRow row, bool isDie){
        //点击移动,表示物体飞出了
        try{
            GameObject model = gameObject.GetComponentInChildren<CharModel>().gameObject;
            if(model == null){
                yield break;
            }
            //今天尖叫音效
            if(isDie){
                GameObject screemPrefab = BuiltinResourceM.Get("screemEffect") as GameObject;
                if(screemPrefab != null && !OptionM.gappMode){
                    //判断特写镜头是靠左还是靠右，来播放声音
                    if(GameObject.Find("CloseUpCamera").camera.enabled == false && GameObject.Find("CombatCamera") != null){
                        screemEffect = GameObjectLoader.InstantiateLayer(screemPrefab, GameObject.Find("CombatCamera").transform);
                    }else{
                        screemEffect = GameObjectLoader.InstantiateLayer(screemPrefab, GameObject.Find("CloseUpCamera").transform);
                    }
                }
            }

            float len = 0;
            // The move spans all three out stages, so the slot reaches its target as the last of
            // them ends.
            len += FlyAwayM.CalcTime(model, "out1", row)  + FlyAwayM.CalcTime(model, "out2", row) + FlyAwayM.CalcTime(model, "out3", row);
            ReciduShader.SetEnable(GetComponent<FighterController>().GetRid(), true);
            Vector3 target = FlyAwayM.TargetPos(GetComponent<FighterController>(), offset);
            StartCoroutine(_MoveOut(gameObject, target, len));

            //为了配置的时候逻辑清晰，这里将移动独立出来。
            for(int i = 1; i <= 3; i++){
                if(model == null){
                    Debug.LogError(string.Format("在击飞{0}的过程中模型{1}已经被干掉了，可能导致死亡不倒地", i, name));                
                }
                len = FlyAwayM.Play(model, "out" + i, row);
                // out3 is not waited on; the wait on isMoving below covers it.
                if(i == 3){break;}

                // A length of -1 waits for the animation itself to end, a positive length waits
                // that many seconds, and 0 does not wait.
                if(len == -1){
                    float now = Time.time;
                    while(!U3DUtil.IsAniEnd(model, null, now, 1)){
                        yield return null;
                    }
                }else if(len > 0){
                    yield return new WaitForSeconds(len);
                }
            }

            while(isMoving){yield return null;}
            ReciduShader.SetEnable(GetComponent<FighterController>().GetRid(), false);
            if(!GameObject.Find("CloseUpCamera").camera.enabled){
                // The shake goes to whichever camera is in use.
                GameObject.Find("CombatCamera").GetComponent<ShakeCtr>().StartPlay(0.5f, 60f, 0.4f, 5, "YZ");
            }else{
                GameObject.Find("CloseUpCamera").GetComponent<ShakeCtr>().StartPlay(0.5f, 60f, 0.4f, 5, "YZ");
            }

            //创建一个地上掉落的特效
            GameObject prefab = BuiltinResourceM.Get("knockEffect") as GameObject;
            effect = GameObjectLoader.InstantiateLayer(prefab, transform);
            if(isDie || CombatM.GetFighter(GetComponent<FighterController>().GetRid()).status.CheckStatus("DIED")){
                breach = FlyAwayBreach.Show(gameObject);
            }

            for(int i = 1; i <= 2; i++){
                if(model == null){
                    Debug.LogError(string.Format("在击飞{0}的过程中模型{1}已经被干掉了，可能导致死亡不倒地", "stop" + i, name));                
                }
                len = FlyAwayM.Play(model, "stop" + i, row);
                // A dying fighter plays both stop stages back to back with no wait.
                if(!isDie){
                    if(len == -1){
                        float now = Time.time;
                        while(!U3DUtil.IsAniEnd(model, null, now, 1)){
                            yield return null;
                        }
                    }else if(len > 0){
                        yield return new WaitForSeconds(len);
                    }
                }
            }

            // A dying fighter stays where it fell. The component is kept only when isDie is true;
            // when death comes from action/die alone, finally still destroys it.
            if(isDie || CombatM.GetFighter(GetComponent<FighterController>().GetRid()).Query<int>("action/die") == 1){
                CombatM.GetFighter(GetComponent<FighterController>().GetRid()).dbase.Set("action/die", 1);
                bPlaying = false;
                yield break;
            }

            //返回开始位置的动作和addForce是不能同步瞬间完成的，否则直接无法播放back动作，这里将back动作独立出来
            len = FlyAwayM.CalcTime(model, "back", row);
            StartCoroutine(_MoveOut(model, pos, len));
            
            len = FlyAwayM.Play(model, "back", row);
            if(len == -1){
                float now = Time.time;
                while(!U3DUtil.IsAniEnd(model, null, now, 1)){
                    yield return null;
                }
            }else if(len > 0){
                yield return new WaitForSeconds(len);
            }

            len = FlyAwayM.Play(model, "back_end", row);
            if(len == -1){
                float now = Time.time;
                while(!U3DUtil.IsAniEnd(model, null, now, 1)){
                    yield return null;
                }
            }else if(len > 0){
                yield return new WaitForSeconds(len);
            }

            // Snaps exactly back to the start after both back stages.
            transform.position = pos;
        }finally{
            // With isDie the component stays so IsEnd can see bPlaying false; in every other case
            // it removes itself.
            if(isDie){
                bPlaying = false;
            }else{
                DestroyImmediate(this);
            }
        }
    }

    //返回方法一：主要用于辅助UI被点击时候的返回，和击飞动作播放完，但是角色还存活时候使用
    void BackPlay(){
        // Stopping every coroutine also ends _FlyPlay and _SlowPlay. bPlaying is set so IsEnd
        // reports false until the return finishes.
        StopAllCoroutines();
        bPlaying = true;
        StartCoroutine(_BackPlay());
    }

    IEnumerator _BackPlay(){
        try{
            //将击飞预警删除
            if(breach != null){
                FlyAwayBreach.Hide(breach);
            }

            GameObject model = gameObject.GetComponentInChildren<CharModel>().gameObject;
            //播放动作切换成待机的动作，然后返回
            if(model == null){yield break;}
            AnimationPlay ap = model.GetComponent<AnimationPlay>();
            // A non-looping back animation uses its own clip length instead of the configured
            // back_len.
            if(ap != null && ap.Exist(backAni)){
                ap.Play(backAni, 0, 1);
                //如果非循环动画，默认的情况下调用动画的方法来算时间长度，而不用通过配置表配置的时间来播放
                if(!ap.IsLoop(backAni)){
                    backLen = ap.GetAniLen(backAni);
                }
            }

            //用动作的时间
            StartCoroutine(_MoveOut(model, pos, backLen));
            yield return new WaitForSeconds(backLen);

            if(ap != null && ap.Exist(backEndAni)){
                ap.Play(backEndAni, 0, 1);
                if(!ap.IsLoop(backEndAni)){
                    // A non-looping back_end waits for the animation to end; a looping one waits
                    // back_end_len seconds if that is positive.
                    float now = Time.time;
                    while(!U3DUtil.IsAniEnd(model, backEndAni, now, 1)){
                        yield return null;
                    }
                }else if(backEndLen > 0){
                    yield return new WaitForSeconds(backEndLen);
                }
            }
            // The checks on this stop position and destroy calls on a component that has already
            // been destroyed.
            if(this != null){
                transform.localPosition = pos;
            }
        }finally{
            if(this != null){
                DestroyImmediate(this);
            }
        }
    }

    void OnDestroy(){
        Scheduler.Call(delegate{
            // Removes the ground and scream effects and restores the facing captured in Awake.
            if(effect != null){DestroyImmediate(effect);}
            if(screemEffect != null){DestroyImmediate(screemEffect);}
            transform.eulerAngles = rotate;
        });
    }
}
