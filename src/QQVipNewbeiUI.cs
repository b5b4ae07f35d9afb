/*
 * Drives one tab panel of the VIP screen, showing a bonus reward's 3D model, icon, description and
 * claim state. Start reads this panel's reward data by its position in QQVipUI.singleton.panels,
 * so that singleton and list must be ready before Start runs. UpdateStatus re-runs on enable, when
 * the user's "qq" dbase field changes, and when the "msg_qq_vip_info" message completes. It
 * returns early while the panel is inactive, so hidden tabs do not overwrite the shared info
 * panel. OnDestroy removes the trigger and hook that Awake registered, using the same keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Logic;
using Logic.LPC;
using UnityEngine;

public class QQVipNewbeiUI : MonoBehaviour {
    public UITexture icon;
    public GameObject modelTrans;
    public UILabel tip;

    private int ModelID;
    /// <summary>
    /// Reward mapping from the CALC_QQVIP formula, which holds at least "classId" and "desc"; it
    /// stays null until Start runs, so UpdateStatus skips the description before then.
    /// </summary>
    private LPCValue data;

    void Awake() {
        Scheduler.Call(() => {
            // Keyed by this object's instance id so OnDestroy can remove exactly this registration
            // and no other panel's.
            ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new[] { "qq" }, new Task((para, list) => {
                UpdateStatus();
            }));
            MsgM.RegisterDoneHook("msg_qq_vip_info", "QQVipNewbeiUI", (cmd, para) => {
                UpdateStatus();
            });
        });
    }

    void Start() {
        Scheduler.Call(() => {
            data = ScriptM.Formula<LPCValue>("CALC_QQVIP", QQVipUI.singleton.panels.IndexOf(gameObject));
            ModelID = data.AsMapping["classId"].AsInt;
            UpdateStatus();
            LoadModel(ModelID);
            ResourceCtr.DownLoad(TextureLoader.GetMonsterIconbyClassId(ModelID), (texture) => {
                if (icon != null) {
                    icon.mainTexture = texture as Texture;
                }
            });
        });
    }

    void OnEnable() {
        Scheduler.Call(() => {
            UpdateStatus();
        });
    }

    void UpdateStatus() {
        if (!gameObject.activeInHierarchy) return;
        if (data != null) {
            QQVipUI.singleton.infoPanel.UpdateText(data.AsMapping["desc"].AsString);
        }
        QQVipUI.singleton.infoPanel.ShowButton(1, true);
        // Enabled only when the newbie bonus attribute is still 0 and the user is VIP; for
        // example, a non-VIP with the attribute at 0 sees the button shown but disabled.
        QQVipUI.singleton.infoPanel.EnableButton(1, ME.user.QueryAttrib("qq/newbie_bonus") == 0 && QQVipM.GetIsVip());

        if(ME.user.QueryAttrib("qq/newbie_bonus") == 0) {
            tip.text = L.QQVipNewbeiUI_1 + L.QQVipNewbeiUI_2;
        } else {
            tip.text = L.QQVipNewbeiUI_1 + L.QQVipNewbeiUI_3;
        }
    }

    void OnDestroy() {
        Scheduler.Call(() => {
            // The dbase trigger is removed only while ME.isInGame holds, but the message hook is
            // removed in every case.
            if (ME.isInGame) {
                ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
            }
            MsgM.RemoveDoneHook("msg_qq_vip_info", "QQVipNewbeiUI");
        });
    }

    void LoadModel(int classID) {
        string monsterPreb;
        monsterPreb = ModelM.GetModelByClassID(classID);

        PhoneTool.LoadModel(monsterPreb, (prefab) => {
            // The load callback can arrive after this UI is destroyed; a null modelTrans then
            // drops the loaded prefab.
            if (modelTrans == null) return;
            GameObject monster = GameObjectLoader.InstantiateLayer(prefab as GameObject, modelTrans.transform);
            ModelM.SetupDefaultEquip(monster, ModelM.GetModelInfo(classID, ModelM.GetModelID(classID)));
            PlayAppearAction(monster, classID);
        }, null, ResourceCtr.PRIORITY.LOW);
    }

    public void PlayAppearAction(GameObject model, int classId) {
        if (model.GetComponent<Animation>() != null) {
            List<string> dataActionList = Logic.PetRecruitM.GetPetAnimNameListByClassId(classId);
            // The coroutine starts before the list is checked; with a null or empty list it goes
            // straight to idle, and the direct Play below also starts idle.
            Coroutine.DispatchService(PlayAnimations(model, dataActionList), gameObject);
            if (dataActionList == null || dataActionList.Count == 0) {
                int modelID = ModelM.GetModelID(classId);
                var clip = model.GetComponent<Animation>().GetClip(ModelM.GetIdleNameByID(modelID));
                if (model != null && clip != null) {
                    model.GetComponent<Animation>().Play(ModelM.GetIdleNameByID(modelID));
                }
            }
        }
    }

    /// <summary>
    /// Plays each named clip in order through AnimationPlay, waiting frame by frame until it stops
    /// and skipping names with no clip, then switches to idle. The idle name comes from the ModelID
    /// field, not from the model argument.
    /// </summary>
    IEnumerator PlayAnimations(GameObject model, List<string> animList) {
        Animation animation = model.GetComponent<Animation>();
        if (animList != null && animList.Count > 0) {
            foreach (string animName in animList) {
                if (animation == null || animation.GetClip(animName) == null) {
                    continue;
                }
                model.GetComponent<AnimationPlay>().Play(animName);

                while (animation != null && animation.IsPlaying(animName)) {
                    yield return null;
                }
            }
        }
        string idleName = ModelM.GetIdleNameByID(ModelM.GetModelID(ModelID));
        if (animation != null && animation.GetClip(idleName) != null) {
            model.GetComponent<AnimationPlay>().Play(idleName);
            yield return null;
        }
    }
}
