/*
 * Collects server commands as cmd/args dictionaries through AddAction and, on StartScene, turns
 * them into ActionNode lists. It runs a fixed chain of SceneBuildUtil passes over those nodes and
 * hands the result to the registered scene builders. If a scene is still playing, StartScene
 * defers to CombatLoader and keeps the collected commands. CombatEnd instead replays only object
 * and status updates as messages, then discards everything.
 */
using System.Collections.Generic;

using Logic.LPC;

public static class ActionFactory
{
	
	/// <summary>
	/// Builders are tried in this order and the first one that returns a sequence wins, so the
	/// joint-attack builder is asked before the common one.
	/// </summary>
	static ActionFactory()
	{
		sceneBuildler.Add(new JointAttackBuilder());
		sceneBuildler.Add(new CommonBuilder());
	}
	
	public static Scene CurrScene
	{
		get { return currScene; }
		set { currScene = value; }
	}
	static Scene currScene;

    static List<Dictionary<string, object>> data = new List<Dictionary<string, object>>();
	static List<ISceneBuild> sceneBuildler = new List<ISceneBuild>();
	
	public static void Clear()
	{
		App.log.Trace("ActionFactory.cs","清除幕信息");
		data = new List<Dictionary<string, object>>();
	}

	public static bool HasData
	{
		get {return data.Count > 0;}
	}
	
	public static bool HasActionNode
	{
		get
		{
			foreach(var kv in data)
			{
				// Entries come only from AddAction, so the cmd key is present; a non-string cmd
				// casts to null and does not match.
				var cmd = kv["cmd"] as string;
				if( cmd == "rc_action")
					return true;
			}
			
			return false;
		}
	}

	
	
	//战斗结束，开始播放
	public static void CombatEnd()
	{
		foreach (Dictionary<string, object> node in data)
		{
			string cmd = node["cmd"] as string;
			LPCValue args = node["args"] as LPCValue;
			// Only these two commands are replayed; every other collected command is dropped by
			// the Clear below.
			if (cmd == "object_updated")
			{
				Logic.MsgM.Execute("MSG_OBJECT_UPDATED", args);
				continue;
			}
			else if (cmd == "status_updated")
			{
				Logic.MsgM.Execute("MSG_NOTIFY_STATUS_UPDATED", args);
				continue;
			}
		}
		Clear();
	}

	public static void StartScene()
	{
		if (data.Count == 0)
			return;
		
		if(Scene.IsScenePlaying())
		{
			// Data is left untouched here, so the commands survive for a later StartScene call to
			// build.
			CombatLoader.DelayBuildScene();
			return;
		}
			
		if (data.Count > 0)
			EndScene();

		//开始新的一幕
		App.log.Trace("ActionFactory.cs","开始新的一幕");
		data = new List<Dictionary<string, object>>();
	}
	
	public static IRow GetAniSequence(LPCMapping args)
	{
		int effect_id = args["effect_id"].AsInt;
		Logic.Char src = Logic.CombatM.GetFighter(args["source_rid"].AsString) as Logic.Char;
		int model = CombatUtil.GetFighterModel(src);
		
		return EffectM.GetSkillSequence(effect_id, model);
	}

	static void EndScene()
	{
		Scheduler.Add("开始构造幕");
		App.log.Trace("ActionFactory.cs","新的一幕完成，开始构造");

        var nodes = new List<ActionNode>();
		// An exception in any pass is only logged; nodes already built, possibly only partly
		// processed, still go on to the builders.
		try
		{

	        foreach (Dictionary<string, object> node in data)
	        {
				var actionNode = SceneBuildUtil.BuildNode(node);
				if(actionNode != null)
					nodes.Add(actionNode);
			}
			
			//预处理
	        SceneBuildUtil.ProcessDoubleHit(ref nodes);
	        SceneBuildUtil.ProcessAttackAction(ref nodes);
			SceneBuildUtil.ProcessLastAction(ref nodes);
			SceneBuildUtil.ProcessStatusCloseup(ref nodes);
			SceneBuildUtil.MarkDamageEffectID(ref nodes);

            //对伤害，气血信息进行处理
            SceneBuildUtil.MarkDamageStatus(ref nodes);
			SceneBuildUtil.MarkFlyaway(ref nodes);
			SceneBuildUtil.ProcessJointAttack(ref nodes);
			SceneBuildUtil.CombineDamage(ref nodes);
			SceneBuildUtil.CombineCure(ref nodes);
			SceneBuildUtil.CombineAddFighter(ref nodes);

			SceneBuildUtil.ProcessNormal(ref nodes);
			SceneBuildUtil.ProcessTarget(ref nodes);
		}
		catch(System.Exception e)
		{
			UnityEngine.Debug.LogError(e.ToString());
		}

        if (nodes.Count == 0)
            return;
		Scheduler.Add("幕预处理结束");
		
		// The sequence a builder returns is not kept, and in both outcomes currScene ends up null.
		foreach(var builder in sceneBuildler)
		{
			var seq = builder.TryBuild(nodes);
			if(seq != null)
			{
				currScene = null;
				Scheduler.Add("幕构造完毕");
				return;
			}
		}
		
		currScene = null;
		UnityEngine.Debug.LogError("幕构造失败了！");
	}

	public static void AddAction(string cmd, LPCValue args)
	{
		Dictionary<string, object> action = new Dictionary<string, object>();
        action["cmd"] = cmd;
        action["args"] = args;

		data.Add(action);
	}
}
