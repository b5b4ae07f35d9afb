/*
 * Builds a combined-attack scene when the node list contains a "joint" node. That node is removed
 * from the list, and the count of its source_rids sizes a JointAttackAction on the root. The
 * remaining nodes are then consumed into sequences pushed after the root. Returns null without
 * creating a scene when no joint node exists.
 */
using System;
using System.Collections.Generic;
using Logic.LPC;

/// <summary>
/// 主角+人物合击构建器。
/// 同时合击的角色一定是多个一个回合同时出手的人（光玉竹、梦瑶、子璇等，一个回合同时出手的人有这三个），这里可能会存在一些bug（比如下页贰N回合出手没有考虑进去）。
/// </summary>
public class JointAttackBuilder : ISceneBuild
{
	public JointAttackBuilder()
	{
	}
	
	public Sequence TryBuild(List<ActionNode> data)
	{
		List<string> joinRids = PeekJoint(data);
		if (joinRids == null)
		{
			return null;
		}
		
		Scene scene = ActionFactory.CurrScene = Scene.New();
		Sequence root = Sequence.New(Scene.NEED_INPUT);
		scene.start = root;
		Scene.AddScene(scene);
		
		//总合击项
		root.AddAction(JointAttackAction.New(joinRids.Count));
		// The loop ends only because BuildSequence removes the nodes it uses from data through the
		// ref parameter.
		while (data.Count > 0)
		{
			root.PushNext(SceneBuildUtil.BuildSequence(ref data, true));
		}
		
		ActionFactory.CurrScene.sceneType = Scene.SceneType.BIG;
		return root;
	}
	
	/// <summary>
	/// 找出合击的目标
	/// </summary>
	private List<string> PeekJoint(List<ActionNode> data)
	{
		for (int i = 0; i < data.Count; i++)
		{
			ActionNode node = data[i];
			if (node.type != "joint")
			{
				continue;
			}
			
			List<string> joinRids = new List<string>();
			foreach (LPCValue rid in node.para.AsMapping["source_rids"].AsArray.Values)
			{
				joinRids.Add(rid.AsString);
			}
			
			data.Remove(node);
			return joinRids;
		}
		return null;
	}
}
