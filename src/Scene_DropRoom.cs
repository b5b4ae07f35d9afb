using UnityEngine;
using System.Collections;

/// <summary>
/// Rooms of the newbie task instance join the map: each room of rnos is shown, and with animate it
/// drops from height into its place and lands with the map effect (EffectPrefabs/ef_map_001, which
/// TaskInstanceMap loads up front). Without animate the rooms are simply put back, as on a resume.
/// </summary>
public class Scene_DropRoom : MonoBehaviour
{
	public float height = 2f;
	public float speed = 4f;

	public bool IsPlaying { get; set; }

	public static Scene_DropRoom Play(GameObject parent, bool animate, params int[] rnos)
	{
		Scene_DropRoom s = parent.AddComponent<Scene_DropRoom>();
		s.IsPlaying = true;
		Coroutine.DispatchService(s._Play(animate, rnos), s.gameObject, delegate()
		{
			if (s != null)
			{
				s.IsPlaying = false;
			}
		}, string.Empty);
		return s;
	}

	private IEnumerator _Play(bool animate, int[] rnos)
	{
		this.IsPlaying = true;
		try
		{
			foreach (int rno in rnos)
			{
				TaskInstanceRoom room = TaskInstanceMap.FindRoom(rno);
				if (room == null)
				{
					continue;
				}
				room.Show();
				if (!animate)
				{
					continue;
				}
				Transform t = room.transform;
				Vector3 to = t.localPosition;
				t.localPosition = to + new Vector3(0f, height, 0f);
				while (!U3DUtil.IsSamePoint(t.localPosition, to))
				{
					t.localPosition = Vector3.MoveTowards(t.localPosition, to, Time.deltaTime * speed);
					yield return null;
				}
				ResourceCtr.DownLoad("EffectPrefabs/ef_map_001", room.gameObject, ResourceCtr.PRIORITY.HIGHT);
			}
		}
		finally
		{
			this.IsPlaying = false;
		}

		yield return null;
		UnityEngine.Object.Destroy(this);
	}
}
