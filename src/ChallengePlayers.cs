/*
 * Drives one group of five challenge targets and their reward box. UpdateDate fills the icons from
 * the user's arena target list and works out whether all were beaten, which sets the box's sprite,
 * tint and shine. Clicking the box either opens it or reports that targets remain.
 */
using System.Collections.Generic;
using UnityEngine;
using Logic;
using Logic.LPC;
using static Logic.Operation;

public class ChallengePlayers : MonoBehaviour
{
  public int level;
  public UISprite rewardBox;
  public bool opened;
  public List<ChallengePlayerIcon> players = new List<ChallengePlayerIcon>();
  public bool killAll = true;
  
  static int MAX_PLAYER_NUM = 5;

  void Awake()
  {
    Scheduler.Call(delegate() 
    {
      UpdateDate();
      rewardBox.gameObject.GetComponent<CButton>().ClickHandler += delegate(GameObject sender) 
      {
        // Opening needs every target beaten and a bonus entry of 0 for this level; while targets
        // remain, a message is shown instead.
        if (killAll && ArenaM.GetBonus().AsArray[level].AsInt == 0)
          CmdArenaOpenBox.Go(level);
        else if (!killAll)
          MessageM.ShowMessage(L.ChallengePlayers_1);
      };
    });
  }

  public void UpdateDate() 
  {
    var targets = ME.user.Query("arena/targets").AsArray;
    killAll = true;
    for (int i = 0; i < MAX_PLAYER_NUM; i++)
    {
      // Each level owns five consecutive entries, so level 2 reads targets 10 through 14; players
      // must hold at least five icons.
      players[i].Rid = targets[i + level * MAX_PLAYER_NUM].AsString;
      players[i].IsKilled = ArenaM.CheckResult(players[i].Rid) == 1;
      
      // killAll is reset to true on each call and cleared by any target not yet beaten.
      if (!players[i].IsKilled)
        killAll = false;
    }

    var bonusState = ArenaM.GetBonus();
    // A bonus entry of 1 means this level's box is already opened.
    if (bonusState.AsArray[level].AsInt == 1) 
    {
      opened = true;
      rewardBox.spriteName = "OpenBox" + level;
      rewardBox.color = new Color(1, 1, 1, 1);
      ShineCtr.StopShine(rewardBox.gameObject);
    } 
    else if (killAll) 
    {
      opened = false;
      rewardBox.spriteName = "Box" + level;
      rewardBox.color = new Color(1, 1, 1, 1);
      ShineCtr.StartShine(rewardBox.gameObject);
    } 
    else 
    {
      opened = false;
      rewardBox.spriteName = "Box" + level;
      rewardBox.color = new Color(0.5f, 0.5f, 0.5f, 1);
      ShineCtr.StopShine(rewardBox.gameObject);
    }
  }
}
