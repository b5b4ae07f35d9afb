/*
 * Runs the right-hand function menu: buttons carrying a FunctionPath open the full-screen panel
 * named by that path, and a static singleton lets other code open the menu, loading its prefab
 * first when no instance exists. Awake registers the singleton and resizes sprites, Start wires
 * the buttons, and Update toggles the child Panel by newbie step and closes the full-screen UI on
 * Escape.
 */
using UnityEngine;

using Logic;
using Logic.LPC;
/// <summary>
/// Names the panel that ShowPanel opens for the button it sits on; buttons without it are ignored.
/// </summary>
public class FunctionPath : MonoBehaviour
{
	
	public string path;
}
public class FunctionSelect : MonoBehaviour
{

	public GameObject attributeBtn;
	public GameObject baggageBtn;
	public GameObject skillBtn;
    public GameObject lineageBtn;
	public GameObject petBtn;

	public static  FunctionSelect singleton;
	static GameObject currPanel;
    /// <summary>
    /// Together with currPanel, this stops the panel that is already showing from being opened
    /// again.
    /// </summary>
    public static string selectedPath = string.Empty;
	public static GameObject CurrPanel {get{return currPanel;} set{currPanel = value;}}

	private void Awake()
	{
		singleton = this;
		// Sprites from an atlas whose name contains CommonAtlas keep their size; every other
		// sprite is made pixel-perfect.
		UISprite[] results = U3DUtil.GetComponentsInChildren<UISprite> (gameObject);
		for(int i=0;i<results.Length;i++){
			if(results[i].atlas.name.Contains("CommonAtlas"))
			{
				continue;
			}
			results[i].MakePixelPerfect();
		}

		if(!Player.expand)
		{
			gameObject.SetActive(false);
		}

	}

	void Start()
	{
	    Scheduler.Call(new Scheduler.SafeCallFunc(delegate
        {
        attributeBtn.GetComponent<CButton>().ClickHandler += ShowPanel;
        baggageBtn.GetComponent<CButton>().ClickHandler += ShowPanel;
        skillBtn.GetComponent<CButton>().ClickHandler += ShowPanel;

        lineageBtn.GetComponent<CButton>().ClickHandler += ShowPanel;
        petBtn.GetComponent<CButton>().ClickHandler += ShowPanel;

        if (NewBie.Step < 380)
        {
            gameObject.SetActive(false);
        }
        }));
		
	}
	
	void Update()
	{
        Scheduler.Call(new Scheduler.SafeCallFunc(delegate
        {
        int step = NewBie.Step;
        if (step < 40)
        {
            U3DUtil.FindChild(gameObject, "Panel").SetActive(false);
            return;
        }
        else U3DUtil.FindChild(gameObject, "Panel").SetActive(true);

		// Escape closes the full-screen UI only when no scene is loading and the current scene is
		// FullScreenUI.
		if(!SceneM.IsLoading&&SceneM.CurrScene =="FullScreenUI" && Input.GetKeyDown(KeyCode.Escape))
		{
			ClosePanel(null);
		}
        }));
	}

	public void ClosePanel(GameObject sender)
	{
		FullScreenUICtr.Close ();
	}

	public static void Open(GameObject sender)
	{
		// With no instance, the prefab is downloaded and placed under the upper UI anchor panel;
		// its Awake sets singleton, so the recursive Open then reaches ShowPanel. A null sender
		// only loads the menu.
		if(singleton == null)
		{
			ResourceCtr.DownLoad("prefabs/pathing/RightMenu", delegate(Object prefab) {
				GameObject gob = GameObject.Find("界面（上层）/Anchor/Panel");
				if(gob == null){return;}
				GameObjectLoader.Instantiate (prefab as GameObject, gob.transform);
				if(sender != null)
				{
					Open(sender);
				}
			},ResourceCtr.PRIORITY.HIGHT,0);
		}
		else
		{
			if(singleton != null)
			singleton.ShowPanel(sender);
		}
	}
	
	void ShowPanel(GameObject sender)
	{
		if (null == sender.GetComponent<FunctionPath>())
		{
			return;
		}
		string path = sender.GetComponent<FunctionPath>().path;
        // Example: clicking the skill button twice opens its panel once, because the second click
        // returns early while currPanel is still set.
        if (selectedPath != string.Empty && selectedPath == path && currPanel != null) return;
		NewBie.RecordNewbieOp("clickRightMenu", path);
        selectedPath = path;
		// The callback reactivates the menu and attaches the loaded prefab as CurrPanel only when
		// both singletons exist; the skill button shows the player selector with its effect.
		FullScreenUICtr.Open (path, delegate(GameObject prefab) {
			if(singleton != null && PlayerSelector.singleton != null)
			{
				singleton.gameObject.SetActive(true);
				if(sender == singleton.skillBtn)
				{
			   	   PlayerSelector.singleton.ShowWithEffect();
				}
				else PlayerSelector.singleton.Show();
				CurrPanel = FullScreenHardPoint.Attack(prefab);
			}		
		});

	}

	public void ShowAttribPanel()
	{
		ShowPanel(attributeBtn);
	}

	public void ShowSkillPanel()
	{
		ShowPanel(skillBtn);
	}

	public void ShowBaggagePanel()
	{
		ShowPanel(baggageBtn);
	}

		
	public void Hide()
	{
		gameObject.SetActive(false);
	}
	public void Show()
	{
		gameObject.SetActive(true);
	}
}
