using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The newbie guide's arrow over the room the player is sent to next: Play shows it in room rno of
/// the task instance, End takes it away once the player stands there. A second Play for the same
/// room replaces the first. What the flag and the number of Play stand for is not told by the
/// callers (they pass true/false and 6 or 7); they are kept on the arrow unread.
/// </summary>
public static class Scene_Arraw
{
	/// <summary>
	/// The arrow effect. No file of the project names it; see README.
	/// </summary>
	public const string ARROW_EFFECT = "EffectPrefabs/newbie_arrow";

	private static Dictionary<int, GameObject> arrows = new Dictionary<int, GameObject>();

	public static void Play(int rno, bool flag, int kind)
	{
		End(rno);
		TaskInstanceRoom room = TaskInstanceMap.FindRoom(rno);
		if (room == null)
		{
			return;
		}
		GameObject holder = new GameObject("arrow_" + rno);
		holder.transform.parent = room.transform;
		holder.transform.position = TaskInstanceMap.GetArrestPoints(rno)[0];
		arrows[rno] = holder;
		ResourceCtr.DownLoad(ARROW_EFFECT, holder, ResourceCtr.PRIORITY.HIGHT);
	}

	public static void End(int rno)
	{
		GameObject holder;
		if (arrows.TryGetValue(rno, out holder))
		{
			arrows.Remove(rno);
			if (holder != null)
			{
				Object.Destroy(holder);
			}
		}
	}
}
