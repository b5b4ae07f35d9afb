/*
 * Base for combat actions. A subclass calls PlayEffect to spawn and orient the effect prefabs
 * listed in effectIDs, then waits in WaitEffectEnd until they finish, with the shared param object
 * linking the two. SetTarget resolves the source and target characters from rids and caches their
 * actor_type and at values. AddEffect queues an effect row and registers its prefab with the
 * preloader. SlowmotionStart and SlowmotionEnd bracket a play to change the time scale, and
 * OwnerScene finds the Scene above the owning Sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class IAction
{
    /// <summary>
    /// IsPlaying and IsEnd compare state against the literals 1 and 2, so these constants must keep
    /// those values; state starts at 0.
    /// </summary>
    protected const int STATE_PLAYING = 1;
    protected const int STATE_END = 2;
    protected int state = 0;

    protected Logic.Char source = null;
    protected Logic.Char target = null;
    public Dictionary<string, object> closeUpInfo;
    public Dictionary<string, object> miracleCloseUpInfo;
    public bool bTrail = false;
    public bool bShader = false;
    public Logic.LPC.LPCValue actionPara;
    protected int sourceActorType = 0;
    protected int sourceAt = 0;
    protected int targetActorType = 0;
    protected int targetAt = 0;

    protected List<IRow> effectIDs;
    /// <summary>
    /// 1000 means normal speed, and 500 asks SlowmotionStart for a factor of 0.5. Zero or a
    /// negative value also falls back to the normal time scale.
    /// </summary>
    public int slowmotion = 1000; //permillage

    /// <summary>
    /// State shared between one PlayEffect run and WaitEffectEnd. isDecideEnds gets an entry for
    /// every row that found a hang point and a name, even if no object was then obtained, so its
    /// indices need not match those of effects.
    /// </summary>
    protected class EffectParam
    {
        public List<GameObject> effects = new List<GameObject>();
        public List<bool> isDecideEnds = new List<bool>();
        public bool isKey = false;     //决胜标记
        public bool isDownload = false; //资源加载完成标志
    }
    protected EffectParam param = new EffectParam();

    public abstract string GetName();
    public virtual bool IsPlaying()
    {
        return this.state == 1;
    }
    public virtual bool IsEnd()
    {
        return this.state == 2;
    }

    public abstract void Play();
    public abstract void Abort();
    public virtual void AddEffect(IRow effectID)
    {
        // The list is created on first use, so effectIDs stays null for an action that has no
        // effects.
        if (effectIDs == null) effectIDs = new List<IRow>();
        effectIDs.Add(effectID);
        // Registering the prefab name lets PlayEffect fall back to EffectPreLoader.GetEffect when
        // EffectPool has no free instance.
        EffectPreLoader.AddEffect(effectID.Query<string>("effect_name"));
    }

    public virtual void SetTarget(string sourceRid, string targetRid)
    {
        // An empty rid leaves the current source untouched. A rid that resolves to nothing, or to
        // something other than a Char, sets source to null but keeps the previously cached
        // actor_type and at.
        if (!string.IsNullOrEmpty(sourceRid))
        {
            this.source = Logic.Rid.FindObjectByRid(sourceRid) as Logic.Char;
            if (this.source == null)
            {
                Debug.LogWarning(string.Format("对象{0}不存在。", sourceRid));
            }
            else
            {
                sourceActorType = this.source.Query<int>("actor_type");
                sourceAt = this.source.Query<int>("at");
            }
        }

        if (!string.IsNullOrEmpty(targetRid))
        {
            this.target = Logic.Rid.FindObjectByRid(targetRid) as Logic.Char;
            if (this.target == null)
            {
                Debug.LogWarning(string.Format("对象{0}不存在。", targetRid));
            }
            else
            {
                targetActorType = this.target.Query<int>("actor_type");
                targetAt = this.target.Query<int>("at");
            }
        }
    }
    public void SetMsgInfo(string msg, Logic.LPC.LPCValue para)
    { 
    }
    public void ExecuteMsg()
    { 
    }
    public Sequence OwnerSequence { get; set; }

    public Scene OwnerScene
    {
        get
        {
            Sequence seq = OwnerSequence;
            if (seq == null) return null;

            // The search starts at the sequence's parent, so a Scene on the sequence's own object
            // is not found. The first ancestor that carries one wins, and null comes back once the
            // root has been passed.
            Transform parent = seq.transform;
            while (true)
            {
                parent = parent.parent;
                if (parent == null) break;

                if (parent.GetComponent<Scene>() == null)
                {
                    continue;
                }
                else
                {
                    return parent.GetComponent<Scene>();
                }
            }
            return null;
        }
    }

    //播放特效
    protected IEnumerator PlayEffect(Logic.Char source, Logic.Char target, List<IRow> effectIDs, string action,EffectParam param)
    {
        // There is no yield return here, so the whole body runs during the first MoveNext call of
        // whoever iterates the coroutine.
        try
        {
            if (source == null || target == null)
            {
                Debug.LogWarning("源或目标不存在，无法播放特效。");
                yield break;
            }

            int count = 0;
            Dictionary<IRow, GameObject> effectOB = new Dictionary<IRow, GameObject>();
            foreach (IRow effectID in effectIDs)
            {
                // Rows with no hang point for this source and target, or without an effect_name,
                // are skipped entirely and add nothing to param.
                GameObject o = EffectM.FindEffectHung(source, target, effectID);
                if (o == null) continue;
                string resPath = effectID.Query<string>("effect_name");
                if (resPath == null || resPath.Length == 0) continue;
                string miracle = effectID.Query<string>("miracle");
                count += 1;
                param.isDecideEnds.Add(effectID.Query<int>("is_decide_end") == 1);
                if (effectID.Query<int>("is_decide_end") == 1)
                {
                    // isKey becomes true if any counted row has is_decide_end set to 1, and
                    // nothing here resets it.
                    param.isKey = true;
                }
                // A pooled instance is preferred. Otherwise a new one is built from the preloaded
                // prefab, and if neither exists the row spawns nothing.
                GameObject ob = EffectPool.PopEffect(resPath, o.transform);
                if (ob == null)
                {
                    GameObject pref = EffectPreLoader.GetEffect(resPath);
                    if (pref != null)
                    {
                        ob = EffectPool.NewEffect(pref, o.transform);
                    }
                }
                if (ob != null)
                {
                    param.effects.Add(ob);
                    effectOB[effectID] = ob;
                    // While the close-up camera is on, every spawned effect goes to the close_up
                    // layer. Otherwise, while MiracleCloseUpStepIn is not over, a row with a
                    // miracle value and hung_style 0 goes to GroupB.
                    if (GameObject.Find("CloseUpCamera").camera.enabled)
                    {
                        ModelM.SetGameObjectLayer(ob, LayerMask.NameToLayer("close_up"));
                    }
                    else if (miracle != null && miracle.Length > 0 && !MiracleCloseUpStepIn.IsEnd
                        && effectID.Query<int>("hung_style")==0)//近战
                    {
                        ModelM.SetGameObjectLayer(ob, LayerMask.NameToLayer("GroupB"));
                    }
                }
            }
            // Set only after all rows are handled; WaitEffectEnd keeps waiting until this flag is
            // true.
            param.isDownload = true;
            foreach (IRow effectID in effectIDs)
            {
                if (!effectOB.ContainsKey(effectID)) continue;
                GameObject effect = effectOB[effectID];
                if (effect == null || effect.transform.parent == null) continue;
                GameObject parent = effect.transform.parent.gameObject;
                Quaternion oldRotate = parent.transform.rotation;
                // With need_rotate set to 1, the hang point is turned toward the target's
                // controller for hung_style 0, or toward the source's otherwise. The effect's
                // resulting world pose is saved, the hang point's rotation is put back and the
                // pose reapplied. Only the effect turns, and other effects on the same hang point
                // stay as they were.
                if (effectID.Query<int>("need_rotate") == 1)
                {
                    if (effectID.Query<int>("hung_style") == 0)
                    {
                        GameObject targetCar = FighterController.FindController(target).gameObject;
                        parent.transform.LookAt(targetCar.transform);
                        Quaternion nRotate = effect.transform.rotation;
                        Vector3 nPos = effect.transform.position;
                        parent.transform.rotation = oldRotate;
                        effect.transform.rotation = nRotate;
                        effect.transform.position = nPos;
                    }
                    else
                    {
                        GameObject targetCar = FighterController.FindController(source).gameObject;
                        parent.transform.LookAt(targetCar.transform);
                        Quaternion nRotate = effect.transform.rotation;
                        Vector3 nPos = effect.transform.position;
                        parent.transform.rotation = oldRotate;
                        effect.transform.rotation = nRotate;
                        effect.transform.position = nPos;
                    }
                }
                else if (ScriptM.Formula<bool>("EFFECT_NEED_CAMP_ROTATE",effectID.Query<int>("id")))//需要根据阵营旋转
                {
                    if ((effectID.Query<int>("hung_style") == 0 && !Logic.CombatM.IsActAsAttacker(source))
                        || (effectID.Query<int>("hung_style") == 1 && !Logic.CombatM.IsActAsAttacker(target)))
                    {
                        parent.transform.Rotate(Vector3.up * 180.0F);
                        Quaternion nRotate = effect.transform.rotation;
                        Vector3 nPos = effect.transform.position;
                        parent.transform.rotation = oldRotate;
                        effect.transform.rotation = nRotate;
                        effect.transform.position = nPos;
                    }
                }

                string aniName = effectID.Query<string>("animation");
                // The clip plays only if the effect's Animation holds a clip with that name.
                if (!string.IsNullOrEmpty(aniName) && effect.animation.GetClip(aniName) != null)
                {
                    effect.animation.Play(aniName);
                }

                EffectAniEvent ae = effect.GetComponent<EffectAniEvent>();
                // Gives the effect's animation events a reference back to this action.
                if (ae != null) { ae.hitAction = this; }

                ActionEffectCtl aec = effect.GetComponent<ActionEffectCtl>();
                aec.Play();
            }
        }
        finally
        {
        }
    }

    protected IEnumerator PlayEffect(Logic.Char source, Logic.Char target, List<IRow> effectIDs, string action)
    {
        // Passes the action's own param, so calls through this overload feed the same state that
        // WaitEffectEnd reads.
        return PlayEffect(source, target, effectIDs, action, param);
    }

    protected IEnumerator WaitEffectEnd()
    {
        // Time.time follows Time.timeScale, so under a scale of 0.5 the 20 second limit takes 40
        // real seconds. On timeout the effects list is dropped without checking the objects.
        float now = UnityEngine.Time.time;
        while (true)
        {
            //20秒超时
            if (UnityEngine.Time.time - now > 20)
            {
                param.effects = null;
                yield break;
            }
            // effects becomes null through EndEffectAction, an earlier timeout or a finished wait,
            // and any of these ends the wait.
            if (this.param.effects == null)
            {
                yield break;
            }
            if (!param.isDownload)
            {
                yield return null;
                continue;
            }
            bool hasOb = false;
            // Destroyed or inactive effects count as finished. The wait lasts while at least one
            // is still active in the hierarchy.
            for (int i = 0; i < param.effects.Count; ++i)
            {
                if (param.effects[i] != null && param.effects[i].activeInHierarchy)
                {
                    hasOb = true;
                    break;
                }
            }
            if (hasOb)
            {
                yield return null;
                continue;
            }
            else
            {
                // Clearing the list on completion also makes any later WaitEffectEnd on this
                // action return at once.
                param.effects = null;
                yield break;
            }
        }
    }


    public void EndEffectAction()
    {
        // A running WaitEffectEnd stops on its next frame.
        param.effects = null;
    }

    protected void SlowmotionStart()
    {
        if (slowmotion > 0 && slowmotion != 1000)
        {
            // If the slow-motion controller refuses, slowmotion is reset to 1000. SlowmotionEnd
            // then takes the normal-speed branch instead of disabling a slow motion that never
            // started.
            if (!SlowMotionCtr.SetEnable(true, slowmotion / 1000.0f))
            {
                slowmotion = 1000;
            }
        }
        else
        {
            // Outside slow motion the time scale is the combat play speed times the speed-up
            // factor; for example, 1.0 times 2 gives 2.
            Time.timeScale = CombatLoader.instance.playSpeed * CombatSpeedup.curr;
        }
    }
    protected void SlowmotionEnd()
    {
        // This takes the same branch as SlowmotionStart only if slowmotion is unchanged between
        // the two calls.
        if (slowmotion > 0 && slowmotion != 1000)
        {
            SlowMotionCtr.SetEnable(false, slowmotion / 1000.0f);
        }
        else
        {
            // Restores only CombatSpeedup.curr, without the playSpeed factor applied in
            // SlowmotionStart.
            Time.timeScale = CombatSpeedup.curr;
        }
    }
}
