/*
 * Flip-book animation: each time more than changeRate seconds build up, it shows the next texture
 * in loopTextures and wraps to the start.
 */
using UnityEngine;

public class LoadingAnimation : MonoBehaviour {
	
	public float changeRate = 0.5f; //纹理切换时间间隔
	public Texture[] loopTextures; //动画纹理数组
	
	private float spentTime;
	/// <summary>
	/// Starts at 1, so with three textures the shown order is 1, 2, 0, 1, …
	/// </summary>
	private int index = 1; //下角标
	
	void Update ()
	{
		Scheduler.Call(delegate(){
			spentTime += Time.deltaTime;
			
			if (spentTime > changeRate)
			{
				renderer.material.mainTexture = loopTextures[index];
				
				if (index == loopTextures.Length - 1)
				{
					index = 0;
				}
				else
				{
					index++;
				}
				
				// Resets to zero rather than subtracting changeRate, so leftover time is dropped.
				spentTime = 0f;
			}

		});
	}
}
