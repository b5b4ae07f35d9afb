/*
 * Builds the baggage screen: an info panel, a background and a 3D model of the selected character,
 * kept in step with that character's baggage. Setting the static player property moves the
 * carry-change subscription to the new character's baggage and redraws. Carry changes are routed
 * to the equipment container (with a redraw) or the item container, depending on the position.
 * Setup, teardown and the first player assignment run through Scheduler.Call, and player only
 * redraws once instance has been set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Logic;
using static Logic.Operation;


public class BaggageUI : MonoBehaviour
{
    /// <summary>
    /// Sub-containers and widgets assigned in the scene; info is replaced in Awake by the
    /// instantiated InfoPanel.
    /// </summary>
    public BaggageEquipContainer bec;
    public BaggageContainerUI bc;
    public BaggageTotemContainer btc;
    public Transform modleRoot;
    public ScrollInfoPanel info;
    public GameObject objIcons;
    public UILabel moneyLabel;
    public UILabel totemChipLabel;

    /// <summary>
    /// Textures used for info panel buttons; of these, only btBack is registered here, in
    /// HideBtnIcons.
    /// </summary>
    public Texture btBack;
    public Texture btUse;
    public Texture btUpgrade;
    public Texture btReward;
    public Texture btDisboard;
    public Texture btSell;
    public Texture btGodEquip;
    public Texture btEquip;
    public Texture btBookdown;
    
    public Texture btBookup0;
    public Texture btBookup1;

    public Texture btRefine;
    public Texture btRemould;
    public Texture btSynthetic;
    
    /// <summary>
    /// Icons passed to the info panel attribute rows by ShowMoney and ShowGem.
    /// </summary>
    public Texture iconMoney;
    public Texture iconTotem;
    public Texture iconGem;
    public Texture iconLineage;
    
    static public BaggageUI instance;
    
    /// <summary>
    /// Rid of the character being shown; string.Empty means none, so the setter has nothing to
    /// unsubscribe.
    /// </summary>
    private static string _currPlayer = string.Empty;
    static public string player
    {
        get { return _currPlayer; }
        set
        {
            // Assigning the same rid again does nothing, so there is no double subscription or
            // redraw.
            if(_currPlayer == value) return;
            // Without an instance, only the rid is stored; nothing is subscribed or drawn until a
            // later assignment with a different value.
            if(instance != null)
            {
                ((Logic.Rid.FindObjectByRid(value) as Container).baggage).eventCarryChange += instance.OnCarryChange;     //监控容器物品属性变化
                // The old character is unsubscribed after the new one is subscribed, so only one
                // baggage at a time keeps calling OnCarryChange.
                if(!String.IsNullOrEmpty(_currPlayer)) ((Logic.Rid.FindObjectByRid(_currPlayer) as Container).baggage).eventCarryChange -= instance.OnCarryChange;    //取消【之前的】监控容器物品属性变化
                _currPlayer = value;
                instance.Redraw();
            }
            _currPlayer = value;
        }
    }

    void Awake()
    {
        // Deferred through Scheduler.Call; instance and info are set only when it runs.
        Scheduler.Call(delegate
        {
            instance = this;  //初始化ui单例对象
            /////初始化信息界面【右侧基础面板，包括底部信息按钮、顶部货币量或者仙石灵气等显示】//
            GameObject panel = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
            // Must come before ShowMoney and HideBtnIcons, which both use info.
            GameObject panelInst = GameObjectLoader.InstantiateLayer(panel, transform);
            info = panelInst.GetComponent<ScrollInfoPanel>();
            GameObject prefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Background");
            GameObjectLoader.InstantiateLayer(prefab,transform.FindChild("Panel"));
            ShowMoney();  //显示货币
            HideBtnIcons();
            //玩家切换委托器设置
            PlayerSelector.singleton.playerSelected = delegate(string rid)
            {
                // Unity's null check drops the callback once this component is destroyed, because
                // the delegate stays registered on the selector.
                if (this != null)player = rid;
            };
        });
    }


    void Update()
    {
        // During newbie step 120, a hint effect stays on button 2 while a bag item with a rid is
        // selected and the player has equipped nothing; otherwise the effect is removed.
        if(NewBie.Step == 120)
        {
            if(info.isExsitButton(2))
            {
                GameObject go_btn = info.GetButton(2);
                if(go_btn != null)
                {
                    if(bc.selected != null && !String.IsNullOrEmpty(instance.bc.selected.rid) && !NewBie.HadEquip()) EffectHintTool.Get(go_btn).AttachEffect("EffectPrefabs/ef_ui_008_1", go_btn.transform, new Vector3(-162.5f, 49.5f, 0f));
                    else EffectHintTool.Get(go_btn).DetachEffect();
                }
            }
        }
    }

    //显示金钱（钱币，碎银子）
    public void ShowMoney()
    {
        // Clears the attribute rows, then adds the money and totem chip rows.
        info.ClearAttrib();                 
        info.AddAttribInfo("money",iconMoney);             
        info.AddAttribInfo("totem_chip",iconTotem);
    }

    //显示补充额（仙石，灵气）
    public void ShowGem()
    {
        // Same as ShowMoney, but with the gem and lineage point rows.
        info.ClearAttrib();                
        info.AddAttribInfo("gem",iconGem);  
        info.AddAttribInfo("lineage_point",iconLineage);
    }
    
    void OnDestroy()
    {
        Scheduler.Call(delegate
        {
            // Unsubscribes only while the character object still exists; the lookup is repeated
            // for the cast.
            if(!String.IsNullOrEmpty(_currPlayer) && Logic.Rid.FindObjectByRid(_currPlayer) != null) ((Logic.Rid.FindObjectByRid(_currPlayer) as Container).baggage).eventCarryChange -= OnCarryChange;
            bec.RemoveTrigger();  //移除监听器
            // Clearing the rid lets the next BaggageUI subscribe even for the same character,
            // because the setter would otherwise return early.
            _currPlayer = string.Empty;  //缓存置零
        });
    }
    
    void Start()
    {
        Scheduler.Call(delegate
        {
            // Goes through the setter, which subscribes and redraws for the currently selected
            // character.
            player = PlayerSelector.singleton.selectedRid;
        });
    }

    void Redraw()
    {
        bec.Redraw();  //刷新突破
        ShowModle();  //显示模型
    }

    /// <summary>
    /// Each equipment position triggers a full Redraw (model rebuild) before selecting it, so a
    /// batch with two equipment positions rebuilds twice; item positions only update bag selection.
    /// </summary>
    void OnCarryChange(string[] poses)
    {
        foreach (string i in poses)
        {
            //判断是否属于装备界面poses
            if(ContainerConfig.IS_EQUIP_POS(i))
            {
                Redraw();
                bec.SetSelEquipItem(i);
            } //判断是否属于背包界面poses
            else if(ContainerConfig.IS_ITEM_POS(i))
            {
                bc.SetSelEquipItem(i);
            }
        }
    }

    void ShowModle()
    {
        Property player_prpt = Rid.FindObjectByRid(player);
        string strModle = ModelM.GetModelByClassID(player_prpt.GetClassID()); //获取玩家模型
        // The model loads asynchronously at low priority; the callback can run after this UI is
        // gone, hence the modleRoot guard.
        PhoneTool.LoadModel(strModle, delegate(UnityEngine.Object prefab)
        {
            if(modleRoot == null) return;
            //清空预制模型
            foreach (Transform node in modleRoot)
            {
                // Removes any earlier model, so a redraw replaces it instead of stacking a second
                // one.
                Destroy(node.gameObject);
            }
            //装入玩家模型
            GameObject model = GameObjectLoader.InstantiateLayer(prefab as GameObject, modleRoot);
            //设置模型武器
            ModelM.SetupDefaultEquip(model, ModelM.GetModelInfo(player_prpt.GetClassID(), ModelM.GetModelID(player_prpt.GetRid())));
            //设置玩家模型装备
            Dictionary<string, Property> equip = ((player_prpt as Container).baggage as BaggageContainer).GetPageCarry(0);  //玩家装备和武器（id为0）
            // Page 0 of the baggage holds worn gear; each item's class_id swaps the matching part
            // on the model.
            foreach (Property item in equip.Values)
            {
                EquipModelM.Equip(item.Query("class_id").AsInt, model);  //更换装备和武器
            }
            // The rotation turns the model 20 degrees on Y. Other characters play their appear
            // sequence; the user's own character goes straight to idle.
            model.transform.localEulerAngles = new Vector3(0,-20,0);   //设置角色模型角度
            //播放模型动画（用于域外角色）
            if(player_prpt.rid != Logic.ME.user.rid) {   //如果不是玩家自己
                //如果是域外角色
                PlayAppearAction(model,player_prpt.GetClassID());  //播放角色动画
            }
            else {
                model.GetComponent<AnimationPlay>().Play((ModelM.GetIdleNameByID(ModelM.GetModelID(ME.user.GetClassID()))),0);  //改变播放模型动画
            }
        }, null, ResourceCtr.PRIORITY.LOW);
    }

    /// 播放域外角色登场动画
    public void PlayAppearAction(GameObject model,int classId)
    {
        // Models without an Animation component get no appear or idle animation here.
        if(model.GetComponent<Animation>()!=null)
        {
            List<string> animList = PetRecruitM.GetPetAnimNameListByClassId(classId);  //配置表读取到的登场动画名字列表
            // Runs the sequence as a coroutine owned by this gameObject.
            Coroutine.DispatchService(PlayAnimations(model,animList),gameObject,null,string.Empty);
            
            // With no configured appear animations, idle starts at once; PlayAnimations also ends
            // by playing idle.
            if(animList == null || animList.Count == 0)
            {
                int modelId = ModelM.GetModelID(player);  //以玩家模型为主
                AnimationClip idleClip = model.GetComponent<Animation>().GetClip(ModelM.GetIdleNameByID(modelId));  
                if(model != null && idleClip!=null)
                {
                    model.GetComponent<AnimationPlay>().Play((ModelM.GetIdleNameByID(modelId)),0);
                }
            }
        }
    }

    /// 依次播放登场动画（第一个动画播放完才播放下一个动画）
    IEnumerator PlayAnimations(GameObject model,List<string> animList) 
    {
        // Plays each named clip in order, polling once per frame until it stops, then switches to
        // the idle clip of the current player's model.
        Animation an = model.GetComponent<Animation>();
        if (animList != null && animList.Count > 0) {
            foreach (string animName in animList) {
                // Names without a clip on the model are skipped instead of stalling the loop.
                if ((an == null) || (an.GetClip(animName)) == null) {   //动画播放状态为空，或当前播放的动画不存在
                    continue;
                }

                model.GetComponent<AnimationPlay>().Play((animName),0);  //播放动画
                while ((an != null) && an.IsPlaying(animName)) {  //检查动画列表是否仍然为播放状态
                    yield return null;
                }
            }           
        }

        //播放idle动画
        string idleName = ModelM.GetIdleNameByID(ModelM.GetModelID(player));  //玩家模型
        if (an != null && an.GetClip(idleName) != null) {
            model.GetComponent<AnimationPlay>().Play(idleName,0);
            yield return null;
        }
    }

    /// <summary>
    /// Replaces all info panel buttons with just the back button, which closes the function panel
    /// and hides the player selector.
    /// </summary>
    public void HideBtnIcons()
    {
            if(info != null)
            {
                /**返回按钮注册*/
                info.ClearButton();  
                info.AddButton(btBack, delegate(int index)
                {
                    FunctionSelect.singleton.ClosePanel(null);
                    PlayerSelector.singleton.Hide();
                });
            }
    }
}
