/*
 * A static handle to the most recent instance lets Show and Hide toggle the button from anywhere,
 * and it starts hidden. Pressing Escape or clicking sets FighterController.currState to 3, but
 * only from states 1, 5 or 6.
 */
using UnityEngine;
using Logic;

public class CombatBackButton : MonoBehaviour {

  static CombatBackButton instance;

  void Awake() {
    instance = this;
    Hide();
  }

  void Update() {
    Scheduler.Call(new Scheduler.SafeCallFunc(delegate () {
      if (Input.GetKeyDown(KeyCode.Escape)) {
        OnClick();
      }
    }));
  }

  void OnClick() {
    if (FighterController.currState == 1
      || FighterController.currState == 5
      || FighterController.currState == 6) {
      FighterController.currState = 3;
    }
  }

  public static void Show() {
    if (instance != null) {
      instance.gameObject.SetActive(true);
    }
  }

  public static void Hide() {
    if (instance != null) {
      instance.gameObject.SetActive(false);
    }
  }
}
