/*
 * Receives effect animation events. A hit event waits one frame and then ends the hit action's
 * effect. It plays the owning sequence's damage and, if the scene does not advance on hit, tries
 * the next scene. Other events set a summon flag, shake whichever camera is active, or play pooled
 * sounds.
 */
using UnityEngine;
using System;
using System.Collections;
public class EffectAniEvent : MonoBehaviour
{
	public IAction hitAction;
	public bool summonEvent = false;

	public void RaiseHitEvent()
	{
		Coroutine.DispatchService(_RaiseHitEvent(),gameObject);
	}
	
	IEnumerator _RaiseHitEvent()
	{
		// Deferring one frame means the action is read after the event's own frame.
		yield return null;
		
		if(hitAction == null)
		{
			yield break;
		}
		
		hitAction.EndEffectAction();
		
		Sequence owner = hitAction.OwnerSequence;
		
		if(owner == null) yield break;
		
		owner.PlayDamage();
				
		if(hitAction.OwnerScene.nextsceneWhenHit == false)
		{
			Scene.TryPlayNextScene(hitAction.OwnerScene,hitAction.OwnerSequence);
		}
	}


	public void RaiseSummonEvent()
	{
		summonEvent = true;
	}
	
	public bool IsSummonEventRaised()
	{
		return summonEvent;
	}
	
	/// <summary>
	/// 震动镜头 para为震动列表
	/// </summary>
	/// <param name="para">震动列表</param>
	public void Shake(string para)
	{
		Scheduler.Call(delegate {
		// para holds four space-separated numbers: times, amount, delay and frequency. An example
		// is "3 0.2 0 20". Any extra fields are ignored.
		string[] ary = Logic.GameUtil.Explode(para," ");
		if(ary.Length<4)
		{
			return;
		}
		string times =ary[0];
		string amount = ary[1];
		string delay = ary[2];
		string frequency = ary[3];
		
		// The close-up camera shakes while it is enabled, and the combat camera shakes otherwise.
		if(!GameObject.Find("CloseUpCamera").camera.enabled)
		{
			GameObject.Find("CombatCamera").GetComponent<ShakeCtr>().StartPlay(Convert.ToSingle(times),Convert.ToSingle(amount),Convert.ToSingle(delay),Convert.ToSingle(frequency));
		}
		else{
			GameObject.Find("CloseUpCamera").GetComponent<ShakeCtr>().StartPlay(Convert.ToSingle(times),Convert.ToSingle(amount),Convert.ToSingle(delay),Convert.ToSingle(frequency));
		}
		
		});
	}


	public void PlaySound(string file)
	{
		// Nothing plays when the pool has no entry for file.
		if( MusicPool.Pop(file) != null)
		{
			SoundPlay.Play(MusicPool.Pop(file),false,false);
		}
	}
	public void PlaySoundWithoutCheckDup(string file)
	{
		if( MusicPool.Pop(file) != null)
		{
			SoundPlay.PlayWithoutCheckDup(MusicPool.Pop(file),false,false);
		}
	}
}
