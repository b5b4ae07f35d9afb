/*
 * Controls the group button, which is hidden below user level 20. At level 20 or above, a Hint
 * child and a loaded effect show when the player has not joined a group, has no gang relations
 * data, has invade remind times left, or GroupM asks for a request hint. Changes to the level,
 * donate and gang relations fields, and three server messages, all rerun the check; these are
 * keyed by the instance id with suffixes. OnDestroy removes them while the player is in game, and
 * Start performs the first level check. The effect field and isShow are static, so every instance
 * shares them.
 */
using UnityEngine;
using Logic;
using Logic.LPC;

public class GroupBtnHint : MonoBehaviour
{

    /// <summary>
    /// Static, so at most one effect reference is held across all instances of this button.
    /// </summary>
    private static GameObject effect;

    public static bool isShow = false;

    GameObject hint;

    void Awake()
    {
        Scheduler.Call
        (
            delegate()
            {
                hint = U3DUtil.FindChild(this.gameObject, "Hint");

                // 监听玩家等级
                ME.user.dbase.RegisterTriggerField
                (
                    gameObject.GetInstanceID().ToString(),
                    new[] { Const.LEVEL },
                    new Task
                    (
                        delegate(object para, object[] list)
                        {
                            LevelUp();
                        }
                    )
                );

                ME.user.dbase.RegisterTriggerField
                (
                    gameObject.GetInstanceID().ToString() + "donate",
                    new[] { Const.DONATE },
                    new Task
                    (
                        delegate(object para, object[] list)
                        {
                            CheckGroup();
                        }
                    )
                );

                // 监听公会关系数据(是否退出过公会，是否被踢出公会，是否解散公会会员自动转入)
                ME.user.dbase.RegisterTriggerField
                (
                    gameObject.GetInstanceID().ToString() + "gang_relations",
                    new[] { Const.GANG_RELATIONS },
                    new Task
                    (
                        delegate(object para, object[] list)
                        {
                            CheckGroup();
                        }
                    )
                );

                MsgM.RegisterDoneHook("MSG_NOTIFY_ACTIVITY_TIME", gameObject.GetInstanceID().ToString(), delegate(string cmd, LPCValue para) { CheckGroup(); });

                // 监听玩家是否可以血洗公会（能血洗的公会不在申请公会的请求列表里）
                MsgM.RegisterDoneHook("msg_request_updated", gameObject.GetInstanceID().ToString(), delegate(string cmd, LPCValue para) { CheckGroup(); });

                // 监听玩家是否有人会人加入的申请
                MsgM.RegisterDoneHook("msg_notify_group_request", gameObject.GetInstanceID().ToString(), delegate(string cmd, LPCValue para) { 
                    // wait for response when init, first notify move out when login, then response get_request_list
                    if (null == GroupM.GetGroupRequestList() || GroupM.GetGroupRequestList().Count <= 0)
                    {
                        GroupM.IsRequestCheck = true;
                    }
                    CheckGroup(); 
                });
            }
        );
    }

    void Start()
    {
        Scheduler.Call
        (
            delegate()
            {
                // The first visibility decision happens here, and for players at level 20 or above
                // it also evaluates the hint through CheckGroup.
                LevelUp();

            }
        );
    }

    void OnDestroy()
    {
        Scheduler.Call
        (
            delegate()
            {
                if (ME.isInGame)
                {
                    ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
                    ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "donate");
                    ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "gang_relations");

                    MsgM.RemoveDoneHook("MSG_NOTIFY_ACTIVITY_TIME", gameObject.GetInstanceID().ToString());

                    MsgM.RemoveDoneHook("msg_request_updated", gameObject.GetInstanceID().ToString());

                    MsgM.RemoveDoneHook("msg_notify_group_request", gameObject.GetInstanceID().ToString());
                }
            }
        );
    }

    void LevelUp()
    {
        // Example: level 19 deactivates the button; level 20 activates it and evaluates the hint.
        if (ME.user.QueryAttrib(Const.LEVEL) < 20)
        {
            this.gameObject.SetActive(false);
        }
        else
        {
            this.gameObject.SetActive(true);
            CheckGroup();
        }
    }

    void CheckGroup()
    {
        // A DONATE value of 0, including the default when the field is absent, counts as not
        // having joined a group.
        bool hasJoinedGroup = ME.user.dbase.Query(Const.DONATE, 0) == 0 ? false : true;
        if (
                !hasJoinedGroup
                || GroupM.GetGangRelations() == null
                || ActivityM.GetHumanInvadeRemindTimes() > 0
                || GroupM.IsShowRequestHint()
           )
        {
            // 提示公会 或 提示公会血洗 「ActivityM.GetHumanInvadeRemindTimes() >0」 or 有公会的申请列表
            isShow = true;
            if (EffectM.showEffect)
            {
                ResourceCtr.DownLoad
                (
                    "EffectPrefabs/ef_ui_034",
                    (Object ob) =>
                    {
                        // Creates the shared effect only if this component still exists and no
                        // instance has created one yet.
                        if (null != this && null == effect)
                        {
                            effect = GameObjectLoader.InstantiateLayer(ob as GameObject, transform);
                        }
                    }
                    , ResourceCtr.PRIORITY.NORMAL, 0
                );
            }
            ShowHint(true);
        }
        else
        {
            isShow = false;
            // Destroys the shared effect, so one instance hiding removes an effect that another
            // instance may have created.
            if (null != effect)
            {
                GameObject.DestroyObject(effect);
            }
            ShowHint(false);
        }
    }

    void ShowHint(bool show)
    {

        if (null == hint)
        {
            return;
        }
        hint.SetActive(show);
    }
}
