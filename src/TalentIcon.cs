/*
 * One talent slot. It shows the talent's icon and level, looks locked at level 0, and plays
 * feedback when the level or exp changes. SetData binds a row and takes a snapshot of level and
 * exp. UpdateData compares fresh values against that snapshot, plays a level-up hint or an exp
 * effect, and updates the snapshot. The static selectedIcon holds the selected slot across every
 * instance, and that slot keeps the info panel's description current.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class TalentIcon : MonoBehaviour {

    public UILabel levelLabel;
    public UITexture icon;

    public GameObject selectedOb;

    public int id;

    /// <summary>
    /// At most one slot is selected, because OnClick deselects the previous one before taking over.
    /// </summary>
    public static TalentIcon selectedIcon;

    private int exp;
    private int level;

    private GameObject effect = null;
    public void SetData(IRow row) {
        // A null row hides the slot and zeroes the snapshot.
        if (row == null) {
            gameObject.SetActive(false);
            exp = 0;
            level = 0;
            return;
        }
        int talentId = row.Query<int>("id");
        // Slots are reused, so talentId lets a late icon download skip a slot that now shows another
        // talent.
        this.id = talentId;
        ResourceCtr.DownLoad("Textures/skillIcon/skillicon_" + row.Query<int>("icon").ToString(),
            delegate(UnityEngine.Object ob) {
                if (icon != null && id == talentId) {
                    icon.mainTexture = ob as Texture;
                }
            }, ResourceCtr.PRIORITY.NORMAL);

        // The snapshot is taken before UpdateData, so binding a slot plays no effect.
        level = Logic.TalentM.GetTalentLevel(id);
        exp = Logic.TalentM.GetTalentExp(id);
        UpdateData();
    }

    //更新等级刷新
    public void UpdateData() {
        int curlevel = Logic.TalentM.GetTalentLevel(id);
        int curexp = Logic.TalentM.GetTalentExp(id);
        // Level 0 means not learned: the label is empty and the icon is gray and transparent.
        if (curlevel == 0) {
            levelLabel.text = string.Empty;
            GrayCtr.StartGray(gameObject);
            TransparentCtr.StartTransparent(gameObject);
            selectedOb.GetComponent<UISprite>().color = new Color(255f/255, 255f/255, 255f/ 255, 1f);
        }
        else {
            levelLabel.text = Logic.TalentM.GetTalentLevel(id).ToString();
            TransparentCtr.StopTransparent(gameObject);
            GrayCtr.StopGray(gameObject);
        }
        
        // A level change wins over an exp change in the same update, and only the level is stored
        // then.
        if (this.level != curlevel) {
            this.level = curlevel;
            ScaleFade.Get(icon.gameObject).StartFade();

            //显示炼金特效
            Coroutine.DispatchService(PlayLevelUp(),this.gameObject);
        }
        else if (this.exp != curexp) {
            this.exp = curexp;
            //显示经验动画
            if (TalentUI.singleton != null && TalentUI.singleton.effect != null) {
                Coroutine.DispatchService(PlayerEffect(),this.gameObject);
                
            }
        }
        //更新显示数据
        if (selectedIcon == this) {
            TalentUI.singleton.infoPanel.UpdateText(Logic.TalentM.GetTalentDesc(id));
        }
    }


    //显示经验动画
    IEnumerator PlayerEffect() {
        // The effect object is created once per slot and reused. A new floating text is created on
        // every call.
        if (effect == null) {
            effect = GameObjectLoader.InstantiateLayer(TalentUI.singleton.effect, transform);
        }
        Animation eea = effect.GetComponent<Animation>();
        if (eea == null)
            yield break;

        GameObject text = GameObjectLoader.InstantiateLayer(TalentUI.singleton.exp, transform);
        text.SetActive(true);
        HUDHint ht = HUDHint.Get(text);
        ht.distance = 30;
        ht.speed = 1;
        ht.MoveUp();

        // Stopping first makes a still-running effect restart from the beginning.
        if (eea.isPlaying)
            eea.Stop();

        eea.Play();
    }

    //显示炼金动画
    IEnumerator PlayLevelUp() {
        GameObject levelUpObj = GameObjectLoader.InstantiateLayer(TalentUI.singleton.LevelUp, transform);
        levelUpObj.SetActive(true);
        HUDHint ht = HUDHint.Get(levelUpObj);
        ht.distance = 30;
        ht.speed = 1;
        ht.MoveUpAndScale();
        yield return null;
    }

    void OnClick() {
        if (selectedIcon != null) {
            selectedIcon.SetSelected(false);
        }

        selectedIcon = this;
        SetSelected(true);
        TalentUI.singleton.infoPanel.UpdateText(Logic.TalentM.GetTalentDesc(id));
    }

    public void SetSelected(bool selected) {
        selectedOb.SetActive(selected);
    }

}
