/*
 * In-game system menu. Start shows the main panel, hides the second panel, grays the clear-cache
 * button and wires four buttons; the other button fields get no handlers here. Each action either
 * closes the menu, opens the resolution window, or shows a yes/no dialog before clearing the cache
 * or logging out. The menu also destroys itself when a scene unloads.
 */
using UnityEngine;

public class SystemMenu : MonoBehaviour {
    public CButton returnGameBtn;
    public CButton DPISettingsBtn;
    public CButton logoutBtn;
    public CButton clearMemBtn;
    public GameObject panel;
    public GameObject NGLPanel;
    public CButton logoffBtn;
    public CButton UnRegisterBtn;
    public CButton uidBtn;
    public CButton CAFEBtn;
    public CButton GMBtn;

    private void Start() {
        Scheduler.Call(delegate(){
	        panel.gameObject.SetActive(true);
	        NGLPanel.SetActive(false);


	        // ClearMem returns early while this button is gray, so clicks do nothing until
	        // something removes the gray.
	        GrayCtr.StartGray(clearMemBtn.gameObject);

	        DPISettingsBtn.ClickHandler += ShowDPISettings;
	        clearMemBtn.ClickHandler += ClearMem;
	        returnGameBtn.ClickHandler += ReturnGame;
	        logoutBtn.ClickHandler += Logout;

          SceneM.eventUnload += delegate(string scene){
          	if (this != null)
              Destroy(this.gameObject);
          };

        });
    }
      void ReturnGame(GameObject sender) {
          Destroy(this.gameObject);
      }
      void ShowShortcut(GameObject sender) {
          ResourceCtr.DownLoad("prefabs/shortcut/Shortcut", delegate(Object prefab) {
              GameObjectLoader.Instantiate(prefab as GameObject, Camera.main.transform);
          }, ResourceCtr.PRIORITY.HIGHT);

          Destroy(this.gameObject);
      }
      void ShowDPISettings(GameObject sender) {
          // Web player builds get no resolution window at all, and phones get a message instead.
          if (Application.isWebPlayer)
              return;

          if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
              App.alart.Show(L.SystemMenu_1);
              return;
          }
          GameObject _DPISettings = new GameObject();

          ResourceCtr.DownLoad("prefabs/SystemMenu/ui_ResolutionSettings", delegate(Object prefab) {
              // The window is parented under the scene object named "Model". ShowCurSetting runs
              // right after creation so the current mode is highlighted.
              GameObject model = GameObject.Find("Model");
              _DPISettings = GameObjectLoader.Instantiate(prefab as GameObject, model.transform);
              ResolutionSettings rs = _DPISettings.GetComponent<ResolutionSettings>();
              if (rs == null) {
                  throw (new System.Exception("missing component"));
              }
              rs.ShowCurSetting();
          }, ResourceCtr.PRIORITY.HIGHT);

          // _DPISettings is already non-null at this point, so the menu closes without waiting for
          // the download callback.
          if (_DPISettings != null) {
              Destroy(this.gameObject);
          }
      }
      void ClearMem(GameObject sender) {
          if (GrayCtr.IsGray(sender)) return;

          // The cache is cleared only after the player confirms the dialog.
          MenuFactory.ShowBoolDialog(L.SystemMenu_4, null, delegate(GameObject dialog) {
              //清理缓存
              ZipBundleCtr.ClearCache();
              App.alart.Show(L.SystemMenu_5);
          });
      }
      void ReturnCharSelect(GameObject sender) {
          MenuFactory.ShowBoolDialog(L.SystemMenu_2, null, delegate(GameObject dialog) {
              Relogin();
          });
      }

      void Relogin() {
          Logic.Operation.CmdRelogin.Go();
      }
      void Logout(GameObject sender) {
          MenuFactory.ShowBoolDialog(L.SystemMenu_3 , null, delegate(GameObject dialog) {
              Logout();
          });
      }

      /// <summary>
      /// Clears the option and UI flags and sets ReconnectCtr.normalDisconnect before sending the
      /// logout command. The third-party SDK logout runs only when an SDK instance exists and
      /// SdkBase.is3rd is set.
      /// </summary>
      void Logout() {
          Logic.OptionM.evocationMode = 0;
          WorldBossUI.isShow = false;
          ReconnectCtr.normalDisconnect = true;
          if(Sdk3rd.instance != null && SdkBase.is3rd)
              Sdk3rd.instance.Logout();
          Logic.Operation.CmdLogout.Go();
          Destroy(this.gameObject);
      }
}
