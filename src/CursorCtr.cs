using UnityEngine;

public class CursorCtr : MonoBehaviour {
  public Texture2D texture;
  
  // Use this for initialization
  void Start () {
    // Hides the system cursor; texture is not used here.
    Screen.showCursor = false;
  }
}
