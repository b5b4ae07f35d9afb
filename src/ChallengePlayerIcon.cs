/*
 * Shows one challenge opponent as a portrait with a level and a defeated overlay, and handles
 * picking it. Setting Rid looks up the target and draws it. A click makes this icon the single
 * shared selection, then updates the arena info panel's challenge button and fighter details.
 */
using System;
using UnityEngine;
using Logic.LPC;
using Logic;

public class ChallengePlayerIcon : MonoBehaviour 
{
  public GameObject killOb;
  public UILabel levelLabel;
  public UITexture icon;
  public GameObject selectedOb;
  public string rid;

  bool isKilled;
  /// <summary>
  /// Shared by every instance, so clicking one icon deselects the one clicked before it.
  /// </summary>
  public static ChallengePlayerIcon selectedIcon;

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
      var player = ArenaM.GetTarget(rid);
      // An unknown target leaves the previous portrait and level text in place.
      if (player == null)
        return;
      SetStyle(player);
      levelLabel.text = "Lv." + player.AsMapping["level"].AsInt;
    }
  }

  public void SetStyle(LPCValue info)
  {
    // A positive integer portrait id, or a string id other than "0", overrides the default style
    // icon.
    string style = TextureLoader.GetPlayerBigIcon(info.AsMapping["style"].AsInt);
    if (info.AsMapping["portrait_id"] != null)
    {
      if (info.AsMapping["portrait_id"].IsInt
          && info.AsMapping["portrait_id"].AsInt > 0)
        style = TextureLoader.GetPlayerPortraitIcon(info.AsMapping["portrait_id"].AsInt);
      else if (info.AsMapping["portrait_id"].IsString
               && info.AsMapping["portrait_id"].AsString != "0")
        style = TextureLoader.GetPlayerPortraitIcon(info.AsMapping["portrait_id"].AsString);
    }
    ResourceCtr.DownLoad(style, delegate(UnityEngine.Object texture) 
    {
      // The texture arrives in a callback, and by then the icon may have been destroyed.
      if (icon != null)
        icon.mainTexture = texture as Texture;
    });
  }

  public bool IsKilled
  {
    get { return isKilled; }
    set 
    {
      isKilled = value;
      if (isKilled)
      {
        if (icon != null)
         icon.color = new Color(0.4f, 0.4f, 0.4f, 1);
        killOb.SetActive(true);
      }
      else
      {
        if (icon != null)
          icon.color = new Color(1, 1, 1, 1);
        killOb.SetActive(false);
      }
    }
  }

  public void SetSelected(bool selected)
  {
    selectedOb.SetActive(selected);
  }

  void OnClick()
  {
    if (selectedIcon != null)
      selectedIcon.SetSelected(false);
    selectedIcon = this;
    SetSelected(true);
    ChallengeFighterSelected(rid);
  }

  void ChallengeFighterSelected(string rid)
  {
    if (rid == string.Empty)
    {
      Arena.singleton.infoPanel.EnableButton(2, false, false);
      Arena.singleton.infoPanel.UpdateText(string.Empty);
      return;
    }

    // When the arena's selected index is 1, an already beaten target (result 1) leaves the
    // challenge button disabled.
    if (Arena.selectedIndex == 1 && ArenaM.CheckResult(rid) == 1)
      Arena.singleton.infoPanel.EnableButton(2, false, false);
    else
      Arena.singleton.infoPanel.EnableButton(2, true, false);
    
    //display foe's info
    Arena.singleton.ShowFighterInfo(rid);
  }
}
