/*
 * Plays this character's voice lines one after another, from Awake for charId 1 and on each click
 * of the CButton beside it. A static lastSound stops the previous clip across all instances before
 * a new one starts.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharSelectedSound : MonoBehaviour
{
  public List<string> soundNames;
  int soundId = 0;
  /// <summary>
  /// Shared by every instance; OnDestroy stops whatever clip was started last.
  /// </summary>
  static string lastSound;
  public int charId = 1;

  static Scheduler.SafeCallFunc amt;
  // Use this for initialization
  void Awake() { Scheduler.Call(new Scheduler.SafeCallFunc(() =>
    {
      if ( charId == 1 )
  {
    PlaySound();
  }

  if ( charId == 5 ) // 厄里亚斯没有声音
            return;

  var charSel = this.gameObject.GetComponent<CButton>();
  if ( charSel != null )
    charSel.ClickHandler += HandleBtnObClickHandler;
     })); }

  void HandleBtnObClickHandler( GameObject sender )
  {
    PlaySound();
  }

  void OnDestroy() { Scheduler.Call(new Scheduler.SafeCallFunc(() =>
    {
      if ( !string.IsNullOrEmpty( lastSound ) )
  {
    SoundPlay.Stop( lastSound );
  }
    })); }

  void PlaySound()
  {
    // Wraps back to the first name once the list is used up.
    if ( soundId >= soundNames.Count )
      soundId = 0;

    var sound = soundNames[soundId];

    if ( string.IsNullOrEmpty( sound ) )
      return;

    // Plays the name with the prefix ef_role_; an empty entry plays nothing and does not advance
    // soundId.
    sound = "ef_role_" + sound;
    if ( !string.IsNullOrEmpty( lastSound ) )
    {
      SoundPlay.Stop( lastSound );
    }

    lastSound = sound;
    SoundPlay.Play( sound, false, false );

    soundId++;
  }
}
