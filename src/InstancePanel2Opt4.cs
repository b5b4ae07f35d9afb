/*
 * Shows the weekend activity's three page buttons: each icon reflects whether that box's bonus was
 * received, and a TextureScaleFade shine exists only while the box can be claimed. Start runs
 * setup through Scheduler.Call and registers two trigger fields on the user's dbase, keyed by this
 * object's instance ID, so changes to weekend progress or box bonuses refresh the buttons.
 * OnDestroy removes both keys.
 */
using System;
using UnityEngine;

/**@brief 周末活动副本的本地界面上的按钮*/
public class InstancePanel2Opt4 : MonoBehaviour
{
	public UITexture btn1;//按钮1
	public UITexture btn2;//按钮2
	public UITexture btn3;//按钮3
	
	/// <summary>
	/// Static, so shared by every instance; changing it shifts box numbers on all pages.
	/// </summary>
	public static int btnCount = 3;//每页按钮数量
	public static float shineTimeSpan = 2000;//放大缩小的间隔时间
	public static float waitShineTimeSpan = 900000;//待命的间隔时间
	public static float initAlpha = 0.75f;//原始按钮的透明度
	// Use this for initialization
	void Start ()
	{
		Scheduler.Call(() =>
		{
			SetBtnIcon();//设置按钮的图片
			SetBtnShine();//按钮微光
			Logic.ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), 
			    new string[]{ "weekend_cp"}, 
			    new Task(delegate (object para, object[] list)
			         {
				         SetBtnShine();
				     }));
			// The "bonus" suffix keeps this key distinct from the first registration; OnDestroy
			// must remove both exact keys.
			Logic.ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString()+"bonus", 
			    new string[]{ "activity_box_bonus"}, 
			    new Task(delegate (object para, object[] list)
			         {
				         SetBtnIcon();
						 SetBtnShine();
						 if(InstancePanel2.instance!=null)InstancePanel2.instance.SelectBonusBox();
				     }));
		});
	}
	
	void OnDestroy()
	{
		Scheduler.Call(() =>
		{
			Logic.ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
			Logic.ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString()+"bonus");
		});
	}
	
	/**@brief 设置按钮的图片*/
	public void SetBtnIcon()
	{
		string btnPrefix = "Weekend_";
		// Box numbers are one-based per page: page 0 uses 1 to 3, page 2 uses 7, 8 and 9.
		int btn1Index = InstancePanel2.curPage*btnCount+1;
		int btn2Index = InstancePanel2.curPage*btnCount+2;
		int btn3Index = InstancePanel2.curPage*btnCount+3;
		if(this.btn1 != null)
		{
			if(Logic.ActivitySceneM.HasGetWeekendBonus(btn1Index))
			{
				LoadIcon(btn1, btnPrefix+"open1");
				// Received boxes get the larger 125×106 scale, others 105×93.
				btn1.transform.localScale = new Vector3(125,106,1);
			}
			else
			{
				LoadIcon(btn1, btnPrefix+"1");
				btn1.transform.localScale = new Vector3(105,93,1);
			}
		}
		if(this.btn2 != null)
		{
			if(Logic.ActivitySceneM.HasGetWeekendBonus(btn2Index))
			{
				LoadIcon(btn2, btnPrefix+"open2");
				btn2.transform.localScale = new Vector3(125,106,1);
			}
			else
			{
				LoadIcon(btn2, btnPrefix+"2");
				btn2.transform.localScale = new Vector3(105,93,1);
			}
		}
		if(this.btn3 != null)
		{
			if(Logic.ActivitySceneM.HasGetWeekendBonus(btn3Index))
			{
				LoadIcon(btn3, btnPrefix+"open3");
				btn3.transform.localScale = new Vector3(125,106,1);
			}
			else
			{
				LoadIcon(btn3, btnPrefix+"3");
				btn3.transform.localScale = new Vector3(105,93,1);
			}
		}
	}

	private void LoadIcon (UITexture tex, string name)
	{
		if (tex == null) return;
		
		ResourceCtr.DownLoad(
			"Textures/InstanceIcon/"+name,
			(UnityEngine.Object ob) => {
				// Checked again because the component can be destroyed before the download
				// finishes; alpha is set only once the texture has arrived.
				if (tex == null) return;
				
				tex.mainTexture = ob as Texture;
				tex.alpha = initAlpha;
			}
		);
	}

	/**@brief 按钮微光*/
	public void SetBtnShine()
	{
		int btn1Index = InstancePanel2.curPage*btnCount+1;
		int btn2Index = InstancePanel2.curPage*btnCount+2;
		int btn3Index = InstancePanel2.curPage*btnCount+3;
		//在按钮上增加动态微光效果，如果可领奖则增加微光的Script，如果不可领奖则注销微光的Script。
		if(this.btn1 != null) 
		{
			// A claimable box gets the shine component; otherwise an existing one is removed with
			// DestroyImmediate, so a later lookup in the same frame finds none.
			if(Logic.ActivitySceneM.CanGetBonusBox(btn1Index))
			{
				TextureScaleFade fade = btn1.gameObject.GetComponent<TextureScaleFade>();
				if(fade == null)
				{
					fade = btn1.gameObject.AddComponent<TextureScaleFade>();
				}
				else
				{
					// Only an existing component gets shineTimeSpan; a newly added one keeps its
					// own default.
					fade.timeSpace = shineTimeSpan;
				}
			}
			else if(btn1.gameObject.GetComponent<TextureScaleFade>()!=null) 
				GameObject.DestroyImmediate(btn1.gameObject.GetComponent<TextureScaleFade>());
		}
		if(this.btn2 != null) 
		{
			if(Logic.ActivitySceneM.CanGetBonusBox(btn2Index))
			{
				TextureScaleFade fade = btn2.gameObject.GetComponent<TextureScaleFade>();
				if(fade == null)
				{
					fade = btn2.gameObject.AddComponent<TextureScaleFade>();
				}
				else
				{
					fade.timeSpace = shineTimeSpan;
				}
			}
			else if(btn2.gameObject.GetComponent<TextureScaleFade>()!=null) 
				GameObject.DestroyImmediate(btn2.gameObject.GetComponent<TextureScaleFade>());
		}
		if(this.btn3 != null) 
		{
			if(Logic.ActivitySceneM.CanGetBonusBox(btn3Index))
			{
				TextureScaleFade fade = btn3.gameObject.GetComponent<TextureScaleFade>();
				if(fade == null)
				{
					fade = btn3.gameObject.AddComponent<TextureScaleFade>();
				}
				else
				{
					fade.timeSpace = shineTimeSpan;
				}
			}
			else if(btn3.gameObject.GetComponent<TextureScaleFade>()!=null) 
				GameObject.DestroyImmediate(btn3.gameObject.GetComponent<TextureScaleFade>());
		}
	}
}
