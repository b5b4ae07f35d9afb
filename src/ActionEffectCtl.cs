/*
 * Drives a pooled effect object: Play sets a ten-second deadline and finds the close-up camera.
 * Each update, run through Scheduler.Call, moves the object onto the close_up layer while that
 * camera is on. It keeps the animation frozen until both close-up steps report ended, and returns
 * the object to the effect pool on timeout or when the animation finishes.
 */
using UnityEngine;

///用于播放背景动画的组件，依附于背景(可能还有地面)对象上，外部调用Play启动对象，
///结束的时候会把被依附的对象放回特效池
public class ActionEffectCtl : MonoBehaviour
{
    float start;
    Camera closeupCamera;

    public ActionEffectCtl()
	{
		
	}
	
	public void Play()
	{
    	// Play must run before the first update, because start defaults to 0 and the timeout test
    	// would otherwise end the effect at once; frozen time still counts toward this deadline.
    	start = Time.time + 10;
    	closeupCamera = GameObject.Find( "CloseUpCamera" ).camera;
	}

    void Update()
    {
		Scheduler.Call(SafeUpdate);
    }
	
	void SafeUpdate()
	{
        //如果播放超时则强制结束
        if (start != -1 && Time.time > start)
        {
            End();
            return;
        }
		
		if( closeupCamera != null && closeupCamera.enabled )
		{
			ModelM.SetGameObjectLayer(gameObject, LayerMask.NameToLayer ( "close_up" ));
		}
		
		if (animation == null || animation.clip == null)
            return;
			
		if( !CloseUpStep3.IsEnd || !CloseUpStep6.IsEnd )
		{
			animation[animation.clip.name].speed = 0;
			return;
		}
		
		animation[animation.clip.name].speed = 1;

        if (U3DUtil.IsAniEnd(gameObject, animation.clip.name, start))
            End();
    }

    void End()
    {
        start = -1;
        EffectPool.PushEffect(gameObject);
    }
}
