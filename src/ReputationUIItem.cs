/*
 * Drives one level slot on the reputation screen. SetRepLevel loads the level's icon and greys the
 * slot when its level is above the player's. Clicking or SetSelected keeps one slot highlighted at
 * a time and sends that slot's level info to ReputationUI.singleton.infoPanel.
 */
using UnityEngine;

public class ReputationUIItem : MonoBehaviour
{
    private UILabel levelLabel;
    private UITexture icon;
    private GameObject selectOb;
    private UISprite groundIcon;

    public int level = 0;              //该item对应的信誉等级
    /// <summary>
    /// Shared by all instances, so the last selection persists across pages and screens.
    /// </summary>
    public static ReputationUIItem selectedItem = null;

    private void Awake()
    {
        // The children Level, Icon, Selected and GroundIcon must exist, or Awake throws.
        levelLabel = transform.FindChild("Level").GetComponent<UILabel>();
        icon = transform.FindChild("Icon").GetComponent<UITexture>();
        selectOb = transform.FindChild("Selected").gameObject;
        groundIcon = transform.FindChild("GroundIcon").GetComponent<UISprite>();
    }

    public void SetRepLevel(int lv)
    {
        level = lv;
        int myLevel = Logic.ReputationM.GetReputationLevel();

        //icon
        string iconName = Logic.ReputationM.GetReputationIcon(level);

        icon.gameObject.SetActive(false);
        ResourceCtr.DownLoad(TextureLoader.GetItemIconTexture(iconName), delegate(UnityEngine.Object texture)
        {
            // The lv == level check drops a texture that arrives after a page turn has reassigned
            // the slot to another level.
            if (icon != null && lv == level)
            {
                icon.mainTexture = texture as Texture;
                icon.gameObject.SetActive(true);
                icon.MakePixelPerfect();

                if (level > myLevel)
                {
                    // Locked levels get a fixed 57 by 57 scale after MakePixelPerfect.
                    icon.transform.localScale = new Vector3(57, 57, 1);
                }
            }
        });

        //label
        levelLabel.text = string.Format(L.ReputationUIItem_1, level);

        //gIcon
        groundIcon.alpha = 1;

        //激活状态
        if (level > myLevel)
        {
            levelLabel.color = new Color(0.6f, 0.6f, 0.6f, 1);
            groundIcon.spriteName = "图标底";
            icon.alpha = 0.5f;
        }
        else
        {
            levelLabel.color = new Color(1, 1, 1, 1);
            groundIcon.spriteName = "激活底框";
            icon.alpha = 1f;

            EffectHintTool.Get(gameObject).ShowEffect(null, false);
        }
    }

    //点击事件
    private void OnClick()
    {
        SoundPlay.Play("ef_btn_011", false, false);
        SetSelected(true);
    }

    public void SetSelected(bool selected)
    {
        if (selected)
        {
            if (selectedItem != null)
            {
                selectedItem.SetSelected(false);
            }

            selectedItem = this;
            // Requires ReputationUI.singleton to exist with its infoPanel already created.
            ReputationUI.singleton.infoPanel.UpdateText(
                Logic.ReputationM.GetReputationInfo(level)
            );
        }

        selectOb.SetActive(selected);
    }
}
