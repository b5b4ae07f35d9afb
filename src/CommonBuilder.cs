/*
 * Builds a scene's action tree from a flat list of nodes and registers the new scene as the
 * factory's current scene before building. If any node has type "action", the whole list is built
 * as one sequence. Otherwise the nodes are grouped by target, and each group's sequence is pushed
 * after an empty root.
 */
using System.Collections.Generic;

/// <summary>
/// 常规构建类型（数据中只有actions）
/// </summary>
public class CommonBuilder : ISceneBuild
{
	public CommonBuilder()
	{
	}
	
	public Sequence TryBuild(List<ActionNode> data)
	{
		Scene scene = ActionFactory.CurrScene = Scene.New();
		
		bool hasMainAction = false;
		foreach (ActionNode node in data)
		{
			if (node.type == "action")
			{
				hasMainAction = true;
				break;
			}
		}
		
		Sequence root = null;
		if (!hasMainAction)
		{
			//如果数据中没有action动作，那么就要这样构建。
			root = BuildNoneActionSequence(ref data);
		}
		else
		{
			root = SceneBuildUtil.BuildSequence(ref data, false);
		}
		scene.start = root;
		Scene.AddScene(scene);
		return root;
	}
	
	/// <summary>
	/// 构建没有action的动作树（此种情况相当于多组动作在执行，会存在某些问题，一般是1主+复数小动作，比如暴击+血量+状态）
	/// </summary>
	private Sequence BuildNoneActionSequence(ref List<ActionNode> data)
	{
		Dictionary<string, List<ActionNode>> nodesByTarget = new Dictionary<string, List<ActionNode>>();
		foreach (ActionNode node in data)
		{
			if (!nodesByTarget.ContainsKey(node.target))
			{
				nodesByTarget[node.target] = new List<ActionNode>();
			}
			nodesByTarget[node.target].Add(node);
		}
		
		Sequence root = Sequence.New(0);
		// Targets follow the dictionary's enumeration order, which is not guaranteed to match the
		// order of the input nodes.
		foreach (string t in nodesByTarget.Keys)
		{
			List<ActionNode> nodes = nodesByTarget[t];
			root.PushNext(SceneBuildUtil.BuildSequence(ref nodes, false));
		}
		
		return root;
	}
}
