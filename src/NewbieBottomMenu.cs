/*
 * Hides this menu at start while the newbie step is still below its step threshold.
 */
using UnityEngine;
using Logic;

/// <summary>
/// 新手指引-底部菜单
/// </summary>
public class NewbieBottomMenu: MonoBehaviour {
    public int step=0; //激活该菜单的新手条件
	
	void Start () {
		if( NewBie.Step < step ){
            this.gameObject.SetActive(false);
        }
	}
}
