using Logic;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The activities screen (prefabs/Activity/ActivityUI): hosts the ActivityPanel tabs below it and
/// the shared info panel with its return and reward buttons. The reward button calls the shown
/// panel's GetReward through getReward; quickSelectMenu names the tab to open first.
/// </summary>
public class ActivityUI : MonoBehaviour
{
    public delegate void GetReward();

    public static ActivityUI singleton;
    public static string quickSelectMenu = string.Empty;

    public ScrollInfoPanel infoPanel;
    public Texture returnTex;
    public Texture rewardTex;
    public Texture buyBtn;
    public UILabel timeLabel;
    public GameObject rewardBtnOb;
    public GetReward getReward;

    private List<ActivityPanel> panels = new List<ActivityPanel>();
    private ActivityPanel curPanel;
    private int endTime;

    void Awake()
    {
        singleton = this;
        if (infoPanel == null)
        {
            GameObject infoPanelPrefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
            GameObject infoPanelOb = GameObjectLoader.InstantiateLayer(infoPanelPrefab, transform.FindChild("Panel") != null ? transform.FindChild("Panel") : transform);
            infoPanel = infoPanelOb.GetComponent<ScrollInfoPanel>();
        }
        // Button 0 closes the screen, button 1 takes the shown panel's reward; button 2 is left to
        // the panels (InvestGem's buy button).
        infoPanel.AddButton(returnTex, delegate(int index)
        {
            FullScreenUICtr.Close();
        });
        rewardBtnOb = infoPanel.AddButton(rewardTex, delegate(int index)
        {
            if (getReward != null)
            {
                getReward();
            }
        });
    }

    void Start()
    {
        panels.AddRange(GetComponentsInChildren<ActivityPanel>(true));
        ActivityPanel first = null;
        foreach (ActivityPanel panel in panels)
        {
            panel.Init();
            panel.gameObject.SetActive(false);
            ActivityPanel target = panel;
            CButton menuBtn = panel.menuHint == null ? null : panel.menuHint.GetComponent<CButton>();
            if (menuBtn != null)
            {
                menuBtn.ClickHandler += delegate(GameObject sender) { ShowPanel(target); };
            }
            // The quick menu names the tab by its panel's class or object name.
            if (first == null && !string.IsNullOrEmpty(quickSelectMenu) &&
                (panel.GetType().Name == quickSelectMenu || panel.gameObject.name == quickSelectMenu))
            {
                first = panel;
            }
        }
        quickSelectMenu = string.Empty;
        if (first == null && panels.Count > 0)
        {
            first = panels[0];
        }
        if (first != null)
        {
            ShowPanel(first);
        }
        InvokeRepeating("UpdateCountDown", 1f, 1f);
    }

    void OnDestroy()
    {
        if (singleton == this)
        {
            singleton = null;
        }
    }

    void ShowPanel(ActivityPanel panel)
    {
        if (curPanel == panel)
        {
            return;
        }
        if (curPanel != null)
        {
            curPanel.Hide();
        }
        curPanel = panel;
        // A panel that shows no countdown (InvestGem) must not keep the last panel's.
        endTime = 0;
        panel.Show();
    }

    /// <summary>
    /// Shows the time left until endTime (server time); 0 clears the label.
    /// </summary>
    public void ShowCountDown(int endTime)
    {
        this.endTime = endTime;
        UpdateCountDown();
    }

    void UpdateCountDown()
    {
        if (timeLabel == null)
        {
            return;
        }
        int left = endTime - Communicate.ServerTime;
        if (endTime == 0 || left <= 0)
        {
            timeLabel.text = string.Empty;
            return;
        }
        timeLabel.text = string.Format("{0}:{1}:{2}", (left / 3600).ToString("D2"), (left % 3600 / 60).ToString("D2"), (left % 60).ToString("D2"));
    }
}
