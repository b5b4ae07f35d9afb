/*
 * Each frame an Escape press destroys target or only deactivates it, as type says; without a
 * target nothing happens.
 */
using UnityEngine;

public class EscHandle : MonoBehaviour {
  public enum CloseType
  {
    析构,
    隐藏,
  }
  public CloseType type = CloseType.隐藏;
  public GameObject target;

  // Update is called once per frame
  void Update() { Scheduler.Call(new Scheduler.SafeCallFunc(() =>
    {
      if ( target == null )
      {
        return;
      }

      if ( Input.GetKeyDown( KeyCode.Escape ) )
      {
        if ( type == CloseType.析构 )
        {
          Destroy( target );
        }
        else
        {
          target.SetActive( false );
        }
      }
    })); }
}
