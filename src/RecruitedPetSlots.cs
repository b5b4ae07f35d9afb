/*
 * Shows a paged list of recruitable pets filtered by a type code, reusing a fixed set of pageSize
 * slot objects that are created once and refilled on each page change. init creates the slots and
 * registers message and baggage hooks, Start attaches the arrow clicks and fills the first page,
 * and OnDestroy removes the same hooks under the same keys. Filling a page resets every slot,
 * loads rows from PetRecruitM.FilterMonster, and runs OnClickHandler on the first slot when it
 * holds a pet. That selection drives the info panel text and the action buttons on
 * RecruitedPetUI.instance. Selection state lives in the static curSlot and preSlot, so every
 * instance of this component shares it.
 */
using UnityEngine;
using System.Collections.Generic;

public class RecruitedPetSlots : MonoBehaviour 
{

    public const string GrayArrowName = "箭头（置灰）";
    public const string ArrowName = "箭头";

    public CButton rightArrow;
    public CButton leftArrow;
    public GameObject childPref;
    /// <summary>
    /// Computed by ResetPageNum and never below 1; both arrow handlers return at once when it is 1.
    /// </summary>
    public int totalPage;
    
    /// <summary>
    /// Passed to FilterMonster; TurnToNormalPage sets it to 193 and TurnToEssencePage sets it to
    /// 194.
    /// </summary>
    public int pageType = 193; //当前属于普通页面
    public int curPage = 1; //当前页数
    public int pageSize = 5; //一页有多少

    public RecruitedPetSkillSlots skillSlots;
    
	public List<RecruitedPetSlot> myChildren = new List<RecruitedPetSlot>();    

	public int maxSize = 5;

	public RecruitedPetModel model;
	/// <summary>
	/// Static, so all instances share the selection; resetChildren clears both fields before each
	/// page fill.
	/// </summary>
	public static RecruitedPetSlot curSlot = null;
	public static RecruitedPetSlot preSlot = null;
    
    private void Awake()
    {
        // SetPageContent indexes myChildren[0], so the slots that init creates must exist before
        // the page is first filled from Start.
        Scheduler.Call(() =>{
            init();
            }
        );
    }

    private void Start()
    {
        Scheduler.Call(() =>
            {
                rightArrow.ClickHandler += TurnNextPage;
                leftArrow.ClickHandler += TurnLastPage;

                SetPageContent(curPage, pageType);
            }
        );
    }

    private void OnDestroy()
    {
        Scheduler.Call(() =>
            {
                rightArrow.ClickHandler -= TurnNextPage;
                leftArrow.ClickHandler -= TurnLastPage;

                // These keys must match the ones init registered: the pet-info key includes the
                // instance ID, so each instance removes only its own hook, while the bonus hook
                // uses one fixed key.
                Logic.MsgM.RemoveDoneHook("MSG_RECRUIT_PET_INFO",
                            this.gameObject.GetInstanceID().ToString() + "RecruitedPetSlots");
                Logic.MsgM.RemoveDoneHook("MSG_NORMAL_BONUS_RESULT", "RecruitedPetSlots");
                Logic.ME.user.baggage.eventCarryChange -= OnBaggageEventHandler;
            }
        );
    }

	//初始化滑动条;
	public void init()
	{
        #region 获取返回值数据   

        // Adding the instance ID to the class name gives each instance its own hook key for
        // pet-info replies.
        Logic.MsgM.RegisterDoneHook("MSG_RECRUIT_PET_INFO",
                    this.gameObject.GetInstanceID().ToString() + "RecruitedPetSlots",
                    new Logic.MsgHook(OnMsgEventHandler));
        Logic.MsgM.RegisterDoneHook("MSG_NORMAL_BONUS_RESULT", "RecruitedPetSlots",
                    new Logic.MsgHook(OnBonusComming)); //接收获取的宠物的返回值
        Logic.ME.user.baggage.eventCarryChange += OnBaggageEventHandler;

        #endregion
        // Returns to page 1 of the type 193 list and sets the arrow sprites; the arrow lines that
        // follow set the same state again.
        ResetPageNum(193);
        UISprite leftImg = leftArrow.GetComponent<UISprite>();
        UISprite rightImg = rightArrow.GetComponent<UISprite>();
        leftImg.spriteName = GrayArrowName; //箭头（置灰）
        if (totalPage == 1)
        {
           rightImg.spriteName = GrayArrowName; 
        }
		//把滑动条内的控件清掉;
		foreach (RecruitedPetSlot slot in myChildren)
		{
			Object.DestroyImmediate(slot);
		}
		myChildren.Clear();
		
		// Exactly pageSize slots are created here, named by their index; every page reuses them
		// instead of instantiating one object per pet.
		for( int i = 0; i < pageSize ; i++ )
		{
			GameObject childObj = GameObjectLoader.InstantiateLayer( childPref, transform );
			childObj.SetActive( true );
			RecruitedPetSlot slot = childObj.GetComponent<RecruitedPetSlot>();
			myChildren.Add( slot );
			childObj.name = i.ToString();
		}
		
		// Asks UIGrid to lay out the newly added children.
		GetComponent<UIGrid>().repositionNow = true;
	}

	/// <summary>
	/// Fills the reused slots for one page, hiding the slots past the end of the list; each filled
	/// slot gets a new RecruitedPet built from the row's id and asks it to fetch its info.
	/// </summary>
	public void SetPageContent( int curPage, int type )
	{
        resetChildren();
		// Zero-based start index: with pageSize 5, page 1 starts at 0 and page 3 at 10. With 12
		// pets, page 3 fills slots 0 and 1 with pets 10 and 11 and hides slots 2 to 4.
		int beginPos = curPage * pageSize - pageSize; 
		//PetRecruitM.FilterMonster 返回的是满足type类型的所有宠物列表;
        List<IRow> totalMonsterList = Logic.PetRecruitM.FilterMonster(type);
        if (myChildren != null && myChildren.Count > 0)
        {
            //每页pageSize个,多一页需要回收利用;
            for (int i = 0; i < pageSize; i++)
            {
                if (beginPos + i >= totalMonsterList.Count)
                {
                    myChildren[i].gameObject.SetActive(false);
                    continue;
                }
                int monsterID = totalMonsterList[beginPos + i].Query<int>("id");
                RecruitedPet pet = new RecruitedPet(monsterID);
                myChildren[i].gameObject.SetActive(true);
                myChildren[i].FillTheSlot(pet);
                myChildren[i].Pet.FetchThePetInfo();
            }
        }
        // Once the page is filled, the first slot's click handler runs if it holds a pet, so every
        // page change selects that page's first entry.
        if (myChildren[0].Pet!=null)
        {
           myChildren[0].OnClickHandler();
        }
	}

    /// <summary>
    /// Restores the size of the highlighted slots, forgets the selection, and calls ResetSlot on
    /// every slot before the slots are refilled.
    /// </summary>
    private void resetChildren()
    {
        if (curSlot != null)
            curSlot.ResetSlotSize();
        if (preSlot != null)
            preSlot.ResetSlotSize();

        preSlot = null;
        curSlot = null;

        foreach (RecruitedPetSlot slot in myChildren)
        {
            slot.ResetSlot();
        }
    }

	#region CallBackFunc

    /// <summary>
    /// Restores the old selection's size and then shows the sender's mask; curSlot and preSlot then
    /// point to the same slot, so the next selection restores this one.
    /// </summary>
    private void OnPetSelectedEventHandler(RecruitedPetSlot sender)
    {
        if (preSlot != null)
			preSlot.ResetSlotSize();

        sender.mask.gameObject.SetActive(true);//sender is the current selected petslot

        curSlot = sender;
        preSlot = curSlot;

        ResetBtnState();
    }

    /// <summary>
    /// Applies a pet-info reply: every slot holding the pet with the reply's id is updated and
    /// grayed, and if that pet is the selected one the info text, skill slots and buttons are
    /// refreshed. Nothing happens while no slot is selected.
    /// </summary>
    private void OnMsgEventHandler(string cmd, Logic.LPC.LPCValue para)
    {
        if (curSlot == null)
        {
            return ;
        }
        int petID = para.AsMapping["id"].AsInt;

        foreach (RecruitedPetSlot slot in myChildren)
        {
            if (slot.Pet != null && slot.Pet.ID == petID)
            {
                slot.Pet.UpdateThePet(para);
                slot.GraySlot();
            }
        }

        if (curSlot.Pet != null && curSlot.Pet.ID == petID)
		{
			// A valid pet shows its description; an invalid pet shows the text from
			// GetPetRecruitCond instead.
			if( !curSlot.Pet.isInvalid )
				RecruitedPetUI.infoPanel.UpdateText( curSlot.Pet.GetPetRecruitDes() );
			else
				RecruitedPetUI.infoPanel.UpdateText( curSlot.Pet.GetPetRecruitCond() );
            
            skillSlots.Redraw( curSlot );   
            ResetBtnState(); 
		}


    }


	/// <summary>
	/// Reads curSlot.Pet at once, so callers must have a selected slot; both callers have one at
	/// this point. All three buttons are hidden for an empty or invalid pet. For an already
	/// recruited pet only refresh shows, and otherwise recruit and refresh both show. Fetch stays
	/// hidden in every case, and each button reference is checked before use.
	/// </summary>
	private void ResetBtnState()
	{			
		//如果没有选中;
		if( curSlot.Pet == null || curSlot.Pet.isInvalid )
		{
			
			if(RecruitedPetUI.instance.recruitedBtn)
				RecruitedPetUI.instance.recruitedBtn.gameObject.SetActive( false );
			
			if(RecruitedPetUI.instance.refreshBtn)
				RecruitedPetUI.instance.refreshBtn.gameObject.SetActive( false );
			
			if(RecruitedPetUI.instance.fetchBtn)
				RecruitedPetUI.instance.fetchBtn.gameObject.SetActive( false );
			return ;
		}			
		
		
		
		//如果不是领取返回页面;
		if( curSlot.Pet.IsRecruitedPet() )
		{			
			//提取宠物;
			if(RecruitedPetUI.instance.fetchBtn)
				RecruitedPetUI.instance.fetchBtn.SetActive(false);

            //重新登记宠物;
            if (RecruitedPetUI.instance.refreshBtn)
				RecruitedPetUI.instance.refreshBtn.SetActive( true );
			
			//登记宠物;
			if(RecruitedPetUI.instance.recruitedBtn)
				RecruitedPetUI.instance.recruitedBtn.SetActive( false );
            
            if (RecruitedPetUI.instance.refreshBtn != null)
            {
                Transform refreshTrans = RecruitedPetUI.instance.refreshBtn.transform;
                Vector3 refreshPos = refreshTrans.localPosition;
                // Moves refresh to x = -8 while keeping y and z; the other branch puts it at -94,
                // where the recruit button is also shown.
                RecruitedPetUI.instance.refreshBtn.transform.localPosition = new Vector3(-8, refreshPos.y, refreshPos.z);
            }
            

		}
		else
		{
			if(RecruitedPetUI.instance.recruitedBtn)
				RecruitedPetUI.instance.recruitedBtn.SetActive( true );
			
			if(RecruitedPetUI.instance.refreshBtn)
				RecruitedPetUI.instance.refreshBtn.SetActive( true );
			
			if(RecruitedPetUI.instance.fetchBtn)
				RecruitedPetUI.instance.fetchBtn.SetActive(false);
            
            if (RecruitedPetUI.instance.refreshBtn != null)
            {
                Transform refreshTrans = RecruitedPetUI.instance.refreshBtn.transform;
                Vector3 refreshPos = refreshTrans.localPosition;
                RecruitedPetUI.instance.refreshBtn.transform.localPosition = new Vector3(-94, refreshPos.y, refreshPos.z);
            }
            
            
		}
		
	}
    
    /// <summary>
    /// Always returns to page 1. totalPage is count divided by pageSize, rounded up, with a floor
    /// of 1: 12 pets give 12 % 5 = 2, so 12 / 5 + 1 = 3, 10 pets give 2, and 0 to 4 pets give 1.
    /// The left arrow is grayed, and the right arrow is grayed for a single page and otherwise set
    /// to normal.
    /// </summary>
    private void ResetPageNum( int type )
    {
        curPage = 1;
        int totalMonsterNum = Logic.PetRecruitM.FilterMonster(type).Count;
        //总数小于每页数量
        if (totalMonsterNum < pageSize)
        {
            totalPage = 1;
        }
        else
        {
            int remainder = totalMonsterNum % pageSize;
            if (remainder == 0)
            {
                totalPage = totalMonsterNum / pageSize;
            }
            else
            {
                totalPage = totalMonsterNum / pageSize + 1;
            }
        }

        UISprite leftImg = leftArrow.GetComponent<UISprite>();
        UISprite rightImg = rightArrow.GetComponent<UISprite>();
        leftImg.spriteName = GrayArrowName;
        if (totalPage == 1)
        {
            rightImg.spriteName = GrayArrowName;
        }
        else if (rightImg.spriteName.Equals(GrayArrowName))
        {
            rightImg.spriteName = ArrowName;
        }
    }
    
    /// <summary>
    /// Advances one page unless already on the last. The right arrow is set to normal before
    /// loading, the left arrow is restored once past page 1, and the right arrow is grayed on
    /// reaching totalPage: with 3 pages, going from page 2 to 3 grays it.
    /// </summary>
    public void TurnNextPage( GameObject sender ) 
    {
        if (totalPage == 1)
        {
            return;
        }
        if (curPage < totalPage)
        {
            UISprite leftImg = leftArrow.GetComponent<UISprite>();
            UISprite rightImg = rightArrow.GetComponent<UISprite>();
            if (rightImg.spriteName.Equals(GrayArrowName))
            {
                rightImg.spriteName = ArrowName;
            }
            SetPageContent(++curPage, pageType);
            
            if (leftImg.spriteName.Equals(GrayArrowName)&&curPage>1)
                leftImg.spriteName = ArrowName;
            if (curPage == totalPage && (!rightImg.spriteName.Equals(GrayArrowName)))
            {                
                rightImg.spriteName = GrayArrowName;
            }
        }

    }

    /// <summary>
    /// Mirrors TurnNextPage: goes back one page and restores the right arrow below totalPage; on
    /// reaching page 1 it grays the left arrow and restores the right arrow.
    /// </summary>
    public void TurnLastPage( GameObject sender ) 
    {
        if (totalPage == 1)
        {
            return;
        }
        if (curPage > 1)
        {
            UISprite leftImg = leftArrow.GetComponent<UISprite>();
            UISprite rightImg = rightArrow.GetComponent<UISprite>();
            if (leftImg.spriteName.Equals(GrayArrowName))
            {
                leftImg.spriteName = ArrowName;
            }
            SetPageContent(--curPage, pageType);
            if (rightImg.spriteName.Equals(GrayArrowName)&&curPage<totalPage)
                rightImg.spriteName = ArrowName;
            if (curPage == 1)
            {
                if(!leftImg.spriteName.Equals( GrayArrowName))
                    leftImg.spriteName = GrayArrowName;
                if(rightImg.spriteName.Equals( GrayArrowName))
                    rightImg.spriteName = ArrowName;
            }
        }
    }

	/// <summary>
	/// ResetPageNum sets curPage to 1, so the type 193 list always opens on its first page;
	/// SetPageContent runs resetChildren again.
	/// </summary>
	public void TurnToNormalPage( GameObject sender ) 
    {
        pageType = 193;
        ResetPageNum( pageType );
	    resetChildren();
        SetPageContent(curPage, pageType);
	}
	
	/// <summary>
	/// Same switch as TurnToNormalPage, but for type 194.
	/// </summary>
	public void TurnToEssencePage( GameObject sender )
    {
		pageType = 194;
        ResetPageNum(pageType);
	    resetChildren();
        SetPageContent(curPage, pageType);
	}
	
    /// <summary>
    /// When baggage carry changes, only the selected slot refreshes its recruited icon; the
    /// positions in pos are not read.
    /// </summary>
    private void OnBaggageEventHandler(string[] pos)
    {
        if (curSlot != null && curSlot.Pet != null)
        {
            curSlot.SetPetRecruitedIcon();
        }
    }
	
	//排序函数;
	private static int Compare(RecruitedPetSlot a, RecruitedPetSlot b)
	{
		if( a.SlotId < b.SlotId )
			return -1;
		else if( a.SlotId > b.SlotId )
			return 1;
		return 0;
	}
	
	
    /// <summary>
    /// Reads class_id from the first entry of the reply's result array, so a non-null reply must
    /// carry at least one result entry.
    /// </summary>
    private void OnBonusComming(string cmd, Logic.LPC.LPCValue para)
	{
        if (para != null)
            if (para.AsMapping["result"].AsArray[0].AsMapping["class_id"].AsInt == 52600)
            {
                if (this == null || RecruitedPetUI.instance == null || RecruitedPetUI.instance.fetchBtn == null)
                {
                    return;
                }
            }
	}
	
	
	//如果是普通页面,直接转到打开到该页面;
	private void OnNormalPetEventHandler( RecruitedPetUI sender )
	{
		// This method name equals RecruitedPetUI.OnNormalPetEvent; the sender is passed as null
		// because the page switch does not read it.
		TurnToNormalPage( null );
	}
	
	//如果是精英怪页面,直接转到打开到该页面;
	private void OnEcsPetEventHandler( RecruitedPetUI sender )
	{
		// This method name equals RecruitedPetUI.OnEcsPetEvent and opens the type 194 list on page
		// 1.
		TurnToEssencePage( null );
	}
	
	#endregion


}
