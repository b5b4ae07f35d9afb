/*
 * Dialog for choosing one reward item from ranking reward packages. Show stores all packages, the
 * starting package and its id in static fields, then lists the starting package's items. The arrow
 * buttons page through further packages chosen from the starting package's flag, and confirm
 * claims the item selected through RankSelectItem. Static isShowing is set while a dialog exists
 * and cleared when it is destroyed.
 */
using UnityEngine;
using Logic.LPC;
using Logic;
using System.Collections.Generic;

public class RankRewardDialog : MonoBehaviour {
    
    public CButton closeBtn;
    public CButton cancelBtn;
    public CButton confirmBtn;
	
	public UILabel tips;
	public UILabel desc;
    public UILabel selectName;
    public UITexture tipsIcon;

    public GameObject itemOb;
	public Transform panel;
    public static RankRewardDialog singleton;

	public GameObject leftArrow;
	public GameObject rightArrow;
	/// <summary>
	/// Item clones on the current page, destroyed and rebuilt each time ShowSelectItems runs.
	/// </summary>
	public List<GameObject> oldItems = new List<GameObject>();
	public static bool isShowing = false;
	public int page = 1;
	
	public static LPCValue packages;
	public static LPCValue currentPackage;
    public static LPCValue startPackage;
	public static int selectPacket;
	
	/// <summary>
	/// firstPos holds one start x for each item count, so a package may list from one to
	/// MAX_ITEM_NUM items.
	/// </summary>
	int MAX_ITEM_NUM = 5;
	int[] firstPos = { 0, -55, -110, -165,-220};

    static Scheduler.SafeCallFunc bog = null;

    public static void Show(LPCValue all,
        LPCValue selected, int packageId)
    {
        isShowing = true;
        GameObject prefabOb = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/dialog/RankRewardDialog");
        GameObject ob = GameObjectLoader.InstantiateLayer(prefabOb, GameObject.Find("Model").transform);
        RankRewardDialog statusPanel = ob.GetComponent<RankRewardDialog>();
        packages = all;
        startPackage = selected;
        selectPacket = packageId;
        statusPanel.ShowSelectItems(selected);
        statusPanel.SetArrowStatus(statusPanel.page);
    }

    void Awake()
    {
        Scheduler.Call(delegate()
        {
            singleton = this;
            closeBtn.ClickHandler += (GameObject sender) =>
            {
                Destroy(gameObject);
            };

            cancelBtn.ClickHandler += (GameObject sender) =>
            {
                Destroy(gameObject);
            };
            confirmBtn.ClickHandler += ConfirmClick;
			
			// Arrow clicks stop at page 1 and at CountMaxPage; otherwise they refresh the arrow
			// sprites and the item list.
			leftArrow.GetComponentInChildren<CButton>().ClickHandler +=(GameObject sender)=> {
			if(page==1) return;
				page--;
				SetArrowStatus(page);
				UpdateRewards();
			};
			rightArrow.GetComponentInChildren<CButton>().ClickHandler +=(GameObject sender)=> {
			if(page==CountMaxPage()) return;
				page++;
				SetArrowStatus(page);
				UpdateRewards();
			};

        });
        
    }
    void ShowTipsIcon(LPCValue pack)
    {
		string ChineseName = string.Empty;
        // The icon stays invisible until the download callback runs, and that callback checks that
        // tipsIcon still exists before showing it.
        tipsIcon.alpha = 0;

        ResourceCtr.DownLoad("Textures/monsterHalfIcon/monsterhalficon_" + ChineseName, (Object ob) =>
        {
            if (tipsIcon != null)
            {
                tipsIcon.mainTexture = ob as Texture;
                tipsIcon.alpha = 1f;
            }
        }, ResourceCtr.PRIORITY.NORMAL);
    }
    public void ShowSelectItems(LPCValue reward)
    {
		// DestroyImmediate removes the old clones at once, so the panel holds only the new page's
		// clones when they are laid out.
		foreach(var item in oldItems)
		{
			DestroyImmediate(item);
		}
		oldItems.Clear();
		
        int maxCount = reward.AsMapping["items"].AsArray.Count;
        currentPackage = reward;

        // An empty package leaves the panel empty, with currentPackage already set to that
        // package.
        if (maxCount <= 0)
        {
            return;
        }

        Vector3 position = itemOb.transform.localPosition;
         
        if (selectPacket == 1)
            tips.text  = L.CALC_CREDIT_REWARD_RANK1;
        if (selectPacket == 2)
            tips.text  = L.CALC_CREDIT_REWARD_RANK2;
        if (selectPacket == 3)
            tips.text  = L.CALC_CREDIT_REWARD_RANK3;    

        for (int i = 0; i < reward.AsMapping["items"].AsArray.Count; ++i)
        {
            LPCValue one = reward.AsMapping["items"].AsArray[i];
            GameObject gb = GameObjectLoader.InstantiateLayer(itemOb, panel);
            gb.SetActive(true);
            // j widens the spacing as the item count drops below five. With 5 items, j is 0 and x
            // runs from -220 to 220 in steps of 110. With 3 items, j is 10 and x is -120, 10 and
            // 140.
            int j =(reward.AsMapping["items"].AsArray.Count - MAX_ITEM_NUM)*-5;
            gb.transform.localPosition = new Vector3(firstPos[reward.AsMapping["items"].AsArray.Count - 1]-j + (110+2*j) * i, position.y, position.z);
            gb.AddComponent<RankSelectItem>().SetData(one);
			
			oldItems.Add(gb);
        }


    }

    void ConfirmClick(GameObject sender)
    {
        if (RankSelectItem.selectedItem == null)
        {
            MessageM.ShowMessage(L.RankRewardSelectWarn);
            return;
        }
        // Without a remaining credit reward count, the dialog just closes and no claim is sent.
        if (ActivityM.GetCreditRewardCount() > 0)
        {
            Operation.CmdGetShopPointBonus.Go(selectPacket, RankSelectItem.selectedItem.data.AsMapping["id"].AsInt);
        }
        Destroy(gameObject);
    }
	
	public void SetArrowStatus(int page)
	{
		UISprite leftSprite = leftArrow.GetComponent<UISprite>();
		if(leftSprite != null)
		{
            // The greyed arrow sprite marks the first page on the left and the last page on the
            // right.
            leftSprite.spriteName = page == 1 ? "箭头（置灰）" : "箭头";
		}
		UISprite rightSprite = rightArrow.GetComponent<UISprite>();
		if(rightSprite != null)
		{
            rightSprite.spriteName = page == CountMaxPage() ? "箭头（置灰）" : "箭头";
		}
	}
	
	public int CountMaxPage()
	{
		// A starting flag containing rank1 allows three pages, rank2 allows two, and rank3 allows
		// one.
		if(CheckReward("rank1"))
			return 3;
		if(CheckReward("rank2"))
			return 2;
		if(CheckReward("rank3"))
			return 1;
		return 1;
	}
	
	public void UpdateRewards()
	{
		LPCValue reward = null;
		// page is offset by the starting rank, so pages run from the starting package down to
		// rank3; a rank2 start, for example, shows rank2 on page 1 and rank3 on page 2. When the
		// flag contains several ranks, the last matching check wins.
		if(CheckReward("rank1"))
		{
			 reward = GetReward("rank"+ page);
		}
		if(CheckReward("rank2"))
		{
			 reward = GetReward("rank"+ (page + 1));
		}
		if(CheckReward("rank3"))
		{
			 reward = GetReward("rank"+ (page + 2));
		}
		ShowSelectItems(reward);
	}
	
	public bool CheckReward(string flag)
	{
		if(startPackage != null && startPackage.IsMapping && startPackage.AsMapping["flag"].AsString.Contains(flag))
		{
			return true;
		}
		return false;
	}
	
	public LPCValue GetReward(string flag)
	{
		int count = packages.AsArray.Count;
		LPCValue tempPackage = null;
		for(int i = 0; i < count; i++)
		{
			tempPackage = packages.AsArray[i];
			// Returns the first package whose flag contains the text, or null when none does.
			if(tempPackage != null && tempPackage.AsMapping["flag"] != null && tempPackage.AsMapping["flag"].AsString.Contains(flag))
			{
				return tempPackage;
			}
		}
		
		return null;
	}

    void OnDestroy()
    {
        Scheduler.Call(delegate()
        {
            isShowing = false;
        });
    }

}
