/*
 * Sets this object's texture from BattleField.background, if there is one, and stretches its scale
 * to fit the screen's aspect ratio against a 1024x768 reference. The work runs through
 * Scheduler.Call. Clicking the object clears CombatFighterInfo.rid.
 */
using UnityEngine;

public class CombatBackground : MonoBehaviour {
	// Use this for initialization
	void Start () {
		Scheduler.Call(delegate {
		if(BattleField.background!=null)
		{
			renderer.material.mainTexture = BattleField.background;
		}
		
		float screenWidth  = Screen.width;
		float screenHeight = Screen.height;
		// For wider screens, only x grows. For example, 1136x640 gives
		// 1136/(640/768*1024)=1136/853.3, so x is multiplied by about 1.33.
		if(screenWidth/screenHeight>=1024f/768f)
		{
			transform.localScale = new Vector3(transform.localScale.x*screenWidth/(screenHeight/768f*1024f),transform.localScale.y,transform.localScale.z);
		}
		else
		{
			float scaleValue = screenWidth*768f/screenHeight/1024f;
			Vector3 newScale =  Vector3.one*scaleValue;
			// On narrow screens z is reset to 1 and y is never touched, so only x shrinks. For
			// example, 768x1024 gives 0.5625.
			newScale.z /= scaleValue;
			transform.localScale = new Vector3(newScale.x*transform.localScale.x,transform.localScale.y,newScale.z*transform.localScale.z);
		}
		});
	}
	
	void OnClick(){
		CombatFighterInfo.rid = string.Empty;
	}
}
