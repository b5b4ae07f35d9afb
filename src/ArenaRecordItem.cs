/*
 * Renders one arena battle-history entry into a label and, for lost battles, offers a revenge
 * button. Awake sets up the button and hides it. ShowRecord reads the record's type, opponent
 * name, signed rank and timestamp, then fills a localized template chosen by type and rank sign.
 * ArenaRevenge sends the name that ShowRecord stored, so a record must be shown before the button
 * is used.
 */
using System;
using UnityEngine;
using Logic;
using static Logic.Operation;
using Logic.LPC;

public class ArenaRecordItem : MonoBehaviour {
  /// <summary>
  /// Record type codes compared against the record's "type" field; a type with no switch case
  /// leaves the label empty.
  /// </summary>
  const int ARENA_RECORD_LOSE = 2;
  const int ARENA_RECORD_WIN = 1;
  const int ARENA_RECORD_CHOP = 3;
  const int ARENA_RECORD_REVENGED = 4;
  const int ARENA_RECORD_LOSE_ACV = 5;
  const int ARENA_RECORD_WIN_PAS = 6;

  public UILabel recordLabel;
  public GameObject revengeBtn;
  string playerName;

  void Awake() {
    // The button stays hidden until ShowRecord shows a lose record.
    Scheduler.Call(delegate() {
      revengeBtn.GetComponentInChildren<UILabel>().text = L.ArenaRecordPanel_3;
      revengeBtn.GetComponent<CButton>().ClickHandler += delegate(GameObject sender) {
        ArenaRevenge();
      };
      revengeBtn.SetActive(false);
    });
  }

  public void ShowRecord(LPCValue record) {
    if (record == null || !record.IsMapping)
    {
      recordLabel.text = string.Empty;
      return;
    }
    int type = record.AsMapping["type"].AsInt;
    playerName = record.AsMapping["name"].AsString;
    int rawRank = record.AsMapping["rank"].AsInt;
    // The sign of the raw rank chooses between a type's two templates, and only the magnitude is
    // printed, so a raw rank of -12 selects the second template and shows 12.
    int rank = Mathf.Abs(rawRank);
    // Falls back to the current local time if the field does not match the 14-digit layout and
    // parsing throws.
    DateTime time = DateTime.Now;
    try {
      time = DateTime.ParseExact(record.AsMapping["time"].AsString,
                                 "yyyyMMddHHmmss",
                                 System.Globalization.CultureInfo.InvariantCulture);
    } catch {
    }

    // Each template receives the name, the rank, a color markup tag, the month-day date and the
    // time of day; the two types without a rank get the same list minus the rank.
    string recordStr = string.Empty;
    switch (type)
    {
      case ARENA_RECORD_LOSE:
        if (rawRank > 0)
        {
          recordStr = string.Format(L.ArenaRecordItem_1, playerName,
                                rank, "[df624d]",
                                time.ToString("MM-dd"), time.ToString("HH:mm:ss"));
        }
        else
        {
          recordStr = string.Format(L.ArenaRecordItem_2, playerName,
                                rank, "[df624d]",
                                time.ToString("MM-dd"), time.ToString("HH:mm:ss"));
        }
        revengeBtn.SetActive(true);
        break;
      case ARENA_RECORD_WIN:
        if (rawRank > 0)
        {
          recordStr = string.Format(L.ArenaRecordItem_3, playerName,
                                rank, "[b6ff83]",
                                time.ToString("MM-dd"), time.ToString("HH:mm:ss"));
        }
        else
        {
          recordStr = string.Format(L.ArenaRecordItem_4, playerName,
                                rank, "[b6ff83]",
                                time.ToString("MM-dd"), time.ToString("HH:mm:ss"));
        }
        break;
      case ARENA_RECORD_REVENGED:
        if (rawRank > 0)
        {
          recordStr = string.Format(L.ArenaRecordItem_5, playerName,
                                rank, "[df624d]",
                                time.ToString("MM-dd"), time.ToString("HH:mm:ss"));
        }
        else
        {
          recordStr = string.Format(L.ArenaRecordItem_6, playerName,
                                rank, "[df624d]",
                                time.ToString("MM-dd"), time.ToString("HH:mm:ss"));
        }
        break;
      case ARENA_RECORD_LOSE_ACV:
        recordStr = string.Format(L.ArenaRecordItem_7, playerName,
                              "[df624d]",
                              time.ToString("MM-dd"), time.ToString("HH:mm:ss"));
        break;
      case ARENA_RECORD_WIN_PAS:
        recordStr = string.Format(L.ArenaRecordItem_8, playerName,
                              "[b6ff83]",
                              time.ToString("MM-dd"), time.ToString("HH:mm:ss"));
        break;
    }
    
    recordLabel.text = recordStr;
  }
  
  void ArenaRevenge()
  {
    // A positive difference from server time opens a confirmation dialog before sending. Zero or
    // less goes through the arena fight-time check instead, and only that path requires a
    // non-empty name.
    int failTime = ArenaM.GetLadderFailTime() - Communicate.ServerTime;
    if (failTime > 0) {
      MenuFactory.ShowBoolDialog(L.ArenaRecordItem_9, L.ArenaRecordItem_10,
                                 delegate(GameObject dialog) {
        CmdArenaRevenge.Go(playerName);
      });
    }
    else {
      if (!string.IsNullOrEmpty(playerName))
        Arena.singleton.CheckFightTime(delegate() {
          CmdArenaRevenge.Go(playerName);
        });
    }
  }
}
