/*
 * Turns a clicked fighter object into the one selected instance and, while selected, draws an
 * IMGUI text field and button beside the click point; pressing the button removes the fighter's
 * current UserGO and MonsterGO components, recreates the fighter with the typed class ID and
 * rebuilds its model.
 */
using UnityEngine;
using System;
using Logic;

public class CombatView_ChangeModel : MonoBehaviour
{
	//用于记录模型打开的那一刻的鼠标位置
	private bool isSelect = false;
	private static CombatView_ChangeModel currModel = null;
	private Vector3 pos;
	
	string classID = "1";
	
	void OnClick()
	{
		if(currModel!=null)
		{
			currModel.isSelect = false;
		}
		
		currModel = this;
		currModel.isSelect = true;
		
		pos = Input.mousePosition;
	}
	
	void OnGUI()
	{	
		if(!isSelect)
			return;
		
		// Mouse y counts from the screen bottom and GUI y from the top, hence Screen.height -
		// pos.y.
		Rect rect = new Rect(pos.x + 10 , Screen.height-pos.y, 60, 20);
		classID = GUI.TextField(new Rect(rect.x, rect.y, 60, 20) , classID);
		if(GUI.Button(new Rect(rect.x + rect.width, Screen.height-pos.y, 80, 20), "替换模型："))
		{	
			isSelect = false;

			FighterController fight = GetComponent<FighterController>();

			var userModel = U3DUtil.GetComponentInChildren<UserGO>(fight.gameObject);
			if(userModel != null)
			{
				GameObject.Destroy(userModel);
			}

			var monsterModel = U3DUtil.GetComponentInChildren<MonsterGO>(fight.gameObject);
			if(monsterModel != null)
			{
				GameObject.Destroy(monsterModel);
			}

			//换新的模型
			string rid = fight.GetRid();
			// The rid "2_7" gives actorType 2 and at 7.
			int actorType = Convert.ToInt32( GameUtil.Explode(rid, "_")[0]);
			int at = Convert.ToInt32( GameUtil.Explode(rid, "_")[1]);
			CombatView_Simulation.CreateFighter(actorType, at , Convert.ToInt32(classID));
			CombatView_Simulation.instance.CreateModel(rid);
		}
	}
}
