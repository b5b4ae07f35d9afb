/*
 * Loads the DevilBlood prefab under the full-screen UI anchor unless an instance already exists.
 * On wake, the instance registers itself as the static singleton, adds an info panel showing money
 * and gem and a background, and wires two tab buttons. ShowPanel toggles between the rob and
 * combine panels and their "Clicked" markers. A hint effect sits on the combine tab while chips
 * can be combined, and is removed when that tab opens.
 */
using UnityEngine;
using Logic;

public class DevilBlood : MonoBehaviour
{
    public GameObject robBtn;
    public GameObject combineBtn;
    public GameObject robPanel;
    public GameObject combinePanel;

    public Texture gemTex;
	public Texture moneyTex;

    #region public data area
    [HideInInspector]
    public ScrollInfoPanel infoPanel;

    [HideInInspector] 
    static public DevilBlood singleton = null;
    #endregion

    #region hook callback area
    static ResourceCtr.DownLoadHook cak;
    #endregion

    #region Global callback
    static public void Show()
    {
        if (singleton!=null)
        {
            return;
        }

        ResourceCtr.DownLoad("prefabs/DevilBlood/DevilBlood", delegate(UnityEngine.Object prefab)
        {
            // This check repeats the one above because a second Show call made before the download
            // finishes would otherwise add a second copy.
            if (singleton != null)
            { 
                return; 
            }

            GameObject gui = FullScreenHardPoint.instance.gameObject;
            if (gui == null)
            { 
                return; 
            }

            // Instantiating runs Awake, which is where singleton gets set.
            GameObjectLoader.InstantiateLayer(prefab as GameObject, gui.transform);
        },
        ResourceCtr.PRIORITY.HIGHT,
        300);
    }

    
    #endregion

    #region MonoBehaviour callback
    void Awake()
    {
        singleton = this;

        // Load resource prefab
		GameObject infoPanelRes = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel") as GameObject;
		GameObject infoPanelInstance = GameObjectLoader.InstantiateLayer(infoPanelRes, transform.FindChild("Panel")) as GameObject;
		infoPanel = infoPanelInstance.GetComponent<ScrollInfoPanel>();
		// Each attribute key is paired with the texture assigned in the inspector.
		infoPanel.AddAttribInfo("money", moneyTex);
		infoPanel.AddAttribInfo("gem", gemTex);

		GameObject background = ResourceLoader<GameObject, DefaultParser>.RawObject ("prefabs/Background") as GameObject;
		GameObjectLoader.InstantiateLayer (background, transform.FindChild ("Panel"));

     
        robBtn.GetComponentInChildren<CButton>().ClickHandler += delegate(GameObject sender) 
        { 
            ShowPanel(robBtn);
        };
        
        combineBtn.GetComponentInChildren<CButton>().ClickHandler += delegate(GameObject sender) 
        { 
            ShowPanel(combineBtn);
        };
        // Opening on the rob tab also attaches the combine hint when it is due.
        ShowPanel(robBtn);
    }

    void ShowPanel(GameObject btn)
    {
        if (btn == robBtn)
        {
            U3DUtil.FindChild(robBtn, "Clicked").SetActive(true);
            robPanel.SetActive(true);
            // The GetComponent check stops a second effect being attached each time the rob tab is
            // shown again.
            if (LineageChipM.GetChipCombinCount() > 0 && combineBtn.GetComponent<EffectHintTool>() == null)
            {
                EffectHintTool.Get(combineBtn).AttachEffect("EffectPrefabs/ep_ef_ui_008_1", combineBtn.transform, new Vector3(1, 0, 0), new Vector3(1.1f, 1.1f, 1));
            }
            U3DUtil.FindChild(combineBtn, "Clicked").SetActive(false);
            combinePanel.SetActive(false);
        }
        else if (btn == combineBtn)
        {
            U3DUtil.FindChild(combineBtn, "Clicked").SetActive(true);
            combinePanel.SetActive(true);
            // With no hint component, for example when no chips were combinable, there is nothing
            // to detach.
            if (combineBtn.GetComponent<EffectHintTool>() != null)
            {
                EffectHintTool.Get(combineBtn).DetachEffect();
            }
            
            U3DUtil.FindChild(robBtn, "Clicked").SetActive(false);
            robPanel.SetActive(false);
        }
    }


    #endregion

    public void Close()
    {
        // Leaving is handed entirely to WorldMapControl.Show.
        WorldMapControl.Show();
    }
}
