/*
 * Plays a dodge on the child CharModel. It pauses the model's animation and turns on ReciduShader
 * for its rid. The model then slides forward by offset while slowing down, holds for stopTime
 * seconds and slides back at double speed. Finally the shader is turned off and the animation
 * resumes at its old speed.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 闪避
/// </summary>
public class DodgeCtr:MonoBehaviour 
{
	public Vector3 offset = new Vector3(0.8f,0,-2.4f);

	public float speed = 4;
	
	public float a = 2;
	
	public float stopTime = 0.1f;

	private bool bPlaying = false;
	
	public bool IsEnd
	{
		get
		{
			return !bPlaying;
		}
	}
		
	public void StartPlay()
	{
		// Calls made during a dodge are ignored. The completion callback clears the flag, so IsEnd
		// turns true again.
		if(bPlaying) return;
		bPlaying = true;
		Coroutine.DispatchService(_Play(),gameObject,delegate {
			bPlaying = false;
		});
	}
	
	IEnumerator _Play()
	{
		Transform t = GetComponentInChildren<CharModel>().transform;
		string rid = t.GetComponent<CharModel>().rid;
		AnimationPlay ap = t.GetComponent<AnimationPlay>();
		if(ap == null)
		{
			bPlaying = false;
			yield break;
		}
		float oSpeed = ap.Pause();
		Vector3 oPos = t.localPosition;
		
		ReciduShader.SetEnable(rid,true,0);
		float startSpeed = speed;
		Vector3 target = oPos + offset;
		//向前
		while(t!=null && !U3DUtil.IsSamePoint(t.localPosition , target) )
		{
			// Speed drops by a per second, with a floor of 0.5. With speed 4 and a=2, it reaches 2
			// after 1 s and 0.5 after 1.75 s.
			startSpeed -= a*Time.deltaTime;
			if(startSpeed<= 0.5)
			{
				startSpeed = 0.5f;
			}
			t.localPosition = Vector3.MoveTowards(t.localPosition,target,Time.deltaTime*startSpeed);
			yield return null;
		}
		
		// stopTime is in seconds, and the wait takes milliseconds.
		yield return new WaitForMSeconds(1000*stopTime);
				
		//向后
		while(t!=null && !U3DUtil.IsSamePoint(t.localPosition , oPos) )
		{
			// The return uses twice the base speed, 8 units per second by default.
			t.localPosition = Vector3.MoveTowards(t.localPosition,oPos,Time.deltaTime*speed*2);
			yield return null;
		}
		
		if(t == null)
		{
			bPlaying = false;
			yield break;
		}
		
		ReciduShader.SetEnable(rid,false);
		ap.Resume(oSpeed);
		bPlaying = false;
	}
}
