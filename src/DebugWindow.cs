/**
 * @file 	DebugWindow.cs
 * @brief 	调试窗口
 */

using UnityEngine;
using System.Collections.Generic;
using Logic;

/// <summary>
/// Draws an on-screen debug panel with Unity's immediate-mode GUI, on an object that survives scene
/// loads, and draws nothing unless enableDebug is true. Collapsed, it shows a strip of buttons
/// along the bottom edge: one expands the panel, one writes the static resources list to
/// resource.log, one totals the runtime memory of the textures used by UITexture and UISprite
/// components, and one toggles a scrolling view of that total. Expanded, OnGUI sizes and centres a
/// window, and DrawWindow fills it with two columns of buttons. Most of those buttons add a tool
/// component to this object once and collapse the panel; the others send a command and leave it
/// open.
/// </summary>
public class DebugWindow : MonoBehaviour {

	/// <summary>
	/// True shows the full window and false the bottom strip. It is set by the GD button and
	/// cleared by Close and by each tool button.
	/// </summary>
	bool 	expand;
	/// <summary>
	/// OnGUI recomputes windowW and windowH every frame before DrawWindow reads them, so the Close
	/// button follows the screen size. For example, a 1280x720 screen gives a 1260x700 window at
	/// offset (10,10), with Close at x=1180.
	/// </summary>
	float	windowW;
	float	windowH;
	/// <summary>
	/// Kept between frames so the memory view holds its scroll offset.
	/// </summary>
	Vector2	scrollPosition;
	/// <summary>
	/// With false, OnGUI returns at once and no debug UI is drawn.
	/// </summary>
	bool enableDebug = false; //调试窗口的开关

	
	/// <summary>
	/// Text of "name:bytes" lines built by Mem and shown by ShowMem.
	/// </summary>
	string	memMsg = string.Empty;
	bool	showMem = false;


	/// <summary>
	/// Static, so every instance shares it; the Resource button dumps it one entry per line.
	/// </summary>
	public static List<string> resources = new List<string>();	// 防止游戏中加载没释放的资源

	void Awake(){
		DontDestroyOnLoad(gameObject);
	}
	
	void OnGUI(){
		if(!enableDebug)
			return;
		
		if(!expand){	// 收缩状态
			if(GUI.Button(new Rect(0, Screen.height - 20, 40, 20), "GD"))
				expand = true;
			if(GUI.Button(new Rect(50, Screen.height - 20, 40, 20), "Resource")){
				System.IO.File.WriteAllLines("resource.log", DebugWindow.resources.ToArray());
			}
			
			if(GUI.Button(new Rect(100, Screen.height - 20, 40, 20), "Mem")){
				// Each object is searched together with its children, so the same texture turns up
				// many times.
				GameObject[] objs = FindObjectsOfType(typeof(GameObject)) as GameObject[];
				
				Dictionary<string, int> memDict = new Dictionary<string, int>();
				
				foreach(GameObject go in objs){
					UITexture[] textures = go.GetComponentsInChildren<UITexture>();
					foreach(UITexture t in textures){
						// Keyed by texture name, so same-named textures count once and the first
						// size found wins.
						if(t.mainTexture != null && !memDict.ContainsKey(t.mainTexture.name)){
							memDict.Add(t.mainTexture.name, Profiler.GetRuntimeMemorySize(t.mainTexture));
						}
					}
					
					UISprite[] sprites = go.GetComponentsInChildren<UISprite>();
					foreach(UISprite sp in sprites){
						if(sp.mainTexture != null && !memDict.ContainsKey(sp.mainTexture.name)){
							memDict.Add(sp.mainTexture.name, Profiler.GetRuntimeMemorySize(sp.mainTexture));
						}
					}
				}
				
				foreach(string key in memDict.Keys){
					// D prints a plain decimal byte count, for example "Atlas:4194304".
					memMsg += string.Format("{0}:{1:D}\n", key, memDict[key]);
				}
				
			}
			if(GUI.Button(new Rect(150, Screen.height - 20, 40, 20), "ShowMem")){
				showMem = !showMem;
			}
			
			if(showMem){
				GUILayout.BeginArea(new Rect(5, 5, Screen.width-10, Screen.height-10));
				// The visible scroll height is the screen height minus 140 pixels.
				scrollPosition = GUILayout.BeginScrollView(scrollPosition, GUILayout.Width(Screen.width-30), GUILayout.Height(Screen.height-140), GUILayout.ExpandHeight(true));
				GUILayout.TextArea(memMsg, new GUILayoutOption[]{GUILayout.Width(Screen.width-80)});
				GUILayout.EndScrollView();
				GUILayout.EndArea();
			}
		}else{		// 展开状态
			windowW = Screen.width - 20;
			windowH = Screen.height - 20;
			
			GUI.Window(1, new Rect((Screen.width - windowW)/2, (Screen.height - windowH)/2, windowW, windowH), DrawWindow, "调试窗口");
		}
	}//~OnGUI
	
	void DrawWindow(int id){
		Rect r1, r2;
		
		// Returning early skips the remaining buttons for this frame.
		if(GUI.Button(new Rect(windowW-80, 10, 60, 40), "关闭")){
			expand = false;
			return;
		}
		
		//--------------------第一列按钮
		r1 = new Rect(10, 20, 100, 40);
		if(GUI.Button(r1, "战斗设置")){
			// The check stops repeated presses from stacking duplicate components, and collapsing
			// hands the screen to the added tool.
			if(GetComponent<GDCombat>() == null)
				gameObject.AddComponent<GDCombat>();
			expand = false;
		}
		
		// Each row moves down 50 pixels, a 40-pixel button plus a 10-pixel gap, giving y=20, 70,
		// 120 and so on.
		r1.y += 50;
		if(GUI.Button(r1, "角色查询")){
			if(GetComponent<GDCharInfo>() == null)
				gameObject.AddComponent<GDCharInfo>();
			expand = false;
		}
		
		r1.y += 50;
		if(GUI.Button(r1, "快速复制")){
			if(GetComponent<GDClone>() == null)
				gameObject.AddComponent<GDClone>();
			expand = false;
		}
		
		r1.y += 50;
		// This button sends a command and leaves the window open.
		if(GUI.Button(r1, "清空包裹")){
			Communicate.Send2GS("CMD_DEBUG_CLEAR_BAGGAGE", Operation.PackArgs("page", -1));
		}
		
		r1.y += 50;
		if(GUI.Button(r1, "传送门")){
			if(GetComponent<GDFly>() == null)
				gameObject.AddComponent<GDFly>();
			expand = false;
		}
		
		r1.y += 50;
		if(GUI.Button(r1, "技能设置")){
			if(GetComponent<GDSkill>() == null)
				gameObject.AddComponent<GDSkill>();
			expand = false;
		}
		
		r1.y += 50;
		if(GUI.Button(r1, "副本功能")){
			if(GetComponent<GDInstance>() == null)
				gameObject.AddComponent<GDInstance>();
			expand = false;
		}
		
		r1.y += 50;
		if(GUI.Button(r1, "属性修改")){
			if(GetComponent<GDAttrib>() == null)
				gameObject.AddComponent<GDAttrib>();
			expand = false;
		}
		
		r1.y += 50;
		if(GUI.Button(r1, "运行日志")){
			if(GetComponent<GDLog>() == null)
				gameObject.AddComponent<GDLog>();
			expand = false;
		}
		
		r1.y += 50;
		if(GUI.Button(r1, "跳过新手指引")){				
			Operation.CmdNewbieChangeState.Go(9990);
		}
		
		//---------------------第二列按钮
		r2 = new Rect(120, 20, 100, 40);
		// The second column sits at x=120 and uses the same row spacing.
		if(GUI.Button(r2, "一键高富帅")){
			Communicate.Send2GS("CMD_DEBUG_FAREWELL_DIORS", Operation.PackArgs());
		}
		
		r2.y += 50;
		if(GUI.Button(r2, "神国功能")){
			if(GetComponent<GDGodKingdom>() == null)
				gameObject.AddComponent<GDGodKingdom>();
			expand = false;
		}	
		
		r2.y += 50;
		if(GUI.Button(r2, "古代图书馆")){
			if(GetComponent<GDLibrary>() == null)
				gameObject.AddComponent<GDLibrary>();
			expand = false;
		}
		
		r2.y += 50;
		if(GUI.Button(r2, "设置系统时间")){
			if(GetComponent<GDSetTime>() == null)
				gameObject.AddComponent<GDSetTime>();
			expand = false;
		}
		
		r2.y += 50;
		if(GUI.Button(r2, "设置全服多倍")){
			if(GetComponent<GDMultiBonus>() == null)
				gameObject.AddComponent<GDMultiBonus>();
			expand = false;
		}
		
		r2.y += 50;
		if(GUI.Button(r2, "任务设置")){
			if(GetComponent<GDTask>() == null)
				gameObject.AddComponent<GDTask>();
			expand = false;
		}
		
		r2.y += 50;
		if(GUI.Button(r2, "设置军团属性")){
			if(GetComponent<GDGruopInfo>() == null)
				gameObject.AddComponent<GDGruopInfo>();
			expand = false;
		}
		
		r2.y += 50;
		if(GUI.Button(r2, "图腾强化等级")){
			if(GetComponent<GDUpgradeTotem>() == null)
				gameObject.AddComponent<GDUpgradeTotem>();
			expand = false;
		}
	}
}//~DebugWindow
