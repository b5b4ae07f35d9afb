/*
 * Shows the player's group level, experience bar and group money. Awake registers a handler for
 * the group-info notification and a watch on the user's gang_money field. Start sends the request
 * whose reply feeds that handler. OnDestroy removes both registrations, but only while the player
 * is still in game.
 */
using UnityEngine;
using Logic;
using static Logic.Operation;
using Logic.LPC;

public class GroupInfo : MonoBehaviour
{
    /// <summary>
    /// Server levels above this are clamped to it, and at this level the experience text is hidden.
    /// </summary>
    public const int GROUP_MAX_LEVEL = 9;
    public UILabel expLabel;
    public UILabel levelLabel;
    public UILabel gangMoney;
    public UISprite expMask;
    public static GroupInfo singleton;
    private void Awake()
    {
        Scheduler.Call(() =>
        {
            singleton = this;
            MsgM.RegisterDoneHook("MSG_NOTIFY_GROUP_INFO", "GroupInfo.cs", (string cmd, LPCValue para) =>
            {
                int money = Logic.ME.user.QueryAttrib("gang_money");
                gangMoney.text = string.Format(L.GroupInfo_1, money);
                int level = Mathf.Min(para.AsMapping["value"].AsMapping["level"].AsInt, GROUP_MAX_LEVEL);
                levelLabel.text = level.ToString();
                int exp = 0;
                int nextExp = 0;
                // Cost of the next level, with the argument capped so that level 9 looks up its
                // own value.
                nextExp = ScriptM.Formula<int>("GANG_LEVEL_UP_EXP", new object[] { Mathf.Min(level + 1, GROUP_MAX_LEVEL) });
                LPCValue mapping;
                if ((mapping = para.AsMapping["value"].AsMapping["exp"]) != null)
                    exp = mapping.AsInt;
                if (level == GROUP_MAX_LEVEL)
                {
                    expLabel.text = string.Empty;
                    nextExp = exp;
                }
                else
                {
                    expLabel.text = string.Format("{0}/{1}", exp, nextExp);
                }
                // The bar width is 220 scaled by the experience still missing, e.g. exp 30 of 100
                // gives 220*70/100 = 154. At max level nextExp equals exp, so the width is 0. A
                // zero nextExp also yields 0 rather than a division by zero.
                int expOffset = Mathf.Abs(nextExp - exp);
                var scale = expMask.transform.localScale;
                expMask.transform.localScale = new Vector3(nextExp == 0 ? 0f : 220f * expOffset / nextExp, scale.y, scale.z);
            });

            // Keyed by this object's instance id so that OnDestroy can remove the watch with the
            // same key.
            ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[] { "gang_money" }, new Task(delegate(object para, object[] list)
            {
                gangMoney.text = string.Format(L.GroupInfo_1, Logic.ME.user.QueryAttrib("gang_money"));
            }));
        });
    }

    void Start()
    {
        CmdGroupInfo.Go();
    }
    void OnDestroy()
    {
        if (ME.isInGame)
        {
            MsgM.RemoveDoneHook("MSG_NOTIFY_GROUP_INFO", "GroupInfo.cs");
            Logic.ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
        }
    }

    private void UpdateData(object para, object[] list)
    {
        var info = GroupM.GetMyGroupInfo();
        levelLabel.text = string.Format(L.GroupInfo_2, info.AsMapping[string.Empty]);
        App.log.Print("{0}", info);
    }
}
