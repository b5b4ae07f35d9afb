/*
 * Shows one ladder-ranking entry, either another player from server data through setData or the
 * local player through the Rid setter, and forwards clicks to the arena info panel. setData keeps
 * the entry's mapping and rid for the click handler. Assigning the local player's rid fills every
 * field from the local user instead. Only one icon is selected at a time, through the shared
 * static selection.
 */
using System;
using UnityEngine;
using Logic;
using Logic.LPC;

public class LadderPlayerIcon : MonoBehaviour
{
  public UITexture icon;
  public UILabel playerName;
  public UILabel rank; 
  public UILabel level; 
  public GameObject selectOb;
  public static LadderPlayerIcon selectedIcon;
  public UISprite iconFrame;//图框
  public UISprite levelFrame;//等级框

  LPCValue player;
  string rid;

  void Awake()
  {
    ButtonClickEffect effect = gameObject.GetComponent<ButtonClickEffect>();
    if (effect != null)
      UnityEngine.Object.DestroyObject(effect);
  }

  public string Rid
  {
    get { return rid; }
    set 
    {
      rid = value;
      // Only the local player's rid fills the view here; any other rid just stores the id and
      // resets the frame scale, keeping the data from setData.
      if (rid == ME.GetRid()) {
        gameObject.SetActive(true);
        iconFrame.spriteName = "玩家自己（附加框）";
        iconFrame.transform.localScale = new Vector3(121,122,1);
        levelFrame.spriteName = "主角等级框";
        string style = TextureLoader.GetPlayerBigIcon(ME.user.Query<int>("style"));
        // A portrait id above zero replaces the style-based icon with the player's own portrait.
        if(PortraitM.GetMyId() > 0)
          style = TextureLoader.GetMyPortraitIcon();
        ResourceCtr.DownLoad(style, delegate(UnityEngine.Object texture) 
        {
          if (icon != null)
            icon.mainTexture = texture as Texture;
        });
        playerName.text = "[ffc75a]" + ME.user.GetName();
        level.text = ME.user.QueryAttrib("level").ToString();
        rank.text = ME.user.QueryAttrib("ladder_rank").ToString();      
      }else{
        iconFrame.transform.localScale = new Vector3(109,109,1);
      }    
    }
  }

  public void setData(LPCValue data)
  {
    // Null data hides the slot and keeps the previous entry's stored state.
    if (data == null)
    {
      gameObject.SetActive(false);
      return;
    }
    gameObject.SetActive(true);
    player = data;
    // Setting the field directly skips the Rid setter, so the frame scale is not changed here.
    rid = player.AsMapping["rid"].AsString;
    
    iconFrame.spriteName = "头像框（109）";
    levelFrame.spriteName = "普通等级框";
    
    string style = TextureLoader.GetPlayerBigIcon(player.AsMapping["style"].AsInt);
    if (player.AsMapping["portrait_id"] != null)
    {
      if (player.AsMapping["portrait_id"].IsInt
          && player.AsMapping["portrait_id"].AsInt > 0)
        style = TextureLoader.GetPlayerPortraitIcon(player.AsMapping["portrait_id"].AsInt);
      else if (player.AsMapping["portrait_id"].IsString
               && player.AsMapping["portrait_id"].AsString != "0")
        style = TextureLoader.GetPlayerPortraitIcon(player.AsMapping["portrait_id"].AsString);
    }     
    ResourceCtr.DownLoad(style, delegate(UnityEngine.Object texture) 
    {
      if (icon != null)
        icon.mainTexture = texture as Texture;
    });
    playerName.text = "[b6ff83]" + player.AsMapping["name"].AsString;
    level.text = player.AsMapping["level"].AsInt.ToString();
    rank.text = player.AsMapping["rank"].AsString;
  }

  public void SetSelected(bool selected)
  {
    selectOb.SetActive(selected);
  }

  void OnClick()
  {
    if (selectedIcon != null)
      selectedIcon.SetSelected(false);
    selectedIcon = this;
    SetSelected(true);
    LadderFightSelected(rid);
  }

  void LadderFightSelected(string rid)
  {
    if (string.IsNullOrEmpty(rid))
    {
      Arena.singleton.infoPanel.EnableButton(1, false, false);
      Arena.singleton.infoPanel.UpdateText(string.Empty);
      return;
    }
    
    //display my info
    if (rid == ME.GetRid())
    {
      Arena.singleton.infoPanel.EnableButton(1, false, false);
      Arena.singleton.ShowMyInfo();
      return;
    }
    
    // Other entries enable button 1 and pass the whole stored mapping, not just the rid, to the
    // fighter view.
    Arena.singleton.infoPanel.EnableButton(1, true, false);
    
    //display foe's info
    Arena.singleton.ShowFighterInfo(player);
  }

}
