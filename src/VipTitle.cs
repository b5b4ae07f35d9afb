/*
 * Shows the user's current VIP rank, progress toward the next rank as text and as a scaled bar,
 * and a summary line that includes a level count derived from gifts and platinum spending.
 * UpdateVipLevel does all the work. It runs once in Start and again whenever the user's
 * "charge_vip" field fires the trigger registered in Awake under a key built from this object's
 * instance ID. For ranks above 10 the captions show a bonus value divided by 10 instead of the
 * plain rank number.
 */
using UnityEngine;
using Logic;
using Logic.LPC;

public class VipTitle : MonoBehaviour
{
  public UILabel VipLevel;
  public UILabel nextVipLevel;
  public UILabel nextExp;
  public UILabel exp;
  public GameObject progressBar;

  /// <summary>
  /// This is the bar's full-width x scale, captured once in Awake. Progress is drawn as a fraction
  /// of it, so the bar must be at full width in the prefab.
  /// </summary>
  private float progressBarXScale;

  void Awake()
  {
    Scheduler.Call(delegate
      {
        progressBarXScale = progressBar.transform.localScale.x;

        // The instance ID makes the trigger key unique per object, and OnDestroy removes the same
        // key.
        Logic.ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString()+"vip", new string[] { "charge_vip" },
          new Task(UpdateVip));
      }
    );
  }

  void OnDestroy()
  {
    Scheduler.Call(delegate
      {
        if (Logic.ME.isInGame)
        {
          Logic.ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString()+"gem");
          Logic.ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString()+"vip");
        }
      }
    );
  }

  void Start()
  {
    Scheduler.Call(delegate
      {
        
        UpdateVipLevel();
        
      }
    );
    
  }

  private void UpdateVip(object para,object[] list)
  {
    
    UpdateVipLevel();
  }

  void UpdateVipLevel()
  {
    if(exp == null)//针对退出游戏界面取消订阅的订阅
    {
      return;
    }

    int vipLevel = Logic.VipM.GetUserVipRankLevel();
    int nextVipLevel = vipLevel;
    int currentCost = Logic.VipM.GetUserVipCost();
    // This stays 0 for ranks up to 10. Above 10 it holds rank minus 10 and later chooses which
    // summary format overwrites VipLevel.text.
    int fakeVipLevelByDistruder = 0;

    //vip等级
    if(vipLevel <= 10) //十级以下特判
    {
      VipLevel.text = string.Format("VIP.{0}", vipLevel);
    }else{//十级以上直接算
      fakeVipLevelByDistruder = vipLevel - 10;
      //现实generic的vip十一级的数据是vip十以上到十一的数据
      VipLevel.text = string.Format(L.VipTitle_1, fakeVipLevelByDistruder);
    } 
    if (vipLevel != Logic.VipM.GetMaxVipRankLevel())//在非满级
    {
      nextVipLevel = vipLevel + 1;
      int nextLevelCost = Logic.VipM.GetVipCostByRank(nextVipLevel);
      exp.text = currentCost.ToString() + "/" + nextLevelCost;
      Vector3 scale = progressBar.transform.localScale;
      // Example: cost 300 toward a next-rank cost of 1000 with a stored scale of 2 gives an x
      // scale of 300 * 2 / 1000 = 0.6.
      progressBar.transform.localScale = new Vector3(currentCost * progressBarXScale / nextLevelCost, scale.y, scale.z);
      //显示下个等级vip
      if(nextVipLevel > 10)
      {
        //全局增幅
        int gemReturn = 0;
        if(ME.user.dbase.Query("improvement/bind_gem_return") != null)
        {
          gemReturn = ME.user.dbase.Query("improvement/bind_gem_return").AsInt;
        }
        //vip等级增幅
        LPCValue vipLevelBuffValue = Logic.VipM.GetVipPrivilegeByRank(nextVipLevel);
        int vipValue = 0;
        if(vipLevelBuffValue != null)
        {
          vipValue = vipLevelBuffValue.AsArray[2].AsArray[1].AsInt;
        }
        gemReturn += vipValue;
        //结果
        this.nextVipLevel.text = string.Format(L.VipTitle_2, gemReturn / 10);
      }else{
        this.nextVipLevel.text = string.Format(L.VipTitle_7, nextVipLevel);
      }

      nextExp.text = string.Format(L.VipTitle_3,(nextLevelCost - currentCost).ToString());
    }
    else//满级
    {
      this.nextVipLevel.text = L.VipTitle_4;
      // At the top rank the bar is set to full width and the remaining-cost label is hidden.
      exp.text = currentCost.ToString() + "/" + Logic.VipM.GetVipCostByRank(vipLevel);
      Vector3 scale = progressBar.transform.localScale;
      progressBar.transform.localScale = new Vector3(progressBarXScale, scale.y, scale.z);
      nextExp.gameObject.SetActive(false);
    }

    int? lastWeekVipLevel;
    lastWeekVipLevel = null;
    if(Logic.VipM.GetUserVipLevel() < 15)
    {
      lastWeekVipLevel = Logic.VipM.GetUserVipLevel() - Logic.VipM.GetUserGiftNum();
    }else
    {
      // Example: 15 gifts claimed gives normalLevel 0. With no stored platinum bonus, the level-15
      // sum score (say 50000) is used, and a cost of 72000 adds (72000 - 50000) / 10000 = 2 when
      // platinum is enabled. That makes the count 2.
      int normalLevel = 15 - VipM.GetUserGiftNum();
      int bonusPlatinumCost = Logic.VipM.GetUserPlatinumBonus();
      if(bonusPlatinumCost == 0)
      {
        bonusPlatinumCost = Logic.VipM.GetSumScoreByLevel(15);
      }
      int targetScore = Logic.VipM.GetUserVipCost();
      lastWeekVipLevel = (Logic.VipM.EnablePlatinum == true ? ((targetScore - bonusPlatinumCost) / 10000) : 0) + normalLevel;
    }

    // Both branches overwrite the rank caption set earlier, so that caption is only an
    // intermediate value.
    if(fakeVipLevelByDistruder > 0)
    {
        // Reads the bonus, treating a missing field as zero like the reads above.
        int gemReturn = Logic.ME.user.dbase.Query<int>("improvement/bind_gem_return");
        VipLevel.text = string.Format(L.VipTitle_5, gemReturn / 10, lastWeekVipLevel.HasValue ? lastWeekVipLevel.Value : 0);
    }else{
        VipLevel.text = string.Format(L.VipTitle_6, vipLevel, lastWeekVipLevel.HasValue ? lastWeekVipLevel.Value : 0);
    }
  }
}
