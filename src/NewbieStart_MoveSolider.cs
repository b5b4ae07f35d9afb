using UnityEngine;
using System.Collections;

/// <summary>
/// The soldier of the newbie opening walks up to the player (stopping distance short of him) while
/// the leader turns to face the player.
/// </summary>
public class NewbieStart_MoveSolider : MonoBehaviour
{
	public float distance = 0.2f;

	public bool IsPlaying { get; private set; }

	public void Play(Transform me, Transform leader, Transform soldier)
	{
		IsPlaying = true;
		Coroutine.DispatchService(_Play(me, leader, soldier), gameObject, delegate { IsPlaying = false; }, string.Empty);
	}

	IEnumerator _Play(Transform me, Transform leader, Transform soldier)
	{
		Transform leaderModel = leader.GetComponentInChildren<CharModel>().transform;
		leaderModel.LookAt(me.position);
		leaderModel.localEulerAngles = new Vector3(0f, leaderModel.localEulerAngles.y, 0f);

		Vector3 target = Vector3.MoveTowards(me.position, soldier.position, distance);
		Scene_Move sm = Scene_Move.Play(gameObject, soldier, target, "walk");
		while (sm.IsPlaying)
			yield return null;
		IsPlaying = false;
		Destroy(this);
	}
}
