/*
 * Links each battlefield slot object to a combat character, drives the shared selection state and
 * sends the player's chosen commands. Each instance registers itself in the static atFighters
 * table in Start, keyed by side and slot number, and stays inactive until AddFighter binds a
 * character's rid and spawns its model. FindController and FindFighter map between characters and
 * slot objects through that table and the rid. The static currState is shared by every slot: Cast
 * sets it to SELECT_SKILL, a click on a slot moves it to SELECT_END, and each change redraws the
 * combat UI and toggles the ground ring.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Logic;

//战场上每个人的场景控制器
public class FighterController : MonoBehaviour {

    //保存控制器位置供算法使用
    public Vector3 originalPos;
    /// <summary>
    /// Captured in Start together with originalPos, before the slot object is deactivated, so both
    /// hold the slot's own placement.
    /// </summary>
    public Quaternion originalRotate;

    //当前选择的目标
    public static FighterController currSelected;
    //战场角色的id
    string rid;

    /// <summary>
    /// World position of the model's effect bone, taken at the moment the model is created; it
    /// stays zero if neither bone name is found.
    /// </summary>
    public Vector3 boneEffect = Vector3.zero;
    //被攻击的反应延迟时间
    public float delayPlay = 0.5f;
    //反应总时间
    public float playTime = 1f;
        
    //状体
    public class STATE{
        //正常状态，没有任何输入
        public const int NORMAL = 0;
        //选择目标，脚下有红色的圆圈光环，选中的单位有高亮
        public const int SELECT_TARGET = 1;
        //播放技能动作的过程中
        public const int PLAY_SCENE = 2;
        //等待输入
        public const int WAIT_INPUT = 3;
        //在选择已经注销
        public const int SELECT_END = 4;
        //正在选择道具
        public const int SELECT_DRUG = 5;
        //正在选择技能
        public const int SELECT_SKILL = 6;
    }

    /// <summary>
    /// The states CombateSkillUI names: the three selections a player can go back from, and the
    /// wait for input that going back returns to (the code gives no other values).
    /// </summary>
    public class FighterState{
        public const int prepared1 = STATE.SELECT_TARGET;
        public const int preparedC2 = STATE.SELECT_SKILL;
        public const int preparedE = STATE.SELECT_DRUG;
        public const int free = STATE.WAIT_INPUT;
    }

    //保存战场施放者中的角色
    static Dictionary<int, Dictionary<int, GameObject>> atFighters = new Dictionary<int, Dictionary<int, GameObject>>();

    //记录当前场景状态
    static int _state = STATE.NORMAL;
    /// <summary>
    /// Setting the same value returns early, so CombatUI.DrawByState and the ring start/end run
    /// only on a real change. Only SELECT_TARGET starts the ring; every other state ends it.
    /// </summary>
    public static int currState {
        get{ return _state; }
        set{
            if(_state == value){
                return;
            }
            _state = value;
            //战斗UI的表现随着状态的改变而改变
            CombatUI.DrawByState(value);

            //脚下圆圈特效的开关
            if(_state == STATE.SELECT_TARGET){
                DisableSelect.StartSelect();
            }else{
                DisableSelect.EndSelect();
            }
        }
    }

    //找到逻辑角色对应的控制器
    public static FighterController FindController(Logic.Char fighter){
        int actorType = fighter.Query<int>("actor_type");
        int at = fighter.Query<int>("at");
        return FindController(actorType, at);
    }

    /// <summary>
    /// Returns null with a warning when the side is missing, the slot is missing, or the registered
    /// object has been destroyed. The side key is whatever CombatM.GetFinalActorType maps actorType
    /// to.
    /// </summary>
    public static FighterController FindController(int actorType, int at){
        int atType = CombatM.GetFinalActorType(actorType);
        if(!atFighters.ContainsKey(atType) || !atFighters[atType].ContainsKey(at) || atFighters[atType][at] == null){
            Debug.LogWarning(string.Format("没有找到{0}:{1}的控制器", atType, at));
            return null;
        }
        return atFighters[atType][at].GetComponent<FighterController>();
    }

    //根据控制器找到战斗角色
    public static Logic.Char FindFighter(FighterController fc){
        // A slot whose rid was never set by AddFighter has no character.
        if(string.IsNullOrEmpty(fc.rid)){
            return null;
        }
        return CombatM.GetFighter(fc.rid) as Logic.Char;
    }

    //在进入战愁之前的初始化
    public static bool bInit{
        get{
            // Ready only when both side 1 and side 2 have exactly 10 registered slots; 9 or 11 on
            // either side reports false.
            if(!atFighters.ContainsKey(1) || !atFighters.ContainsKey(2)){
                return false;
            }
            if(atFighters[1].Count != 10 || atFighters[2].Count != 10){
                return false;
            }
            return true;
        }
    }

    public static void UpdateInputFor(){
    }

    //获取战场角色的id
    public string GetRid(){
        return rid;
    }

    //加入战斗
    public void AddFighter(Logic.Char fighter){
        // The rid is stored and the object activated first, because the load callbacks and
        // MapFighterInfo below use this rid.
        rid = fighter.GetRid();
        gameObject.SetActive(true);
        GameObject prefab = ModelPreLoader.GetModel(ModelM.GetModelID(fighter.GetClassID()));
        MonsterGO tempModel = null;
       
        // Outside full-client mode, a missing preloaded prefab puts a placeholder model in place
        // while the real one loads.
        if (!Logic.GameSetting.FullClient && prefab == null)
        {
            GameObject model = BuiltinResourceM.Get("temp_model") as GameObject;
            tempModel = MonsterGO.Create(rid, transform, model, -1, -1);
            GameObject bone = U3DUtil.FindChildDeep(tempModel.gameObject, "Bone_effect_body");
            if(bone != null){
                boneEffect = bone.transform.position;
            }
            // Both spellings are checked and the second one found wins, so a model carrying both
            // bones uses the lowercase one.
            bone = U3DUtil.FindChildDeep(tempModel.gameObject, "bone_effect_body");
            if(bone != null){
                boneEffect = bone.transform.position;
            }
        }

        if (fighter is Logic.User)
        {
            string modelID = ModelM.GetModelByClassID(fighter.GetClassID());
            // 玩家
            if (prefab == null)
            {
                // The player model is loaded asynchronously; boneEffect, the die or idle animation
                // and the refresh happen only once it arrives.
                PhoneTool.LoadModel(modelID, delegate(UnityEngine.Object ob)
                    {
                        // Outside full-client mode, a placeholder that is already gone makes the
                        // callback drop the loaded model instead of creating it.
                        if (tempModel == null || tempModel.gameObject == null)
                        {
                            if (!Logic.GameSetting.FullClient)
                            {
                                return;
                            }
                        }

                        if (tempModel != null)
                        {
                            GameObject.DestroyImmediate(tempModel.gameObject);
                        }

                        UserGO model = UserGO.Create(rid, transform, ob as GameObject, -1, -1);
                        GameObject bone = U3DUtil.FindChildDeep(model.gameObject, "Bone_effect_body");
                        if(bone != null){
                            boneEffect = bone.transform.position;
                        }
                        bone = U3DUtil.FindChildDeep(model.gameObject, "bone_effect_body");
                        if(bone != null){
                            boneEffect = bone.transform.position;
                        }

                        // A character that is already dead is marked with action/die = 1 and shown
                        // in its death pose instead of idling.
                        if (fighter.status.CheckStatus("DIED"))
                        {
                            fighter.dbase.Set("action/die", 1);
                            CombatStatusM.DieAni(fighter, null);
                        }
                        else
                        {
                            CombatStatusM.IdleAni(fighter, null, 0);
                        }
                        CombatStatusM.Refresh(fighter);
                    }
                );
            }
            else
            {
                UserGO model = UserGO.Create(rid, transform, prefab, -1, -1);
                GameObject bone = U3DUtil.FindChildDeep(model.gameObject, "Bone_effect_body");
                if(bone != null){
                    boneEffect = bone.transform.position;
                }
                bone = U3DUtil.FindChildDeep(model.gameObject, "bone_effect_body");
                if(bone != null){
                    boneEffect = bone.transform.position;
                }
                if (fighter.status.CheckStatus("DIED"))
                {
                    fighter.dbase.Set("action/die", 1);
                    CombatStatusM.DieAni(fighter, null);
                }
                else
                {
                    CombatStatusM.IdleAni(fighter, null, 0);
                }
                CombatStatusM.Refresh(fighter);
            }
        }
        else
        {
            // 怪物
            if (prefab == null)
            {
                string modelID = ModelM.GetModelByClassID(fighter.GetClassID());
                // The monster path repeats the player path but creates a MonsterGO from the loaded
                // object.
                PhoneTool.LoadModel(modelID, delegate(UnityEngine.Object ob)
                    {
                        if(tempModel == null || tempModel.gameObject == null)
                        {
                            if (!Logic.GameSetting.FullClient)
                            {
                                return;
                            }
                        }

                        if (tempModel != null)
                        {
                            GameObject.DestroyImmediate(tempModel.gameObject);
                        }

                        MonsterGO model = MonsterGO.Create(rid, transform, ob as GameObject, -1, -1);
                        GameObject bone = U3DUtil.FindChildDeep(model.gameObject, "Bone_effect_body");
                        if(bone != null){
                            boneEffect = bone.transform.position;
                        }
                        bone = U3DUtil.FindChildDeep(model.gameObject, "bone_effect_body");
                        if(bone != null){
                            boneEffect = bone.transform.position;
                        }
                        if (fighter.status.CheckStatus("DIED"))
                        {
                            fighter.dbase.Set("action/die", 1);
                            CombatStatusM.DieAni(fighter, null);
                        }
                        else
                        {
                            CombatStatusM.IdleAni(fighter, null, 0);
                        }
                        CombatStatusM.Refresh(fighter);
                    }
                );
            }
            else
            {
                MonsterGO model = MonsterGO.Create(rid, transform, prefab, -1, -1);
                GameObject bone = U3DUtil.FindChildDeep(model.gameObject, "Bone_effect_body");
                if(bone != null){
                    boneEffect = bone.transform.position;
                }
                bone = U3DUtil.FindChildDeep(model.gameObject, "bone_effect_body");
                if(bone != null){
                    boneEffect = bone.transform.position;
                }

                if (fighter.status.CheckStatus("DIED"))
                {
                    fighter.dbase.Set("action/die", 1);
                    CombatStatusM.DieAni(fighter, null);
                }
                else
                {
                    CombatStatusM.IdleAni(fighter, null, 0);
                }
                CombatStatusM.Refresh(fighter);
            }
        }

        // Runs right away, even while the model is still loading, so the info panel shows before
        // the model does.
        MapFighterInfo.Show(rid);
        MapFighterInfo.Redraw(rid);
    }

    public void RemoveFighter(Logic.Char fighter){
        // The rid is taken from the given character again, so the model and hp bar removed are the
        // ones named by that character.
        rid = fighter.GetRid();
        gameObject.SetActive(false);
        CharModel.Destroy(rid);
        if(fighter.Query<int>("actor_type") == (int)ActorType.USER){
            // Player hp bars are children of the main camera, named "hpBar" plus the rid.
            GameObject hp = U3DUtil.FindChild(Camera.main.gameObject, "hpBar" + rid);
            if(hp != null){
                Destroy(hp);
            }
        }
        // Clears effects left under the "shouc" child, such as the recruit effect that
        // _AddFighterEffect leaves in place.
        GameObject shouc = U3DUtil.FindChild(FindController(fighter).gameObject, "shouc");
        if(shouc != null){
            foreach(Transform child in shouc.transform){
                Destroy(child.gameObject);
            }
        }
        MapFighterInfo.Hide(rid);
    }

    //加入战斗时候的特效
    public void AddFighterEffect(){
        Coroutine.DispatchService(_AddFighterEffect(), gameObject, null, "");
    }
    IEnumerator _AddFighterEffect(){
        // delayPlay is in seconds and the wait is in milliseconds: 0.5 becomes 500.
        yield return new WaitForMSeconds(delayPlay * 1000);
        ResourceCtr.DownLoad("EffectPrefabs/", "ef_common_002", delegate(UnityEngine.Object ob){
            GameObject effectObj = GameObjectLoader.Instantiate(ob as GameObject, U3DUtil.FindChild(gameObject, "shouc").transform);
            effectObj.name = "enter_effect";
        });
        // The download callback can finish later, so the loop checks each frame until
        // "enter_effect" exists, keeps it for playTime seconds, then destroys it.
        while(true){
            GameObject effect = U3DUtil.FindChild(gameObject, "shouc/enter_effect");
            if(effect == null){
                yield return null;
                continue;
            }
            yield return new WaitForMSeconds(playTime * 1000);
            Destroy(effect);
            break;
        }

        // The recruit effect is not timed out here; it stays under "shouc" until RemoveFighter
        // clears it.
        ResourceCtr.DownLoad("EffectPrefabs/", "ef_stauts_004", delegate(UnityEngine.Object ob){
            GameObject effectObj = GameObjectLoader.Instantiate(ob as GameObject, U3DUtil.FindChild(gameObject, "shouc").transform);
            effectObj.name = "recruit_effect";
        });
    }

    //默认选择目标
    public static void DefaultTarget(string type, object para){
        Logic.Char defaultTarget = null;
        // Stored so the selection ring knows what kind of target is being picked.
        DisableSelect.type = type;
        DisableSelect.para = para;
        switch(type){
        case "physic":
            defaultTarget = FindTarget(2, true);
            break;
        case "skill":
            int skillID = (int)para;
            int applyFlag = Logic.SkillM.GetApplyFlag(CombatM.GetInputFor(), skillID);
            // Only skills whose apply flag has bit 256 set get a default enemy target; other
            // skills leave currSelected unchanged.
            if((applyFlag & 256) == 256){
                defaultTarget = FindTarget(2, true);
            }
            break;
        case "drug":
            Logic.Property drug = Rid.FindObjectByRid(para as string);
            // Bit 64 is checked first: an apply value of 80 (64 + 16) targets the player's own
            // user, not the first side-1 slot. The side-1 search keeps dead fighters.
            if((drug.Query<int>("apply") & 64) == 64){
                defaultTarget = ME.user;
            }
            else if((drug.Query<int>("apply") & 16) == 16){
                defaultTarget = FindTarget(1, false);
            }
            break;
        }
        // When nothing is found the previous currSelected is kept.
        if(defaultTarget != null){
            currSelected = FindController(defaultTarget);
        }
    }

    //开始选择目标
    public static void StartSelectFighter(){
        currState = STATE.SELECT_END;
    }

    public void PhysicsAttack(){
        //战斗操作发送
        currState = STATE.SELECT_END;
        // The command names no target and uses "1" as its skill parameter.
        CombatM.DoInputCommand(CombatM.GetInputFor().GetRid(), "", ActionType.ACTION_CAST, "1");
    }

    public void Cast(){
        Coroutine.DispatchService(_Cast(), gameObject, null, "");
    }

    IEnumerator _Cast(){
        Logic.Property skill = CombatM.GetInputFor();
        // With nothing waiting for input the menu is hidden and no state change happens.
        if(skill == null){
            CombatMenuController.Hide();
            yield break;
        }

        // Waits every frame while a skill or target is being chosen. Only a move to SELECT_END, as
        // OnClick makes, sends the cast; any other state, such as going back to WAIT_INPUT, ends
        // the coroutine without a command.
        currState = STATE.SELECT_SKILL;
        while(true){
            if(currState == STATE.SELECT_TARGET || currState == STATE.SELECT_SKILL){
                yield return null;
                continue;
            }
            break;
        }
        if(currState == STATE.SELECT_END){
            CombatM.DoInputCommand(skill.GetRid(), "", ActionType.ACTION_CAST, SkillButton.skillID.ToString());
        }
    }

    public void Apply(){
    }

    //防御
    public void Defense(){
        Logic.Property fighter = CombatM.GetInputFor();
        if(fighter == null){
            CombatMenuController.Hide();
            return;
        }
        // Defense and Flee both use the acting character's rid as the target.
        currState = STATE.SELECT_END;
        CombatM.DoInputCommand(fighter.GetRid(), fighter.GetRid(), ActionType.ACTION_DEFENSE_MYSELF, "");
    }

    //逃跑
    public void Flee(){
        Logic.Property fighter = CombatM.GetInputFor();
        if(fighter == null){
            CombatMenuController.Hide();
            return;
        }
        currState = STATE.SELECT_END;
        CombatM.DoInputCommand(fighter.GetRid(), fighter.GetRid(), ActionType.ACTION_FLEE, "");
    }

    void Start () {
        Scheduler.Call(delegate{
            // The parent's name picks the side: "attacker" is 1 and anything else is 2. The
            // object's own name must parse as a 16-bit integer, for example "3" for slot 3, or
            // Convert.ToInt16 throws.
            int actorType = transform.parent.name == "attacker" ? 1 : 2;
            int at = System.Convert.ToInt16(name);
            if(!atFighters.ContainsKey(actorType)){
                atFighters[actorType] = new Dictionary<int, GameObject>();
            }
            atFighters[actorType][at] = gameObject;
            originalPos = transform.position;
            originalRotate = transform.rotation;
            // The slot stays hidden until AddFighter binds a character.
            gameObject.SetActive(false);
            // A long press exposes this slot's rid to CombatFighterInfo while it lasts.
            GetComponent<LongClick>().eventStart += delegate{
                CombatFighterInfo.rid = rid;
            };
            GetComponent<LongClick>().eventEnd += delegate{
                CombatFighterInfo.rid = "";
            };
        });
    }

    void OnDestroy(){
        Scheduler.Call(delegate{
            int actorType = 0;
            int at = 0;
            // Finds this object's side and slot by searching every entry. Side 0 means it was not
            // found, since registered sides are only 1 or 2. Removal waits until after the loops
            // because changing a Dictionary while enumerating it throws.
            foreach(int _actorType in atFighters.Keys){
                foreach(int _at in atFighters[_actorType].Keys){
                    if(atFighters[_actorType][_at] == gameObject){
                        actorType = _actorType;
                        at = _at;
                        break;
                    }
                }
            }
            if(actorType != 0){
                atFighters[actorType].Remove(at);
            }
        });
    }

    //通过点击函数来选择目标
    void OnClick () {
        // Clicks count only while targeting and on slots that DisableSelect does not mark
        // disabled.
        if(currState != STATE.SELECT_TARGET){return;}
        if(GetComponent<DisableSelect>().IsDisable == true){return;}
        currSelected = this;
        GetComponent<HighlightCtr>().StartPlay(0.12f);
        // SELECT_END is what lets a waiting _Cast send its command.
        currState = STATE.SELECT_END;	//在选择目标完后，应该通过技能/道具类型决定是进入下一步还是结束
	}

    void Update(){
        Scheduler.Call(delegate{
            GameObject selectedEffect = U3DUtil.FindChild(gameObject, "selectedEffect");
            // The "selectedEffect" child is lit only on the current selection, and only while
            // targets are being picked.
            if(currState == STATE.SELECT_TARGET && currSelected == this){
                selectedEffect.SetActive(true);
            }else{
                selectedEffect.SetActive(false);
            }
        });
    }

    //找到第一个存在的角色
    static Logic.Char FindTarget(int actorType, bool filterDie){
        // Scans slots in order from 1 and returns the first bound character: up to slot 6 on side
        // 1 and slot 8 on any other side. With filterDie, characters with status DIED are skipped.
        int max = 8;
        if(actorType == 1){
            max = 6;
        }
        for(int i = 1 ; i <= max; i++){
            FighterController fc = FindController(actorType, i);
            if(fc == null){
                continue;
            }
            Logic.Char fighter = FindFighter(fc);
            if(fighter == null){
                continue;
            }
            if(filterDie && fighter.status.CheckStatus("DIED")){continue;}
            return fighter;
        }
        return null;
    }
}
