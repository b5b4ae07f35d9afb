/*
 * Runs the full-screen VIP panel. Awake registers the singleton, builds the info panel and its
 * return, charge and reward buttons, and subscribes to "charge_vip" changes. InitVip destroys and
 * rebuilds the list of VipItem rows, adds at most one platinum row, and enables the reward button
 * and the extra profit-return button from the user's gift and spending state. Rows call back
 * through singleton.ShowVipInfo when selected, which refreshes the gift slots and the privilege
 * text. Each data change rebuilds the list and clears the reward cooldown.
 */
using System;
using System.IO;
using System.Collections.Generic;

using UnityEngine;
using Logic;
using Logic.LPC;

public class VipUI : MonoBehaviour 
{
  ScrollInfoPanel infoPanel;

  List<GameObject> items = new List<GameObject>();
  public UIGrid grid;
  public UIScrollBar scrollBar;
  public GameObject vipItem;
  public CButton privateBtn;

  public List<VipGiftItem> giftItems;

  /// <summary>
  /// Rows compare their own level with this field while being built, so a rebuilt list re-selects
  /// the same row.
  /// </summary>
  public int selectedLevel;
  public int level;

  //single instance
  public static VipUI singleton;

  /// <summary>
  /// This makes Update position the scroll bar only once, on the first frame after creation.
  /// </summary>
  bool setScroll = true;

  //资源注入
  public string url = string.Empty;
  public Texture moneyIcon;
  public Texture gemIcon;
  public Texture returnIcon;
  public Texture chargeIcon;
  public Texture rewardIcon;
  public Texture chargeProfigIcon;

  void Awake()
  {
    Scheduler.Call(delegate
      {
        singleton = this;

        GameObject infoPanelPrefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
        var infoObj = GameObjectLoader.InstantiateLayer(infoPanelPrefab, this.transform);
        infoPanel = infoObj.GetComponent<ScrollInfoPanel>();
        GameObject myCardPrefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Background");
        GameObjectLoader.InstantiateLayer(myCardPrefab, this.transform.FindChild("VipPanel"));

        infoPanel.AddAttribInfo("money", moneyIcon);
        infoPanel.AddAttribInfo("gem", gemIcon);
        infoPanel.AddButton(returnIcon, delegate(int index)
            {
              FullScreenUICtr.Close();
            }
            );
        infoPanel.AddButton(chargeIcon, delegate(int index)
            {
              Charge();
            }
            );
        infoPanel.AddButton(rewardIcon, delegate(int index)
            {
              GetReward();
            }
            );
        // The selection defaults to the user's VIP level, with a minimum of 1, so it is never 0 at
        // start.
        selectedLevel = Mathf.Max(1, VipM.GetUserVipLevel());

        privateBtn.ClickHandler += delegate(GameObject sender)
        {
          ShowPritageDesc();
        };

        Logic.ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString()+"charge_vip", new string[] { "charge_vip" },
            new Task(UpdateVip));

      }
    );
}

  void OnDestroy()
  {
    Scheduler.Call(delegate
      {
        if (Logic.ME.isInGame)
          Logic.ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString()+"charge_vip");
      }
    );
    
  }

  void Start()
  {
    Scheduler.Call(delegate
      {
        InitVip();
        ShowPritageDesc();
      }
    );
  }
  
  private void UpdateVip(object para,object[] list)
  {
    // Clearing the cooldown lets a reward be requested again right after the data changes.
    ti = 0;
    InitVip();
  }

  void Update()
  {
    Scheduler.Call(delegate
      {
        if (setScroll)
        {
          setScroll = false;

          UpdateScrollBar(this.level);
        }
      }
    );
  }

  public void UpdateScrollBar(int level = 0)
  {
    if (level == 0)
    {
      level = Mathf.Max(1, VipM.GetUserVipLevel());
      // The visible window is assumed to hold four rows. Example: 12 rows and level 5 give (5 - 1)
      // / (12 - 4) = 0.5.
      float value = 1.0f * (level - 1) / (this.items.Count - 4);
      scrollBar.scrollValue = value;
    }
    else
    {
      float value = 1.0f * (level - 1) / (this.items.Count - 4);
      scrollBar.scrollValue = value;
    }



  }

  void InitVip()
  {
    ClearItems();
    List<IRow> vipData = VipM.GetVipData();
    List<IRow> finalList = null;
    int rank = VipM.GetUserVipRankLevel();
    // Users at rank 10 or above, and the named platform, see rows up to one rank past their own.
    // Everyone else sees only ranks up to 10.
    if(rank >= 10 || WebUrlM.platform2 == "kongregate")//满级的显示方式
    {
      finalList = vipData.FindAll((IRow data) =>
          {
            return data.Query<int>("rank") <= (rank + 1);
          }
      );
    }else{//未满
      finalList = vipData.FindAll((IRow data) =>
          {
            return data.Query<int>("rank") <= 10;
          }
      );
    }

    GameObject platinumItem = null;
    foreach (var data in finalList)
    {
      // Rows above rank 10 share one platinum row. It is created by the first such row and
      // re-configured by each later one, and it is appended to items only after the loop, so it is
      // listed last and still destroyed by ClearItems.
      if(data.Query<int>("rank") > 10)
      {
        if(platinumItem == null)
        {
          platinumItem = GameObjectLoader.InstantiateLayer(vipItem, grid.transform);
        }
        platinumItem.SetActive(true);

        int platinumBonus = VipM.GetUserPlatinumBonus();
        int currentCost = VipM.GetUserVipCost();
        // The platinum row is shown as reached only when cost exceeds the level-15 sum score and
        // is at least 10000 past the stored platinum bonus.
        if((currentCost > VipM.GetSumScoreByLevel(15) && currentCost - platinumBonus >= 10000) == true)
        {
          platinumItem.GetComponent<VipItem>().SetplatinumData(false,false);
        }else{
          platinumItem.GetComponent<VipItem>().SetplatinumData(true,false);
        }
        
      }

      //用于图表展示的
      GameObject item = GameObjectLoader.InstantiateLayer(vipItem, grid.transform);
      item.SetActive(true);
      item.GetComponent<VipItem>().SetData(data);
      items.Add(item);
    }

    if(platinumItem != null)
    {
      items.Add(platinumItem);
    }


    grid.Reposition();

    bool enable = false;
    int gift_num = VipM.GetUserVipLevel();
    // Index 2 targets the third button added in Awake. Ordinary users can claim while their VIP
    // level exceeds their claimed gift count. Platinum users need a cost of at least 10000 past
    // the stored bonus, or past the level-15 sum score when the bonus is 0, and the platinum
    // switch must also be on.
    if (VipM.GetUserGiftNum() < 15)//普通用户判断方法
    {
      if (gift_num > VipM.GetUserGiftNum())
      {
        enable = true;
      }
      else
      {
        enable = false;
      }
    }
    else//白金用户判断方法
    {
      int platinumScore = VipM.GetUserPlatinumBonus();
      int? targetScore = null;
      if(platinumScore == 0)
      {
        targetScore = VipM.GetSumScoreByLevel(15) + 10000;
      }else{
        targetScore = platinumScore + 10000;
      }
      if(targetScore != null && (targetScore <= VipM.GetUserVipCost()))
      {
        enable = true;
      }else
      {
        enable = false;
      }
      enable = enable && VipM.EnablePlatinum;//检查是否开启白菜功能
    }
    infoPanel.EnableButton(2, enable);


    //返利情况
    if(rank > 10)
    {
      //添加返利按钮
      if(!infoPanel.isExsitButton(3))
      {
        infoPanel.AddButton(chargeProfigIcon, delegate(int index)
          {
            // Clicking shows the reward dialog with the gem amount and title, then sends the
            // profit-return command.
            LPCValue arr = LPCValueFactory.CreateArray();
            LPCValue gemEntry = LPCValueFactory.CreateMapping();
            LPCValue titleEntry = LPCValueFactory.CreateMapping();

            LPCValue title = LPCValueFactory.Create(L.VipUI_1);
            LPCValue gem = LPCValueFactory.Create(CanReturnBonus());
            LPCValue type_gem = LPCValueFactory.Create("gem");
            LPCValue type_title = LPCValueFactory.Create("title");
            
            gemEntry.AsMapping.Add("bonus_type",type_gem);
            gemEntry.AsMapping.Add("amount", gem);

            titleEntry.AsMapping.Add("bonus_type",type_title);
            titleEntry.AsMapping.Add("content", title);

            arr.AsArray.Add(gemEntry);
            arr.AsArray.Add(titleEntry);

            RewardDialog.ShowReward(arr);

            Logic.Operation.CmdReturnChargeProfit.Go();
          }//delegate(int index)
          );
      }else{
        infoPanel.ShowButton(3, true);
      }
      infoPanel.EnableButton(3,CanReturnBonus() > 0? true : false);
    }
  }

  private int CanReturnBonus()
  {
    int ratio = ME.user.dbase.Query<int>("improvement/bind_gem_return");
    int allCharge = ME.user.dbase.Query("charge_vip/sum_score").AsInt;

    // The ratio is read per thousand. Example: a charge total of 50000 at ratio 20 gives 1000, and
    // 300 already returned leaves 700.
    int shouldReturn = (int)(allCharge * (ratio * 1.0 / 1000.0));
    int haveReturn = ME.user.dbase.Query("charge_vip/sum_return")!= null ? ME.user.dbase.Query("charge_vip/sum_return").AsInt : 0;
    
    return shouldReturn - haveReturn;
  }

  private void ClearItems()
  {
    foreach (var item in items)
    {
      GameObject.DestroyImmediate(item);
    }
    items.Clear();
  }

  int ti = 0;

  void GetReward()
  {
    // This ignores repeat requests within 5000 GameUtil.Tick units of the last one. The timestamp
    // is updated even when no command is sent.
    if (GameUtil.Tick - ti < 5000)
      return;
    ti = GameUtil.Tick;

    int giftNum = VipM.GetUserGiftNum();

    if (giftNum < 15)
    {
      Logic.Operation.CmdGetVipBonus.Go();
    }else{
      int platinumBonus = VipM.GetUserPlatinumBonus();
      int? targetScore = null;
      if(platinumBonus == 0)
      {
        targetScore = VipM.GetSumScoreByLevel(15) + 10000;
      }else{
        targetScore = platinumBonus + 10000;
      }
      if(targetScore != null && (targetScore <= VipM.GetUserVipCost()))
      {
        Logic.Operation.CmdGetVipBonus.Go();
      }
    }

  }

  public void ShowVipInfo(int level)
  {
    // Level 0 stands for the platinum entry. Gifts load from level 16, then selectedLevel is set
    // back to 0 and the first gift slot is selected instead of the privilege text.
    if (level == 0)
      this.selectedLevel = 16;
    else
      this.selectedLevel = level;

    UpdateGift();

    this.selectedLevel = level;

    if (level == 0)
    {
      giftItems[0].SetSelected(true);
    }
    else
    {
      ShowPritageDesc();
    }
  }

  void UpdateGift()
  {
    LPCValue gifts = VipM.GetVipReward(selectedLevel);
    // Missing or non-array reward data leaves the gift slots showing their previous contents.
    if (gifts == null || !gifts.IsArray)
      return;
    for (int i = 0; i < giftItems.Count; i++)
    {
      VipGiftItem giftItem = giftItems[i];

      // Slots beyond the reward count receive null.
      if (i < gifts.AsArray.Count)
      {
        giftItem.SetData(gifts.AsArray[i]);
      }
      else
      {
        giftItem.SetData(null);
      }
    }
  }

  /// <summary>
  /// 描述看点特权描述
  /// </summary>
  public void ShowPritageDesc()
  {
    // Clearing the selected gift first keeps the privilege text from appearing beside a
    // highlighted gift.
    if(VipGiftItem.selectItem != null)
    {
      VipGiftItem.selectItem.SetSelected(false);
      VipGiftItem.selectItem = null;
    }
    infoPanel.UpdateText(VipM.GetVipPrivilegeInfo(selectedLevel));
  }

  public void ShowGiftInfo(string info)
  {
    infoPanel.UpdateText(info);
  }

  public static void Charge()
  {
    AppstoreUI.Open();
  }
}
