/*
 * On start, moves its object to destPos in local space with iTween, after delay, over time
 * seconds.
 */
using UnityEngine;

public class ReportAnim : MonoBehaviour
{
    public float delay = 0f;
	public Vector3 destPos;

	public float time = 0.1f;
	public iTween.EaseType type = iTween.EaseType.easeOutBack;

	void Start ()
    {
	    iTween.MoveTo(gameObject, iTween.Hash("position", destPos, "islocal", true, "easetype", type,"time", time, "delay", delay));
	}
}
