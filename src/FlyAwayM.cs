/*
 * Decides whether a fighter can be knocked into the air and drives the knock-away animation steps.
 * Animation names of the form "flyaway_<id>" map to rows of the fly_away config table. The two
 * CheckPlay overloads veto the effect when the fighter's model, or a relevant combat status, has
 * its "flyaway" column at 0. TargetPos computes where the fighter is thrown. CalcTime and Play
 * read the same per-step name and length columns from a config row, one to estimate a step's
 * duration and one to start it.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

using Logic;

public static class FlyAwayM
{
    //这个动画是不是击飞动画
    public static bool IsFlyAwayAni(string aniName)
    {
        if (!aniName.StartsWith("flyaway_")) return false;

        // The text after the prefix is the config ID, so "flyaway_12" is looked up as row 12; the
        // name counts only when that row exists.
        int in_id = Convert.ToInt32(aniName.Substring("flyaway_".Length));

        IRow info = GameConfig_fly_away.FindById(in_id);
        if (info == null) return false;
        return true;
    }

    //动画配置数据的信息
    public static IRow GetAniInfo(string aniName)
    {
        // Unlike IsFlyAwayAni, this does not check the prefix, so it expects a name that has
        // already been accepted there.
        int in_id = Convert.ToInt32(aniName.Substring("flyaway_".Length));
        return GameConfig_fly_away.FindById(in_id);
    }

	//有这个需求，如果综合索引的话要几百个，得不偿失
	public static bool CheckPlay(Property fighter)
	{
        // A status with no config row does not block; any status row with flyaway 0 does, and so
        // does the fighter's model row.
        foreach (var stu in fighter.status.GetAllCombatStatus().AsArray.Values)
        {
            IRow info = CombatStatusM.GetStatusInfo(stu.AsInt);
            if (info != null && info.Query<int>("flyaway") == 0) return false;
        }

        int modelID = CombatUtil.GetFighterModel(fighter);
        //这个模型允许击飞
        if (ModelM.GetModelInfo(modelID).Query<int>("flyaway") == 0) return false;

        return true;
	}
    //这个需求简直了
    public static bool CheckPlay(string rid, List<int> applyStatus, List<int> clearStatus)
    {
        Property fr = CombatM.GetFighter(rid);
        int modelID = CombatUtil.GetFighterModel(fr);
        //这个模型允许击飞
        if (ModelM.GetModelInfo(modelID).Query<int>("flyaway") == 0) return false;
        //模型本身带有的动作，而且不会被本次清除的
        foreach (var stu in fr.status.GetAllCombatStatus().AsArray.Values)
        {
            // Checks the statuses as they will be after this action: statuses about to be cleared
            // are ignored, and statuses about to be applied are counted.
            if (clearStatus.Contains(stu.AsInt)) continue;
            IRow info = CombatStatusM.GetStatusInfo(stu.AsInt);
            if (info != null && info.Query<int>("flyaway") == 0) return false;
        }
        //这个动作可以改变模型的动作
        foreach (int in_id in applyStatus)
        {
            IRow info = CombatStatusM.GetStatusInfo(in_id);
            if (info != null && info.Query<int>("flyaway") == 0) return false;
        }
        return true;
    }

    //计算击飞目标的坐标
    public static Vector3 TargetPos(FighterController fc, float offset)
    {
        //击飞目标的位置
        Property fighter = FighterController.FindFighter(fc);

        GameObject colGo = null;
        if (CombatM.IsActAsAttacker(fighter as Logic.Char))
        {
            colGo = GameObject.Find("center/attacker/flyaway");
        }
        else
        {
            colGo = GameObject.Find("center/defenser/flyaway");
        }
        Vector3 basePos = colGo.transform.position;
        Vector3 foePos = fc.transform.position;

        // Scales the vector from the side's anchor to the fighter by (dist + offset) / dist, which
        // moves the point offset units further along that line. With the anchor at (0,0,0), the
        // fighter at (3,0,4) and offset 5, dist is 5, the factor is 2 and the result is (6,0,8).
        float dist = Vector3.Distance(basePos, foePos);
        //乘法扩大显示的误差
        float x = basePos.x + (foePos.x - basePos.x) * (dist + offset) / dist;
        float y = basePos.y + (foePos.y - basePos.y) * (dist + offset) / dist;
        float z = basePos.z + (foePos.z - basePos.z) * (dist + offset) / dist;
        return new Vector3(x, y, z);
    }

    public static float CalcTime(GameObject ob, string step, IRow row)
    {
        string aniName = string.Empty;
        float playTime = 0.1f;
        // Lengths are stored in milliseconds, so an out_len1 of 1500 gives 1.5 seconds. Steps
        // other than out1 to out3 use the step name plus "_ani" and "_len" as column names.
        switch (step)
        {
            case "out1":
                aniName = row.Query<string>("out_ani1");
                playTime = row.Query<int>("out_len1") / 1000.0f;
                break;
            case "out2":
                aniName = row.Query<string>("out_ani2");
                playTime = row.Query<int>("out_len2") / 1000.0f;
                break;
            case "out3":
                aniName = row.Query<string>("out_ani3");
                playTime = row.Query<int>("out_len3") / 1000.0f;
                break;
            default:
                aniName = row.Query<string>(step + "_ani");
                playTime = row.Query<int>(step + "_len") / 1000.0f;
                break;
        }
        if (ob == null) return playTime;

        AnimationPlay ap = ob.GetComponent<AnimationPlay>();
        if (ap == null) return playTime;
        if (!ap.Exist(aniName)) return playTime;
        // An existing clip that does not loop returns its own length; a looping or missing clip
        // falls back to the configured time.
        if (!ap.IsLoop(aniName)) return ap.GetAniLen(aniName);
        return playTime;
    }

    public static float Play(GameObject ob, string step, IRow row)
    {
        string aniName = string.Empty;
        float playTime = 0.1f;
        if (ob == null || row == null) return playTime;
        switch (step)
        {
            case "out1":
                aniName = row.Query<string>("out_ani1");
                playTime = row.Query<int>("out_len1") / 1000.0f;
                break;
            case "out2":
                aniName = row.Query<string>("out_ani2");
                playTime = row.Query<int>("out_len2") / 1000.0f;
                break;
            case "out3":
                aniName = row.Query<string>("out_ani3");
                playTime = row.Query<int>("out_len3") / 1000.0f;
                break;
            default:
                aniName = row.Query<string>(step + "_ani");
                playTime = row.Query<int>(step + "_len") / 1000.0f;
                break;
        }
        AnimationPlay ap = ob.GetComponent<AnimationPlay>();
        if (ap == null) return playTime;
        if (!ap.Exist(aniName))
        {
            // A missing clip on step out2 is not logged.
            if (step != "out2")
            {
                Debug.LogWarning(string.Format("{0}没有击飞动作{1}:{2}", ob.name, step, aniName));
            }
            return playTime;
        }
        ap.Play(aniName, 0, 1.0f);
        // After the clip starts, a clip that does not loop returns -1 instead of a duration, while
        // a looping one returns the configured time.
        if (!ap.IsLoop(aniName)) return -1;
        return playTime;
    }
}
