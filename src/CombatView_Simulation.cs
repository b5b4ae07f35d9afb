/*
 * Sets up an offline combat scene for previewing fighters. Awake defers its setup through
 * Scheduler.Call: it registers the singleton, keeps the object across scene loads, calls
 * CombatView_Config.SetFighters and marks the game as in battle. _Load then waits for App.IsInit,
 * loads the Combat scene and starts NewModel for slots 1 to 10 on both sides. NewModel waits until
 * each fighter's GameObject exists before playing its stand animation. CreateFighter builds a
 * fighter from a fresh dbase mapping and replaces any fighter already at that rid.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Logic;
using Char = Logic.Char;
using Logic.LPC;

public class CombatView_Simulation : MonoBehaviour {
    public static CombatView_Simulation instance;
    public Texture background;

    void Awake()
    {
        // instance stays unset until the scheduled call runs, not when Awake returns.
        Scheduler.Call(delegate()
        {
            instance = this;
            GameObject.DontDestroyOnLoad(gameObject);

            CombatView_Config.SetFighters();
            ME.isInGame = true;
            BattleField.isInBattlefield = true;
            CombatM.dbase.Set("stage", "battlefield");

            StartCoroutine(_Load());

        });
    }

    IEnumerator _Load()
    {
        while (!App.IsInit) {
            yield return null;
        }

        BattleField.background = background;
        SceneM.Instance.Load("Combat", true);
        // A fixed one-second wait follows the scene load before any model is requested.
        yield return new WaitForSeconds(1.0f);

        for (int i = 1; i <= 10; i++)
            StartCoroutine(NewModel(string.Format("{0}_{1}", 1, i)));

        for (int i = 1; i <= 10; i++)
            StartCoroutine(NewModel(string.Format("{0}_{1}", 2, i)));
    }

    public IEnumerator NewModel(string rid)
    {  
        Char fighter = CombatM.GetFighter(rid) as Char;
        // Slots with no fighter end the coroutine at once, so scanning all ten slots per side only
        // builds models that exist.
        if (fighter == null) yield break;

        FighterController fc = FighterController.FindController(fighter);
        fc.AddFighter(fighter);

        GameObject ob;
        // Polls every frame until the battlefield has a GameObject for this rid; the coroutine
        // keeps waiting for as long as none appears.
        while((ob = BattleField.FindFighterGameObject(rid)) == null) {
            yield return null;            
        }

        // 播放待机动作
        int model = CombatUtil.GetFighterModel(fighter);
        string ani = ModelM.GetModelInfo(fighter.GetClassID(), model).Query<string>("combat_stand");
        // The stand animation plays only when the model info names a clip and the object's
        // Animation holds that clip.
        if(!string.IsNullOrEmpty(ani) && ob.animation.GetClip(ani) != null)
            ob.GetComponent<AnimationPlay>().Play(ani);

        // The component is added only when missing, so repeated NewModel calls for the same
        // controller do not stack copies.
        if (fc.GetComponent<CombatView_ChangeModel>() == null)
            fc.gameObject.AddComponent<CombatView_ChangeModel>();
    }

    public void CreateModel(string rid)
    {
       StartCoroutine(NewModel(rid));
    }

    /// <summary>
    /// The rid is "actorType_at", and classID below 10 gives type 2, otherwise type 4. Example:
    /// CreateFighter(2, 3, 15) yields rid 2_3 and type 4, and since 15 &gt; 10 it is built by
    /// PropertyM with class_id 15.
    /// </summary>
    public static Char CreateFighter(int actorType, int at, int classID)
    {
        string rid = string.Format("{0}_{1}", actorType, at);
        string domain_addr = string.Format("c@{0}.cm", rid);

        int type = 4;
        if(classID < 10)
            type = 2;

        LPCValue para = LPCValueFactory.CreateMapping();
        LPCValue dbase = LPCValueFactory.CreateMapping();

        para.AsMapping["dbase"] = dbase;
        para.AsMapping["type"] = LPCValueFactory.Create(type);
        para.AsMapping["domain_address"] = LPCValueFactory.Create(domain_addr);

        dbase.AsMapping["rid"] = LPCValueFactory.Create(rid);
        dbase.AsMapping["domain_address"] = LPCValueFactory.Create(domain_addr);
        dbase.AsMapping["type"] = LPCValueFactory.Create(type);
        dbase.AsMapping["at"] = LPCValueFactory.Create(at);
        dbase.AsMapping["actor_type"] = LPCValueFactory.Create(actorType);
        dbase.AsMapping["max_hp"] = LPCValueFactory.Create(9999);
        dbase.AsMapping["hp"] = LPCValueFactory.Create(8888);
        dbase.AsMapping["max_mp"] = LPCValueFactory.Create(9999);
        dbase.AsMapping["mp"] = LPCValueFactory.Create(8888);
        LPCValue state = LPCValueFactory.CreateArray();
        // Every new fighter starts with status 11, the same id CombatView_Play leaves in place
        // when clearing statuses.
        state.AsArray.Add(LPCValueFactory.Create(11));
        dbase.AsMapping["status"] = state;
        dbase.AsMapping["skills"] = LPCValueFactory.CreateMapping();
        
        // A fighter already holding this rid is detached from its controller, removed from the
        // battlefield and destroyed before the new one is created.
        Char old = CombatM.GetFighter(rid) as Char;
        if (old != null) {
            FighterController.FindController(old).RemoveFighter(old);
            CombatM.LeaveBattlefield(old);
            old.Destroy();
        }

        Char ret = null;
        if (classID > 10) {
            //法宝角色
            dbase.AsMapping["class_id"] = LPCValueFactory.Create(classID);
            
            ret = PropertyM.CreateProperty(rid, dbase.AsMapping) as Char;
        }
        else {
            //玩家
            dbase.AsMapping["style"] = LPCValueFactory.Create(classID);
            ret =  UserM.CreateUser(rid, dbase.AsMapping);            
        }

        CombatM.EnterBattlefield(ret);
        
        // The fighter at side 1, slot 1 becomes ME.user.
        if(actorType == 1 && at == 1)
            ME.user = ret as User;

        return ret;
    }

}
