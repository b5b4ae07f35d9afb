/*
 * Builds one row of the VIP level list from a data row, or the single platinum row when
 * SetplatinumData is used instead. SetData picks a level caption, a color tag for the score and
 * gem text, and a box sprite plus tint from how the row's level compares with the user's VIP level
 * and claimed gift count. A static reference shared by every row keeps exactly one selection
 * marker shown. Clicking a row, or loading the row whose level equals
 * VipUI.singleton.selectedLevel, reports that level to VipUI.
 */
using Logic;
using Logic.LPC;
using UnityEngine;
using System;

public class VipItem : MonoBehaviour 
{
    public UILabel levelLabel;
    public UILabel score;
    public UILabel gem;
    public UISprite gemIcon;
    public UISprite box;
    public GameObject selectedOb;
    public UISprite background;
    private int level;
    /// <summary>
    /// Shared by all rows, so OnClick can switch off the previous row's marker before showing its
    /// own.
    /// </summary>
    static VipItem selectedItem;

    public void SetData(IRow data)
    {
      level = data.Query<int>("level");

      // The bracketed color tag is put in front of the score and gem text, and rows above the
      // user's VIP level get the second tag.
      String tintColor = "[b6ff83]";
      if (level > VipM.GetUserVipLevel())
      {
        tintColor = "[8e8e8e]";
      }

      if(VipM.GetRankByLevel(level) == VipM.GetRankByLevel(level - 1)){//声望等级与vip等级一致则不显示声望等级
        levelLabel.text = L.VipItem_1;
      }else{//声望等级与vip等级不一致,显示声望等级
        int rank = data.Query<int>("rank");
        if(rank <= 10) //十级以下特判
        {
          levelLabel.text = "VIP." + rank;
        }else{//十级以上直接算
          //全局增幅
          int gemReturn = 0;
          if(ME.user.dbase.Query("improvement/bind_gem_return") != null)
          {
            gemReturn = ME.user.dbase.Query("improvement/bind_gem_return").AsInt;
          }
          //第十级特判
          LPCValue vipLevelBuffValue = VipM.GetVipPrivilegeByRank(11);
          if(vipLevelBuffValue != null)
          {
            // If rank 11's privilege exists, its value replaces the global bonus rather than
            // adding to it. Example for rank 13: rank 11 gives 20, and ranks 12 and 13 give 5
            // each, so the total is 30 and the label formats 30 / 10 = 3.
            gemReturn = vipLevelBuffValue.AsArray[2].AsArray[1].AsInt;
          }
          //十一级以上挨个算
          if(rank > 11)
          {
            for(int i = 12; i <= rank; i++)
            {
              LPCValue privilege = VipM.GetVipPrivilegeByRank(i);
              int incValue = 0;
              if(privilege != null)
              {
                incValue = privilege.AsArray[2].AsArray[1].AsInt;
              }
              gemReturn += incValue;
            }
          }
          //结果
          levelLabel.text = string.Format(L.VipItem_2, gemReturn / 10);
          //区间显示的不再有宝箱
          box.gameObject.SetActive(false);
        }
      }
      
    
      score.text = string.Format(L.VipItem_3, tintColor);
      gem.text = tintColor + data.Query<int>("sum_score");

      // For levels up to 15, a claimed gift (level <= gift count) shows the open box untinted, and
      // a level above the user's shows the locked box grayed. A level that is reached but
      // unclaimed matches neither branch, so it keeps the look it already had. Above 15 only
      // reached versus unreached matters, and the box is never open.
      if (level <= 15)
      {
        if(level <= VipM.GetUserGiftNum())
        {
          SetGrayOrNot(false, true);
        }else if(level > VipM.GetUserVipLevel())
        {
          SetGrayOrNot(true, false);
        }
      }
      else
      {
        if (level <= VipM.GetUserVipLevel())
        {
          SetGrayOrNot(false, false);
        }
        else
        {
          SetGrayOrNot(true, false);
        }
      }

      // This re-selects the remembered level after the list is rebuilt, which also refreshes
      // VipUI's info and plays the click sound.
      if (this.level == VipUI.singleton.selectedLevel)
      {
        OnClick();
      }
    }

    public void SetplatinumData(bool isGray, bool isOpen)
    {
      levelLabel.text = L.VipItem_4;

      string tintColor = "[b6ff83]";
      if (isGray){
        tintColor = "[8e8e8e]";
      }

      score.text = string.Format(L.VipItem_5, tintColor);

      gem.text = tintColor + "10000";

      SetGrayOrNot(isGray, isOpen);
    }

    /// <summary>
    /// The box sprite depends on both flags, while every widget takes the same tint: white when
    /// reached, gray when not.
    /// </summary>
    private void SetGrayOrNot(bool isGray, bool isOpen)
    {
      if (!isGray)
      {
        Color c = Color.white;
        if(isOpen)
        {
          box.spriteName = "箱子按钮-开";
        }else
        {
          box.spriteName = "箱子按钮-关";
        }
        box.color = c;
        levelLabel.color = c;
        score.color = c;
        gem.color = c;
        background.color = c;
        gemIcon.color = c;
      }
      else
      {
        Color unAchieveC = Color.gray;
        if(isOpen)
        {
          box.spriteName = "箱子按钮-开";
        }else
        {
          box.spriteName = "箱子按钮-锁";
        }
        box.color = unAchieveC;
        levelLabel.color = unAchieveC;
        score.color = unAchieveC;
        gem.color = unAchieveC;
        background.color = unAchieveC;
        gemIcon.color = unAchieveC;
      }
    }

    void OnClick()
    {
      if (selectedItem != null)
      {
        selectedItem.SetSelected(false);
      }
     
      selectedItem = this;
      this.SetSelected(true);

      VipUI.singleton.ShowVipInfo(this.level);
      SoundPlay.Play("ef_btn_011");
    }

    public void SetSelected(bool selected)
    {
      selectedOb.SetActive(selected);
    }

}
