/*
 * Locks a right-side menu button until the newbie step reaches step. Until then, Update swaps its
 * sprite for "damBoard" and disables its collider. Once the step is reached, it restores the saved
 * sprite with an effect, enables the collider and disables itself.
 */
using UnityEngine;
using Logic;

/// <summary>
/// 新手指引-右侧菜单
/// </summary>
public class NewbieRightMenu: MonoBehaviour {
	public int step = 0; //激活该菜单的新手条件

	string initIcon;
	UISprite ob;


	// Use this for initialization
	void Start () {
		ob = GetComponent<UISprite>();
	}
	
	// Update is called once per frame
	void Update () {
		Scheduler.Call( delegate(){
			if( ob==null )
				return ;
			if( NewBie.Step >= step ){
				if( ob.spriteName=="damBoard" ){
					EffectHintTool.Get( ob.gameObject ).AttachEffect("EffectPrefabs/ep_ef_ui_020", ob.transform, new Vector3(0, 0, -10));
					ob.spriteName = initIcon;
					ob.MakePixelPerfect();
				}
				GetComponent<BoxCollider>().enabled = true;
				this.enabled = false;
			}else{
				// Saves the real icon only once and never saves the placeholder name.
				if( string.IsNullOrEmpty( initIcon ) && ob.spriteName != "damBoard" ){
					initIcon = ob.spriteName;
				}
				ob.spriteName = "damBoard";
				ob.MakePixelPerfect();
				GetComponent<BoxCollider>().enabled = false;
			}
		});
	}
}
