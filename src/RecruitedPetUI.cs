/*
 * Builds the recruitment screen. It publishes itself and an info panel through static fields that
 * RecruitedPetSlots reads, adds the return, recruit, refresh and fetch buttons to that panel, and
 * toggles the normal and essence tabs. Button and tab clicks go out through UIRoot.Broadcast under
 * the event-name constants. Three currency labels are filled in Start and kept current by trigger
 * fields that Init registers and OnDestroy removes under the same instance-ID keys. MakeGray is a
 * static helper that dims or restores the visuals under an object.
 */
using UnityEngine;

public class RecruitedPetUI : MonoBehaviour {
	
	/// <summary>
	/// These strings equal the names of private handlers in RecruitedPetSlots, such as
	/// OnNormalPetEventHandler and OnPetSelectedEventHandler.
	/// </summary>
	public const string OnRecruitedPetEvent 	= "OnRecruitedPetEventHandler";
	public const string OnRefreshPetEvent 		= "OnRefreshPetEventHandler";
	public const string OnFetchPetEvent 		= "OnFetchPetEventHandler";
	
	public const string OnNormalPetEvent 		= "OnNormalPetEventHandler";
	public const string OnEcsPetEvent 			= "OnEcsPetEventHandler";
    public const string OnPetSelectedEvent = "OnPetSelectedEventHandler";

    /// <summary>
    /// Sprite names; of these, only mask is read here, as the child shown or hidden under each tab
    /// button.
    /// </summary>
    public const string ice = "冰系背景";
    public const string fire = "火系背景";
    public const string thunder = "雷系背景";
    public const string dark = "冥系背景";
    public const string mask = "遮罩";
	
	
	public UILabel whiteSP;
	public UILabel blueSP;
	public UILabel goldSP;

	/// <summary>
	/// Both are set in Init, so the most recently initialized screen is the one they hold;
	/// RecruitedPetSlots reads them to set text and buttons.
	/// </summary>
	public static ScrollInfoPanel	infoPanel;
	public static RecruitedPetUI	instance;
	
	public Texture	returnIcon;
	public Texture	recruitedIcon;
	public Texture	refreshIcon;
	public Texture	fetchIcon;
	
	//信息面板上的按钮;
	public GameObject returnBtn;
	public GameObject recruitedBtn;
	public GameObject refreshBtn;
	public GameObject fetchBtn;
	
	public Texture 	moneyIcon;
	public Texture 	gemIcon;
	
	public CButton NormalBtn;
	public CButton EcsBtn;
	
	
	private void Awake()
	{
		Scheduler.Call(() =>
        {
		    Init();
        });
	}
	
	private void Start()
	{
		Scheduler.Call(() =>
        {
		    // Each value is prefixed with an NGUI color tag; the three change handlers write the
		    // same format when the field changes.
		    whiteSP.text 	= string.Format( "{0}{1}", "[b6ff83]", Logic.ME.user.Query<int>("sp") );
            blueSP.text 	= string.Format( "{0}{1}", "[46bfb8]", Logic.ME.user.Query<int>("bsp") );
            goldSP.text 	= string.Format( "{0}{1}", "[ffc75a]", Logic.ME.user.Query<int>("gsp") );
        });
	}
	
	void OnDestroy()
	{
		Scheduler.Call(() =>
        {
            // The keys join the instance ID and field name the same way Init registered them, so
            // each instance removes only its own triggers.
            Logic.ME.user.dbase.RemoveTriggerField(this.gameObject.GetInstanceID() + "sp");
            Logic.ME.user.dbase.RemoveTriggerField(this.gameObject.GetInstanceID() + "bsp");
            Logic.ME.user.dbase.RemoveTriggerField(this.gameObject.GetInstanceID() + "gsp");
        });
	}
	
    protected void OnSPChanged(object para, object[] list)
    {
        whiteSP.text = string.Format("{0}{1}", "[b6ff83]", Logic.ME.user.Query<int>("sp"));
    }

    protected void OnBSPChanged(object para, object[] list)
    {
        blueSP.text = string.Format("{0}{1}", "[46bfb8]", Logic.ME.user.Query<int>("bsp"));
    }

    protected void OnGSPChanged(object para, object[] list)
    {
        goldSP.text = string.Format("{0}{1}", "[ffc75a]", Logic.ME.user.Query<int>("gsp"));
    }
	
	/// <summary>
	/// Gray means gray color at 0.7 alpha and normal means white at 1.0, applied to every sprite,
	/// label and texture found by GetComponentsInChildren. Sprites matching the literal name below
	/// keep full white either way.
	/// </summary>
	public static void MakeGray(GameObject go, bool isGray)
	{
		UISprite[] sprs 	= go.GetComponentsInChildren<UISprite>();
		UILabel[] labs		= go.GetComponentsInChildren<UILabel>();
        UITexture[] texs = go.GetComponentsInChildren<UITexture>();
		for( int i = 0; i < sprs.Length; i++ )
		{
			//选中的图片不变化
			if( sprs[i].spriteName.Equals("选中遮罩") ) 
			{
				sprs[i].color = Color.white;
				sprs[i].alpha = 1.0f;
			}
			else
			{
				sprs[i].color 	= isGray? Color.gray : Color.white;
				sprs[i].alpha 	= isGray? 0.7f : 1.0f;
			}
		}

		for( int i = 0; i < labs.Length; i++ )
		{
			labs[i].color 	= isGray? Color.gray : Color.white;
			labs[i].alpha 	= isGray? 0.7f : 1.0f;
		} 

        for (int i = 0; i < texs.Length; i++)
        {
            texs[i].color = isGray ? Color.gray : Color.white;
            texs[i].alpha = isGray ? 0.7f : 1.0f;
        }
	}

	public virtual void Init()
	{
		// Set first, so the static handle exists before any button created below can be clicked.
		instance = this;

        //主界面背景
		GameObject bg = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Background");
		// The background is placed under the child named Panel instead of under this object's
		// root.
		GameObjectLoader.InstantiateLayer(bg, transform.FindChild("Panel"));
		
		
		//金钱状态记录;
        Logic.ME.user.dbase.RegisterTriggerField(this.gameObject.GetInstanceID().ToString() + "sp", new string[] { "sp" }, new Task(OnSPChanged));
        Logic.ME.user.dbase.RegisterTriggerField(this.gameObject.GetInstanceID().ToString() + "bsp", new string[] { "bsp" }, new Task(OnBSPChanged));
        Logic.ME.user.dbase.RegisterTriggerField(this.gameObject.GetInstanceID().ToString() + "gsp", new string[] { "gsp" }, new Task(OnGSPChanged));
		
		GameObject infoPrefab 		= ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
		GameObject infoPanelObj 	= GameObjectLoader.InstantiateLayer( infoPrefab, transform );
		infoPanel 					= infoPanelObj.GetComponent< ScrollInfoPanel>();

		//货币UI图片;
		infoPanel.AddAttribInfo( "money", moneyIcon );
		infoPanel.AddAttribInfo( "gem", gemIcon );
		
		//添加按钮;
		returnBtn = infoPanel.AddButton( returnIcon, 	(index) => 
            {
				// The return button closes the full-screen UI instead of broadcasting an event.
				FullScreenUICtr.Close();
			}
		);

        // Each remaining button only broadcasts its event with this screen as the sender; the
        // listener decides what happens.
        recruitedBtn = infoPanel.AddButton(recruitedIcon, (index) => { UIRoot.Broadcast(OnRecruitedPetEvent, this); });
        refreshBtn = infoPanel.AddButton(refreshIcon, (index) => { UIRoot.Broadcast(OnRefreshPetEvent, this); });
        fetchBtn = infoPanel.AddButton(fetchIcon, (index) => { UIRoot.Broadcast(OnFetchPetEvent, this); });
		
		//设置普通宝宝的标志位;
        U3DUtil.FindChild(NormalBtn.gameObject, mask).SetActive( true );
        U3DUtil.FindChild(EcsBtn.gameObject, mask).SetActive( false );

        // Each tab click shows its own mask, hides the other tab's mask and then broadcasts, so
        // only one tab shows as selected at a time.
        NormalBtn.ClickHandler += ((sender) =>
        {
            U3DUtil.FindChild(NormalBtn.gameObject, mask).SetActive(true);
            U3DUtil.FindChild(EcsBtn.gameObject, mask).SetActive(false);
            UIRoot.Broadcast(OnNormalPetEvent, this);
        });
        EcsBtn.ClickHandler += ((sender) =>
        {
            U3DUtil.FindChild(NormalBtn.gameObject, mask).SetActive(false);
            U3DUtil.FindChild(EcsBtn.gameObject, mask).SetActive(true);
            UIRoot.Broadcast(OnEcsPetEvent, this);
        });
	}
	
}
