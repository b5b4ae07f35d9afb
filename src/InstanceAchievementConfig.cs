using UnityEngine;
using Logic;
using static Logic.Operation;

/// <summary>
/// Field names used to classify instance achievement entries.
/// </summary>
public class InstanceAchievementConfig{
	/// <summary>
	/// 怪物的分类字段名
	/// </summary>
	public const string monsterClassify = "monster";
	/// <summary>
	/// 道具的分类字段名
	/// </summary>
	public const string itemsClassify = "item";
	/// <summary>
	/// 成就的分类字段名
	/// </summary>
	public const string achievementClassify = "achievement";
}
