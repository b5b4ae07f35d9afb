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
    // The template of an operator event's panel (its menuHint the tab's template).
    public OpActivityPanel opActivityPanel;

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
        // Each operator event that msg_op_activity_time gave gets a copy of the template's tab
        // (its title on the tab's label) and panel; the templates go.
        if (opActivityPanel != null)
        {
            GameObject tabTemplate = opActivityPanel.menuHint.gameObject;
            foreach (int id in ActivityM.OpActivitysPanel.AsMapping.Keys)
            {
                GameObject tab = GameObjectLoader.InstantiateLayer(tabTemplate, tabTemplate.transform.parent);
                tab.SetActive(true);
                tab.GetComponent<ActivityMenuIcon>().nameLab.text = ActivityM.OpActivitysPanel.AsMapping[id].AsArray[1].AsString;
                OpActivityPanel panel = GameObjectLoader.InstantiateLayer(opActivityPanel.gameObject, opActivityPanel.transform.parent).GetComponent<OpActivityPanel>();
                panel.SetData(id);
                panel.menuHint = tab.GetComponent<ActivityMenuHint>();
            }
            DestroyImmediate(tabTemplate);
            DestroyImmediate(opActivityPanel.gameObject);
        }
    }

    void Start()
    {
        panels.AddRange(GetComponentsInChildren<ActivityPanel>(true));
        ActivityPanel first = null;
        foreach (ActivityPanel panel in panels)
        {
            panel.Init();
            panel.UpdateHint();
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
        if (first == null)
        {
            // Else the first panel whose tab shows.
            first = panels.Find(delegate(ActivityPanel panel) { return panel.menuHint.gameObject.activeSelf; });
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
