/*
 * Scrolls the material's main texture across the object. The tiling is set once in Awake from
 * countX and countY. The offset then moves by the scroll speeds each frame.
 */
using UnityEngine;

public class UVMoving : MonoBehaviour {
	
	public float scrollSpeedx = 1f;
	public float scrollSpeedy;
	public float countX = 1f;
	public float countY = 1f;
	
	private Vector2 singleTexSize;// 单张贴图纹理尺寸
	private float framex;
	private float framey;

	void Awake() {
		singleTexSize = new Vector2(countX, countY);
		this.renderer.material.mainTextureScale = singleTexSize;
	}
	
	void Update () 
	{
		Scheduler.Call(delegate(){
			// Each axis goes back to 0 once it reaches 1, before this frame's step; 0.98 plus 0.05
			// gives 1.03, and the next frame it restarts from 0.
			if (framex >= 1) {
				framex = 0;
			}
			
			framex += Time.deltaTime * scrollSpeedx;
			
			if (framey >= 1) {
				framey = 0;
			}
			
			framey += Time.deltaTime * scrollSpeedy;

			this.renderer.material.SetTextureOffset ("_MainTex", new Vector2 (framex, framey));

		});
	}
}
