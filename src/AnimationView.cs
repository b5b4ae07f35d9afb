/*
 * Editor-side builder for one animation sequence. Encode turns nodes into the '^'-joined string
 * that AnimationPlay.Refresh splits. Two on-screen buttons preview the steps on the first child of
 * the object at path "/模型".
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class AnimationView : MonoBehaviour
{
	[HideInInspector]
	public GameObject model;
	[HideInInspector]
	public string animationName;
	[HideInInspector]
	public bool loop;
	[HideInInspector]
	public List<AnimationNodeInfo> nodes = new List<AnimationNodeInfo>();
	
	/// <summary>
	/// Null or unnamed steps are dropped, so an empty or all-blank list encodes to an empty string.
	/// </summary>
	public string Encode()
	{
		string encode = string.Empty;
		foreach (var node in nodes)
		{
			if (node == null || string.IsNullOrEmpty(node.name))
			{
				continue;
			}
			if (encode == string.Empty)
			{
				encode = AnimationNodeInfo.Encode(node);
			}
			else
			{
				encode += "^" + AnimationNodeInfo.Encode(node);
			}
		}
		return encode;
	}
	
	void OnGUI()
	{
		if (GUI.Button(new Rect(0, 0, 80, 80), "播放"))
		{
			if (model != null && nodes.Count > 0)
			{
				StopAllCoroutines();
				GameObject o = GameObject.Find("/模型").transform.GetChild(0).gameObject;
				StartCoroutine(_Play(o));
			}
		}
		if (GUI.Button(new Rect(0, 85, 80, 80), "循环播放"))
		{
			if (model != null && nodes.Count > 0)
			{
				StopAllCoroutines();
				GameObject o = GameObject.Find("/模型").transform.GetChild(0).gameObject;
				StartCoroutine(_PlayLoop(o));
			}
		}
	}
	
	private IEnumerator<object> _Play(GameObject o)
	{
		while (true)
		{
			// t starts at 0.1 and drops to 0 once a step plays, so only the first step crossfades.
			// If t is still 0.1 after a pass, no clip matched and the loop ends instead of
			// spinning.
			float t = 0.1f;
			foreach (var node in nodes)
			{
				if (node == null || o.animation.GetClip(node.name) == null)
				{
					continue;
				}
				AnimationState ac = o.animation[node.name];
				ac.speed = node.speed;
				o.animation.CrossFade(ac.name, t);
				if (t > 0.0f)
				{
					t = 0.0f;
				}
				while (o.animation.isPlaying)
				{
					yield return null;
				}
			}
			// Repeats only when loop is set and at least one step played.
			if (!loop || t > 0.0f)
			{
				break;
			}
		}
	}
	
	private IEnumerator<object> _PlayLoop(GameObject o)
	{
		while (true)
		{
			float t = 0.1f;
			foreach (var node in nodes)
			{
				if (node == null || o.animation.GetClip(node.name) == null)
				{
					continue;
				}
				AnimationState ac = o.animation[node.name];
				ac.speed = node.speed;
				o.animation.CrossFade(ac.name, t);
				if (t > 0.0f)
				{
					t = 0.0f;
				}
				while (o.animation.isPlaying)
				{
					yield return null;
				}
			}
			// Unlike _Play, this ignores loop and repeats until stopped, unless no step matched.
			if (t > 0.0f)
			{
				yield break;
			}
		}
	}
}
