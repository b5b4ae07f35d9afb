/*
 * Shows the player's current portrait inside the attribute screen, along with a countdown of the
 * portrait's remaining time. When the player has no portrait (id 0 or below), only the "InitIcon"
 * button is shown. Otherwise the "Frame" button and the time label are shown. Both buttons open
 * the portrait shop. SetIcon caches the portrait id in myId, and UpdateTime uses that cached id
 * each frame to refresh the label.
 */
using UnityEngine;
using Logic;

/// <summary>
/// 属性界面内的头像组件
/// </summary>
public class PortraitInAttrib : MonoBehaviour
{
    public UITexture icon;
    public UILabel TimeLabel;
    private int myId;

    /// <summary>
    /// Button visibility is set before SetIcon, so the layout is right before any icon download
    /// finishes.
    /// </summary>
    void Awake()
    {
        Scheduler.Call(() => {
            ShowPortraitBtn(PortraitM.GetMyId() <= 0);
            SetIcon();
        });
    }

    /// <summary>
    /// The countdown is refreshed only while the object is active in the hierarchy.
    /// </summary>
    void Update()
    {
        Scheduler.Call(() => {

            if (gameObject == null || gameObject.activeInHierarchy == false)
            {
                return;
            }
            UpdateTime();
        });
    }

    /// <summary>
    /// Opens the portrait shop prefab as a layer under the full-screen hard point.
    /// </summary>
    void OnClick()
    {
        FullScreenUICtr.Open("prefabs/PortraitShop/PortraitShop", prefab => {
            GameObject fullScreenLayer = FullScreenHardPoint.instance.gameObject;
            GameObjectLoader.InstantiateLayer(prefab, fullScreenLayer.transform);
        });
    }

    /// <summary>
    /// The row's "icon" value must be numeric for Convert.ToInt32. If it equals the user's "style",
    /// the player's small icon is used; otherwise a monster icon path is built from the id. A
    /// missing config row leaves the icon unchanged.
    /// </summary>
    private void SetIcon()
    {
        myId = PortraitM.GetMyId();
        if (myId > 0)
        {
            IRow data = GameConfig_portrait.instance.FindByKey("id", myId);
            if (data == null)
            {
                return;
            }
            string iconId = data.Query<string>("icon");
            string iconPath = string.Empty;
            if (System.Convert.ToInt32(iconId) == ME.user.QueryAttrib("style"))
            {
                iconPath = TextureLoader.GetPlayerSmallIcon(ME.user.QueryAttrib("style"));
            }
            else
            {
                iconPath = "Textures/monsterIcon/monstericon_" + iconId;
            }

            if (!string.IsNullOrEmpty(iconPath))
            {
                ResourceCtr.DownLoad(iconPath, texture =>
                {
                    if (icon != null && data.Query<string>("icon") == iconId)
                    {
                        icon.mainTexture = texture as Texture;
                    }
                });
            }
        }
        else
        {
            ShowPortraitBtn(true);
        }
    }

    /// <summary>
    /// Each unit is rounded up by one. For example, 2 days 3 hours shows 3 days, and 0 days 5 hours
    /// shows 6 hours. Once fewer than 5 minutes remain, the last branch shows a fixed text and
    /// calls SetIcon again, so the portrait is re-read while the timer runs out.
    /// </summary>
    private void UpdateTime()
    {
        if (myId > 0)
        {
            int myLimitTime = PortraitM.GetMyPorLimitTime();
            System.TimeSpan tSpan = GameUtil.GetTimeSpan(myLimitTime);
            if (TimeLabel != null)
            {
                if (tSpan.Days > 0)
                {
                    TimeLabel.text = "[ffc75a]" + string.Format(L.PortraitInAttrib_1,(tSpan.Days + 1));
                }
                else if (tSpan.Hours > 0)
                {
                    TimeLabel.text = "[ffc75a]" + string.Format(L.PortraitInAttrib_2, (tSpan.Hours + 1));
                }
                else if (tSpan.Minutes > 4)
                {
                    TimeLabel.text = "[ffc75a]" + string.Format(L.PortraitInAttrib_3, (tSpan.Minutes + 1));
                }
                else
                {
                    TimeLabel.text = "[ffc75a]" + L.PortraitInAttrib_4;
                    SetIcon();
                }
            }
        }
    }
    /// <summary>
    /// 头象按钮是否可见
    /// </summary>
    private void ShowPortraitBtn(bool isInit)
    {
        GameObject btn = U3DUtil.FindChild(gameObject, "Frame");
        GameObject initBtn = U3DUtil.FindChild(gameObject, "InitIcon");

        if (btn != null)
        {
            btn.GetComponent<CButton>().ClickHandler += (GameObject sender) =>
            {
                OnClick();
            };
            btn.SetActive(!isInit);
        }

        if (initBtn != null)
        {
            // Removing the handler before adding it keeps only one subscription when this method
            // runs more than once.
            initBtn.GetComponent<CButton>().ClickHandler -= OnInitBtnClick;
            initBtn.GetComponent<CButton>().ClickHandler += OnInitBtnClick;
            initBtn.SetActive(isInit);
        }

        TimeLabel.gameObject.SetActive(!isInit);

    }

    private void OnInitBtnClick(GameObject sender)
    {
        OnClick();
    }
}
