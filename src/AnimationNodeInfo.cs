/*
 * Converts one step of an animation sequence to and from a '|'-separated text record;
 * AnimationPlay decodes these records and AnimationView encodes them, joining steps with '^'.
 */
using System;
using UnityEngine;

public class AnimationNodeInfo
{
	public AnimationClip ac;
	public string name = string.Empty;
	public float speed = 1.0f;
	public int count = 1;
	public bool loop = false;
	public string startFunc = string.Empty;
	public string startPara = string.Empty;
	public string endFunc = string.Empty;
	public string endPara = string.Empty;
	public AnimationEventType startType = AnimationEventType.无;
	public AnimationEventType endType = AnimationEventType.无;

	/// <summary>
	/// Expects at least eight fields in Encode's order. For example, "run|1.5|1|PlaySound|step|||2"
	/// gives speed 1.5, looping, two plays and a start sound. Fewer fields throw, and bad numbers
	/// throw from Convert.
	/// </summary>
	public static AnimationNodeInfo Decode(string desc)
	{
		string[] datas = desc.Split("|".ToCharArray());
		AnimationNodeInfo node = new AnimationNodeInfo();
		node.name = datas[0];
		node.speed = Convert.ToSingle(datas[1]);
		node.loop = datas[2] == "1";
		node.startFunc = datas[3];
		node.startPara = datas[4];
		node.endFunc = datas[5];
		node.endPara = datas[6];
		node.count = Convert.ToInt32(datas[7]);
		if (node.startFunc == "PlaySound")
		{
			node.startType = AnimationEventType.音乐;
		}
		if (node.endFunc == "PlaySound")
		{
			node.endType = AnimationEventType.音乐;
		}
		return node;
	}

	/// <summary>
	/// ac, startType and endType are not written; Decode rebuilds both types from the function
	/// names.
	/// </summary>
	public static string Encode(AnimationNodeInfo node)
	{
		return string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}", 
			node.name, node.speed, node.loop ? 1 : 0, node.startFunc, node.startPara, node.endFunc, node.endPara, node.count);
	}
}
