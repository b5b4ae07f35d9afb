/*
 * Plays named animation sequences on the legacy Animation component. Refresh parses the inspector
 * arrays into step lists. Play starts the _Play coroutine under a key built from the instance ID,
 * so a later Play or Stop cancels the running one. currAni holds the running sequence name until
 * it finishes. Names that are not registered fall back to a single clip of the same name, and
 * Pause and Resume act only on the default clip's state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Logic;

[ExecuteInEditMode]
public class AnimationPlay : MonoBehaviour
{
	public string[] names;
	public string[] values;
	public bool[] loops;
	private Dictionary<string,List<AnimationNodeInfo>> animations = new Dictionary<string, List<AnimationNodeInfo>>();
	private Dictionary<string, bool> _loops = new Dictionary<string, bool>();
	private string currAni = string.Empty;

	void Awake()
	{
		Scheduler.Call (delegate() { Refresh ();});
	}

	/// <summary>
	/// names, values and loops are parallel arrays, and values[i] holds '^'-joined step records.
	/// The early return on a filled dictionary makes this run once, so later edits to the arrays
	/// are ignored.
	/// </summary>
	public void Refresh()
	{
		if (names == null)
			return;
		if (animations.Count > 0)
			return;
		for (int i = 0; i < names.Length; i++)
		{
			List<AnimationNodeInfo> nodes = new List<AnimationNodeInfo> ();
			string[] nodesText = Logic.GameUtil.Explode (values[i], "^");
			foreach (string nodeObj in nodesText)
			{
				nodes.Add(AnimationNodeInfo.Decode(nodeObj));
			}
			animations[names[i]] = nodes;
			_loops[names[i]] = loops[i];
		}
	}

	public bool Exist(string aniName)
	{
		if (aniName == null)
		{
			return false;
		}
		if (animations.ContainsKey(aniName))
		{
			return true;
		}
		AnimationClip ac = animation.GetClip(aniName);
		return ac != null;
	}

	public bool ExistEditor(string aniName)
	{
		if (animations.ContainsKey(aniName))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// An unregistered clip becomes a one-step list with the default speed 1 and count 1, and its
	/// loop flag comes from the clip's wrap mode; the result is null if no such clip exists.
	/// </summary>
	public List<AnimationNodeInfo> GetAnimationInfo(string aniName)
	{
		if (animations.ContainsKey(aniName))
		{
			return animations[aniName];
		}
		AnimationClip ac = animation.GetClip(aniName);
		if (ac == null)
			return null;
		List<AnimationNodeInfo> info = new List<AnimationNodeInfo>();
		AnimationNodeInfo node = new AnimationNodeInfo();
		node.loop = animation[aniName].wrapMode == WrapMode.Loop;
		node.name = ac.name;
		node.ac = ac;
		info.Add(node);
		return info;
	}

	public bool IsLoop(string aniName)
	{
		if (_loops.ContainsKey(aniName))
		{
			return _loops[aniName];
		}
		if (animation.GetClip(aniName) == null)
			return false;
		return animation[aniName].wrapMode == WrapMode.Loop;
	}

	public bool Play(string aniName, float t = 0.0f, float speed = 1.0f)
	{
		if (!Exist(aniName) || this == null)
		{
			return false;
		}
		// Set before dispatching because _Play reads currAni to pick its steps.
		currAni = aniName;
		Coroutine.Stop(GetInstanceID().ToString());
		Coroutine.DispatchService(_Play(t, speed), gameObject, delegate()
		{
			currAni = string.Empty;
		}, GetInstanceID().ToString());
		return true;
	}

	public void Stop()
	{
		Coroutine.Stop(GetInstanceID().ToString());
		animation.Stop();
		currAni = string.Empty;
	}

	public bool PlayLastFrame(string aniName)
	{
		if (!Exist(aniName))
		{
			return false;
		}
		
		List<AnimationNodeInfo> info = GetAnimationInfo(aniName);
		if (info.Count <= 0)
		{
			return false;
		}
		
		// Moving the last step's state to its full length before playing shows the sequence's
		// final pose.
		AnimationState ac = animation[info[info.Count - 1].name];
		ac.time = ac.length;
		
		animation.Play(ac.name);
		return true;
	}

	public bool IsPlaying
	{
		get { return (this != null && animation.isPlaying); }
	}

	public bool IsPlayingAni(string name)
	{
		return animation.IsPlaying(name);
	}

	/// <summary>
	/// Returns the old speed so Resume can restore it; -1 means there is no default clip, and
	/// Resume ignores it.
	/// </summary>
	public float Pause()
	{
		if (animation.clip == null)
			return -1.0f;
		float spd = animation[animation.clip.name].speed;
		animation[animation.clip.name].speed = 0.0f;
		return spd;
	}

	public void Resume(float speed)
	{
		if (speed == -1.0f || animation.clip == null)
			return;
		animation[animation.clip.name].speed = speed;
	}

	public float GetAniLen(string aniName)
	{
		return animation[aniName].length;
	}

	/// <summary>
	/// Each step's speed is the step speed times the caller's speed. Every repeat waits until
	/// nothing on the Animation is playing, and then the end event fires. The same crossfade time t
	/// is used for every repeat and step.
	/// </summary>
	IEnumerator _Play(float t, float speed)
	{
		foreach (var node in GetAnimationInfo(currAni))
		{
			AnimationState ac = animation[node.name];
			if (ac == null)
			{
				continue;
			}
			ac.speed = node.speed * speed;
			DoEvent(node.startFunc, node.startPara);
			for (int i = 0; i < node.count; i++)
			{
				AnimationController animationCtr = GetComponent<AnimationController>();
				if (animationCtr != null)
				{
					// Playing the current state again restarts it instead of crossfading it into
					// itself.
					if (animationCtr.currentState != ac)
					{
						animationCtr.CrossfadeAnimation(ac, t);
					}
					else
					{
						animationCtr.PlayAnimation(ac);
					}
				}
				else
				{
					animation.CrossFade(ac.name, t);
				}
				while (animation.isPlaying)
				{
					yield return null;
				}
			}
			DoEvent(node.endFunc, node.endPara);
		}
		currAni = string.Empty;
	}

	/// <summary>
	/// Only PlaySound acts, loading the sound named by p; other function names do nothing.
	/// </summary>
	void DoEvent(string f, string p)
	{
		switch (f)
		{
		case "PlaySound":
			AudioClip ac = ModelPreLoader.GetSound(p);
			if (ac != null)
			{
				SoundPlay.Play(ac, false, false);
			}
			break;
		default:
			break;
		}
	}
}
