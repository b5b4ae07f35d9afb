/*
 * Drives one fighter's head bar: portrait, style frame, death marks, HP band sprite and
 * combat-status icon, all read live through GetFighter. Bars register in a static table by actor
 * type and at. The static Show, Hide and Redraw take a rid, look up the fighter in CombatM, pick
 * its bar and, after a visibility change, call ResetPos to lay out the visible bars. Show also
 * registers a MSG_START_NEW_ROUND hook, which OnDestroy removes along with the table entry.
 */
using UnityEngine;
using Logic;
using LPC = Logic.LPC;
using System.Collections.Generic;

public class MapFighterInfo : MonoBehaviour
{
	//上下血条的间距
	const float xOffset = 66;
	//静态存储所有血条的引用 更新的时候取消激活很麻烦 保留引用
	//按ActorType区分ID索引
	static Dictionary<int,Dictionary<int,MapFighterInfo>> fighters = new Dictionary<int, Dictionary<int, MapFighterInfo>>();
	
	//有多少个头顶血条
	const int NUMBER = 18;
	public UITexture icon;
	public UISprite iconSprite;
	public UISprite iconBg;
	public UISprite style;
	public UISprite blood;
	public UISprite blackBg;
	//战斗状态 冰 火 雷 冥 中
	public UISprite statusIcon;
	
	public int actorType = 1;
	public int at;
	
	List<int> curStatus;
	
	void OnDestroy() {
		Scheduler.Call (delegate {
			//去掉回调
			MsgM.RemoveDoneHook( "MSG_START_NEW_ROUND", actorType + "_" + at );
			//从静态集合中移除
			RemoveMapFighterInfo(actorType, at);
				
		});
	}
	
	int lastStatusTick = 0;
	/// <summary>
	/// Refreshes the status icon at most once per 1500 units of GameUtil.Tick.
	/// </summary>
	void Update() {
		if(GameUtil.Tick-lastStatusTick<1500) {
			return;
		}
		
		if(statusIcon != null) {
			UpdateStatus();
		}

		lastStatusTick = GameUtil.Tick;
	}
	
	/// <summary>
	/// Static lookups find this bar only after Init; a later bar with the same key replaces it.
	/// </summary>
	public void Init(int actorType, int at) {
		
		this.actorType = actorType;
		this.at = at;
		
		if (!fighters.ContainsKey(actorType)) {
			fighters[actorType] = new Dictionary<int, MapFighterInfo>();
		}
		fighters[actorType][at] = this;
	}
	
	void RegisterCb() {

		// The key actorType_at matches the one OnDestroy removes. Each new round redraws the bar,
		// then rebuilds the fighter's combat statuses from its full status list.
		MsgM.RegisterDoneHook("MSG_START_NEW_ROUND", actorType + "_" + at, (cmd, para) => {
			Redraw();

			Property fighter = GetFighter();
			if(fighter != null) {
				
				fighter.status.ClearCombatStatus();
				foreach(LPC.LPCValue statusId in fighter.status.GetAllStatus().AsArray.Values) {
					fighter.status.AddCombatStatus(statusId.AsInt);
				}
			}
		});
	}
	
	//为某个战斗人物显示时候更新血量和状况
	public static void Show(string rid) {
		Property p = CombatM.GetFighter(rid);
		if (p == null) return;
		
		int at = p.Query<int>("at");
		int actorType = p.Query<int>("actor_type");
		MapFighterInfo fighterInfo = GetMapFighterInfo(actorType, at);
		
		if (fighterInfo == null) return;
		
		// Returning when already visible keeps the hook from being registered twice.
		if (fighterInfo.gameObject.activeInHierarchy) {
			return;
		}
		
		fighterInfo.gameObject.SetActive(true);
		fighterInfo.RegisterCb();
		fighterInfo.Redraw();
		ResetPos();
	}
	
	
	public static void RemoveMapFighterInfo(int actorType, int at) {
		
		// Removal and lookup map actorType through GetFinalActorType first.
		int finalActorType = CombatM.GetFinalActorType(actorType);
		if(fighters.ContainsKey(finalActorType) && fighters[finalActorType].ContainsKey(at)) {
			fighters[finalActorType].Remove(at);
		}
		
	}
	
	public static MapFighterInfo GetMapFighterInfo(int actorType, int at) {
		
		int finalActorType = CombatM.GetFinalActorType(actorType);
		if(fighters.ContainsKey(finalActorType) && fighters[finalActorType].ContainsKey(at)) {
			return (MapFighterInfo)fighters[finalActorType][at];
		}
		
		return null;
		
	}
	
	public static void Redraw(string rid) {
		Property p = CombatM.GetFighter(rid);
		if (p == null) return;
		
		int at = p.Query<int>("at");
		int actorType = p.Query<int>("actor_type");
		MapFighterInfo fighterInfo = GetMapFighterInfo(actorType, at);
		
		if (fighterInfo == null) return;
		
		fighterInfo.Redraw();
	}
	
	//隐藏某个战斗人物的信息
	public static void Hide(string rid) {
		Property p = CombatM.GetFighter(rid);
		if (p == null) return;
		
		int at = p.Query<int>("at");
		int actorType = p.Query<int>("actor_type");
		MapFighterInfo fighterInfo = GetMapFighterInfo(actorType, at);
		
		if (fighterInfo == null || !fighterInfo.gameObject.activeInHierarchy) return;
		
		fighterInfo.gameObject.SetActive (false);
		ResetPos ();
	}
	
	//根据所有fighter的Property重置所有战斗人物血量状态
	public static void UpdateAll() {
		// Bars with a fighter are switched on first; redrawing an active bar whose fighter is gone
		// hides it.
		foreach(Dictionary<int,MapFighterInfo> dict in fighters.Values) {
			foreach(MapFighterInfo info in dict.Values) {
				if (info.GetFighter()!=null) {
					info.gameObject.SetActive(true);
				}
				
				if (info.gameObject.activeInHierarchy) {
					info.Redraw ();
				}
			}
		}
		
		ResetPos();
	}
	
	/// <summary>
	/// Places the visible bars of actor types 2 and 1 in four rows, each in a fixed order of at
	/// values; k counts only visible bars, so hidden ones leave no gap. If type 2 bars 4 and 1 are
	/// visible and 2 is hidden, 4 gets x 0 and 1 gets x 66. Only the parent's x changes.
	/// </summary>
	static void ResetPos() {
		//自己
		int[] arr = {4,2,1,3,5};
		
		int k = 0;
		foreach(int pos in arr) {		
			if(fighters.ContainsKey(2) && fighters[2].ContainsKey(pos)) {
				MapFighterInfo mfi = fighters[2][pos];
				if(mfi!=null && mfi.gameObject.activeInHierarchy) {
					mfi.transform.parent.localPosition = new Vector3(xOffset * k, mfi.transform.parent.localPosition.y, mfi.transform.parent.localPosition.z); 
					k ++;
				}
			}
		}
		
		//敌人
		arr = new int[]{9,7,6,8,10};
		
		k = 0;
		foreach(int pos in arr) {
			if(fighters.ContainsKey(2) && fighters[2].ContainsKey(pos)) {
				MapFighterInfo mfi = fighters[2][pos];
				if(mfi!=null && mfi.gameObject.activeInHierarchy) {
					mfi.transform.parent.localPosition = new Vector3(xOffset * k + 15 , mfi.transform.parent.localPosition.y, mfi.transform.parent.localPosition.z); 
					k ++;
				}
			}
		}
		
		arr = new int[]{10,8,6,7,9};
		
		k = 0;
		foreach(int pos in arr) {
			if(fighters.ContainsKey(1) && fighters[1].ContainsKey(pos)) {
				MapFighterInfo mfi = fighters[1][pos];
				if(mfi!=null && mfi.gameObject.activeInHierarchy) {
					mfi.transform.parent.localPosition = new Vector3(-xOffset * k - 15 , mfi.transform.parent.localPosition.y, mfi.transform.parent.localPosition.z); 
					k ++;
				}
			}
		}
		arr = new int[]{5,3,1,2,4};
		
		k = 0;
		foreach(int pos in arr) {
			if(fighters.ContainsKey(1) && fighters[1].ContainsKey(pos)) {
				MapFighterInfo mfi =  fighters[1][pos] ;
				if(mfi!=null && mfi.gameObject.activeInHierarchy) {
					mfi.transform.parent.localPosition = new Vector3(- xOffset * k ,mfi.transform.parent.localPosition.y, mfi.transform.parent.localPosition.z); 
					k ++;
				}
			}
		}
	}
	
	/// <summary>
	/// Order matters: ApplyDie hides the blood sprite of a dead fighter and UpdateHp then returns
	/// early, so the sprite stays hidden.
	/// </summary>
	public void Redraw() {
		Property fighter = GetFighter();
		if(fighter == null) {
			// Unity's == is true for a destroyed component, so a call on a destroyed bar stops
			// here.
			if(this == null) {
				return;
			}
			
			gameObject.SetActive(false);
			ResetPos();
			return;
		}

		if(this == null) {
			return;
		}
		
		SetIcon();
		SetStyle();
		ApplyDie();
		UpdateHp();
	}
	
	/// <summary>
	/// Maps an HP ratio to a blood sprite index that is higher for less HP: the ratio is clamped to
	/// 0–100 percent and cut into 18 bands of about 5.56. At 30% the band is 5 and the index 13,
	/// and at 0% the index is 18; once the band reaches 18 the result is -1, which hides the bar.
	/// </summary>
	public static int GetTextureIndex(float percent) {
		
		percent *= 100;
		if(percent < 0)
			percent = 0;
		if(percent > 100)
			percent = 100;
		
		float bandWidth = 100/(float)NUMBER;
		
		int band = (int)(percent/bandWidth);
		
		if(band < 0) {
			band = NUMBER;
		}
		
		if(band >= NUMBER) {
			return -1;
		}
		
		return NUMBER-band;
	}
	
	public Property GetFighter() {
		return CombatM.GetFighter(CombatM.GetFinalActorType(actorType), at);
	}
	
	void SetIcon() {
		Property fighter = GetFighter();
		// Without a fighter or a class ID above 0, the icon is left unchanged.
		if (fighter == null || fighter.GetClassID() <= 0) {
			return;
		}
		if (this.blackBg != null)
			blackBg.gameObject.SetActive(true);
		
		if(this.iconSprite == null) {
			return;
		}
		
		//玩家职业和妖数据格式不一样 所以单独处理
		if(fighter is User) {
			// A user with portrait_id uses the texture icon: an int above 0 or a string picks a
			// portrait, otherwise the class's small player icon is loaded.
			if(fighter.Query("portrait_id") != null) {
				iconSprite.gameObject.SetActive(false);
				string iconPath = TextureLoader.GetPlayerSmallIcon( fighter.GetClassID() );
				
				LPC.LPCValue portraitValue = fighter.Query("portrait_id");
				
				if(portraitValue.IsInt && portraitValue.AsInt > 0) {
					iconPath = TextureLoader.GetPlayerPortraitIcon(portraitValue.AsInt);
				}
				else if(portraitValue.IsString) {
					iconPath = TextureLoader.GetPlayerPortraitIcon(portraitValue.AsString);
				}
				
				// The load finishes later, possibly after the bar is destroyed; the Unity null
				// check on icon covers that.
				ResourceCtr.DownLoad(iconPath, delegate(UnityEngine.Object texture) { 						
					if (this.icon == null)
				    {
				        return;
				    } 
					this.icon.mainTexture = texture as Texture;
				}); 
			} else {
				if(icon != null) {
					icon.gameObject.SetActive(false);
				}
				this.iconSprite.spriteName = "monstericon_"+fighter.GetClassID();
			}
		} else {
			if(icon != null) {
				icon.gameObject.SetActive(false);
			}
			this.iconSprite.spriteName = TextureLoader.GetMonsterCombatIcon( fighter.GetClassID() );
		}
	}
	
	void SetStyle() {
		
		Property fighter = GetFighter();
		// fighter is not null-checked here because Redraw checks it first. Styles 10–13 pick a
		// frame, and other values keep the current sprite.
		if( PropertyM.IsUser(fighter) ) {
			style.spriteName = "主角";
			return;
		}
		//形状
		int _style = fighter.Query<int>("style");
		switch(_style) {
			case 11:style.spriteName = "白（冥）";break;
			case 13:style.spriteName = "白（火）";break;
			case 10:style.spriteName = "白（冰）";break;
			case 12:style.spriteName = "白（雷）";break;
			default:return;
		}
	}
	
	void ApplyDie() {
		Property fighter = GetFighter();
		// A die flag of 0 clears the death marks and the gray.
		if(fighter == null || fighter.Query<int>("action/die") == 0) {
			
			U3DUtil.FindChildDeep(gameObject, "x1").SetActive(false);
			U3DUtil.FindChildDeep(gameObject, "x2").SetActive(false);
			
			GrayCtr.StopGray(icon.gameObject);
			GrayCtr.StopGray(iconBg.gameObject);
			GrayCtr.StopGray(style.gameObject);
			return;
		}
		U3DUtil.FindChildDeep(gameObject, "x1").SetActive(true);
		U3DUtil.FindChildDeep(gameObject, "x2").SetActive(true);
		
		GrayCtr.StartGray(icon.gameObject);
		GrayCtr.StartGray(iconBg.gameObject);
		GrayCtr.StartGray(style.gameObject);
		blood.gameObject.SetActive(false);
	}
	
	void UpdateHp() {
		Property fighter = GetFighter ();
		// Dead fighters return here, after ApplyDie has already hidden the blood sprite.
		if (fighter == null || fighter.Query ("hp") == null || fighter.Query<int> ("action/die") == 1 || fighter.GetClassID () <= 0) {
			return;
		}
		
		MapBloodAni ani = GetComponent<MapBloodAni> ();
		ani.Stop ();
		// 30% HP gives index 13 and sprite w13.
		int index = GetTextureIndex ((float)fighter.QueryAttrib ("hp") / (float)fighter.QueryAttrib ("max_hp"));
		
		if (index == -1) {
			blood.gameObject.SetActive (false);
		} else {
			blood.gameObject.SetActive (true);
			blood.spriteName = "w" + index.ToString ();
			blood.color = Color.red;
			blood.MakePixelPerfect ();
		}
	}
	
	void OnHpUpdated(object para, object[] list) {
		this.Redraw();
	}
	
	void SetStatusIcon(string spriteName) {
		if(statusIcon != null) {
			if(string.IsNullOrEmpty(spriteName)) {
				statusIcon.gameObject.SetActive(false);
			}
			else {
				statusIcon.gameObject.SetActive(true);
			}
			// An empty name hides the icon; the sprite is reassigned only when the name changes.
			if(spriteName != statusIcon.spriteName) {
				statusIcon.spriteName = spriteName;
			}
		}
	}
	
	/// <summary>
	/// Rotates through statuses: current combat statuses are merged into curStatus without
	/// duplicates, the first one with a non-empty name is shown and removed, and the next refresh
	/// appends it again. With statuses 3 and 5, both named, the icon shows 3, then 5, then 3. The
	/// null branch uses statusIcon unchecked; Update checks it before calling.
	/// </summary>
	void UpdateStatus() {
		Property fighter = GetFighter();
		if(fighter == null || fighter.status == null)
			return;
		
		LPC.LPCValue statusValue = fighter.status.GetAllCombatStatus();
		
		if( statusValue == null) {
			statusIcon.gameObject.SetActive(false);
		}
		
		if(statusValue!=null && statusValue.IsArray) {
			for(int i=0; i<statusValue.AsArray.Count; ++i) {
				int status = statusValue.AsArray[i].AsInt;	
				//查看当前拷贝中如果没有加入这个状态 则加入
				if(curStatus==null) {
					curStatus = new List<int>();
					curStatus.Add(status);
				}
				else {
					if(!curStatus.Contains(status)) {
						curStatus.Add(status);
					}
				}
			}
		}
		
		//如果拷贝中添加了状态/减少了状态 操作拷贝就可以
		if(curStatus != null && curStatus.Count>0) {
			//有状态就显示txt
			string name = string.Empty;
			int status = 0;
			foreach(int statusId in curStatus) {
				name = CombatM.GetStatusName(statusId);
				if(!string.IsNullOrEmpty(name)) {
					status = statusId;
					break;
				}
			}
			SetStatusIcon(name);
			curStatus.Remove(status);
		}
	}
}
