// Stand-in for NGUI: UIRoot, the top object of a UI tree; Broadcast sends a message to every UI tree.
using System.Collections.Generic;
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	static List<UIRoot> mRoots = new List<UIRoot>();

	/// <summary>The screen height the UI is laid out for, in pixels.</summary>
	public int manualHeight = 720;

	void OnEnable() { if (!mRoots.Contains(this)) mRoots.Add(this); }
	void OnDisable() { mRoots.Remove(this); }

	/// <summary>Sends the message to every object under every active UIRoot.</summary>
	public static void Broadcast(string funcName)
	{
		Broadcast(funcName, null);
	}

	public static void Broadcast(string funcName, object param)
	{
		foreach (UIRoot root in mRoots.ToArray())
		{
			if (root != null) root.BroadcastMessage(funcName, param, SendMessageOptions.DontRequireReceiver);
		}
	}
}
