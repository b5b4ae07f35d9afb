/*
 * Lets the player pick one of three display modes and applies the pick on confirm. Start wires the
 * five buttons through Scheduler.Call and destroys the window when a scene unloads. Whoever
 * creates the window calls ShowCurSetting to highlight the mode that matches the live screen. The
 * mode buttons only record a choice and move the highlight through setSelected. confirmEvent
 * compares that choice with the live screen, calls Screen.SetResolution only when they differ,
 * then closes the window.
 */
using UnityEngine;
using System;

public class ResolutionSettings : MonoBehaviour {
    public CButton fullScreen;
    public CButton DPI_1440;
    public CButton DPI_960;
    public CButton confirmBtn;
    public CButton closeBtn;
   
    /// <summary>
    /// Being static, the last pick outlives this window, so a later window still holds it until
    /// ShowCurSetting or a button overwrites it.
    /// </summary>
    private static string selectedType = null;
    private string curType = null;

    private GameObject selectPoint = null;
    private GameObject selectGround = null;

    private void Start() {
        Scheduler.Call(delegate(){
	        fullScreen.ClickHandler += ShowFullScreen;
	        DPI_1440.ClickHandler += ShowDPI1440;
	        DPI_960.ClickHandler += ShowDPI960;
	        confirmBtn.ClickHandler += confirmEvent;
	        closeBtn.ClickHandler += CloseEvent;

          SceneM.eventUnload += delegate(string scene){
          	if (this != null)
              Destroy(this.gameObject);
          };

        });
    }

    //显示当前设置
    public void ShowCurSetting() {
        // Exact sizes are tested before fullScreen, so a full-screen 1440x960 screen counts as
        // "1440". When nothing matches, curType keeps its previous value.
        if (Screen.width == 1440 && Screen.height == 960)
            curType = "1440";
        else if (Screen.width == 960 && Screen.height == 640)
            curType = "960";
        else if (Screen.fullScreen)
            curType = "full";

        if (!String.IsNullOrEmpty(curType)) {
            setSelected(curType);
        }

    }

    //关闭按钮
    void CloseEvent(GameObject sender){
         Destroy(this.gameObject);
    }
    //确认按钮
    void confirmEvent(GameObject sender) {

        string curModel = string.Empty;
        // The screen is read again here because it may have changed since ShowCurSetting ran.
        if (Screen.width == 1440 && Screen.height == 960)
            curModel = "1440";
        else if (Screen.width == 960 && Screen.height == 640)
            curModel = "960";
        else if (Screen.fullScreen)
            curModel = "full";

        if (curType != curModel) {
            curType = curModel;
        }

        // Example: the pick is "1440" and the screen is 960x640 windowed, so curModel is "960",
        // the two differ, and the window switches to 1440x960 windowed.
        if (!string.IsNullOrEmpty(selectedType) && !selectedType.Equals(curType)) {
            switch (selectedType) {
                case "full":
                    // Full screen is entered only when not already active, and it uses 960x640 as
                    // its size.
                    if (!Screen.fullScreen)
                        Screen.SetResolution(960, 640, true);
                    break;
                case "1440":
                    Screen.SetResolution(1440, 960, false);
                    break;
                case "960":
                    Screen.SetResolution(960, 640, false);
                    break;
            }
        }

        Destroy(this.gameObject);
    }


    //以下三个函数设置选择状态
    void ShowFullScreen(GameObject sender) {
        setSelected("full");
    }

    void ShowDPI1440(GameObject sender) {
        setSelected("1440");
    }

    void ShowDPI960(GameObject sender) {
        setSelected("960");
    }

    //设置选中状态
    void setSelected(string type) {
        if (!type.Equals(selectedType)) {
            selectedType = type;
        }

        // Maps the mode string to its button. Any other string gives null, which leaves the
        // highlight unchanged even though selectedType was already updated.
        CButton selectedBtn = type.Equals("full") ? fullScreen : (type.Equals("1440") ? DPI_1440 : (type.Equals("960")  ? DPI_960 : null));

        if (selectedBtn != null) {
            // The previous button's markers are hidden first, so only one button looks selected.
            if (selectPoint != null)
                selectPoint.gameObject.SetActive(false);
            if (selectGround != null)
                selectGround.gameObject.SetActive(false);

            selectPoint = U3DUtil.FindChild(selectedBtn.gameObject, "SelectPoint");
            selectGround = U3DUtil.FindChild(selectedBtn.gameObject, "SelectGround");

            if (selectPoint != null)
                selectPoint.gameObject.SetActive(true);
            if (selectGround != null)
                selectGround.gameObject.SetActive(true);
        }
    }
}
