/*
 * Shows one talent slot on the talent screen. SetTalentData loads the talent's icon, level and
 * experience from Logic.TalentM. UpdateData later compares fresh values with the stored ones: it
 * switches between the unlocked and locked look and plays a level-up or experience effect. A click
 * sets the shared static selectedIcon and reports the talent id to NewTalentUI.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NewTalentIcon : MonoBehaviour
{
    //技能图标
    public UITexture icon;
    private Texture TexIcon;
    /// <summary>
    /// Taken in Awake from the texture the child UITexture already shows, before any download
    /// replaces it. It is shown again whenever the talent is not active.
    /// </summary>
    private Texture lockIcon;
    //技能等级
    public UILabel levelLabel;

    /// <summary>
    /// Shared by all talent icons, so at most one is selected; NewTalentUI sets it to null when a
    /// skill is selected instead.
    /// </summary>
    public static NewTalentIcon selectedIcon;

    public int id;
    /// <summary>
    /// These hold the values seen last; UpdateData compares them with Logic.TalentM to tell what
    /// changed since its previous call.
    /// </summary>
    private int exp;    //天赋经验
    private int level;  //天赋等级
    private GameObject effect;  //升级效果

    void Awake()
    {
        Scheduler.Call(delegate
        {
            icon = this.gameObject.GetComponentInChildren<UITexture>();
            lockIcon = icon.mainTexture;
            levelLabel = this.gameObject.GetComponentInChildren<UILabel>();
        });
    }

    public void SetTalentData(IRow row)
    {
        id = row.Query<int>("id");
        ResourceCtr.DownLoad("Textures/skillIcon/skillicon_" + row.Query<int>("icon"), delegate(Object ob)
        {
            // The download finishes later, so the texture is stored for UpdateData and only put on
            // screen now if the talent is already active.
            if (icon != null)
            {
                TexIcon = ob as Texture;
                if(Logic.TalentM.IsTalentActivity(id))
                {
                    icon.mainTexture = TexIcon;
                }
            }
        }, ResourceCtr.PRIORITY.NORMAL);
        // Storing level and exp before UpdateData makes its first call see no change, so filling
        // the slot plays no animation.
        level = Logic.TalentM.GetTalentLevel(id);
        exp = Logic.TalentM.GetTalentExp(id);

        UpdateData();
    }
    
    void OnClick()
    {
        SetSelected(true);
    }

    public void SetSelected(bool selected)
    {
        if (selected)
        {
            if (selectedIcon != null)
            {
                selectedIcon.SetSelected(false);
            }
            selectedIcon = this;

            NewTalentUI.singleton.TalentSelected(id);
        }
    }

    public void UpdateData()
    {
        int newLevel = Logic.TalentM.GetTalentLevel(id);
        int newExp = Logic.TalentM.GetTalentExp(id);
        if (Logic.TalentM.IsTalentActivity(id))
        {
            icon.mainTexture = TexIcon;
            levelLabel.text = newLevel.ToString();
            GrayCtr.StopGray(gameObject);           
        }
        else
        {
            icon.mainTexture = lockIcon;
            levelLabel.text = string.Empty;
            GrayCtr.StartGray(gameObject);
        }
        // A level change takes precedence, so when level and experience both change in one update
        // only the level-up effect plays. The experience effect also needs NewTalentUI's
        // downloaded effect prefab, which may still be null.
        if (level != newLevel)
        {
            //播放动画
            ScaleFade.Get(icon.gameObject).StartFade();
            //显示等级提升
            Coroutine.DispatchService(PlayLevelUp(), this.gameObject);
        }
        else if (newExp != exp && NewTalentUI.singleton != null && NewTalentUI.singleton.effect != null)
        {
            // Passes the gain, so a stored 40 and a new 65 give a floating label of "25 EXP".
            Coroutine.DispatchService(PlayerEffect(newExp - exp), this.gameObject);
        }

        level = newLevel;
        exp = newExp;
    }
    private IEnumerator PlayerEffect(int exp)
    {
        // The effect object is created once per icon and reused; each later gain just restarts its
        // animation.
        if (effect == null)
        {
            effect = GameObjectLoader.InstantiateLayer(NewTalentUI.singleton.effect, transform);
        }
        Animation ani = effect.GetComponent<Animation>();
        if (ani == null)
        {
            yield break;
        }
        GameObject expLabel = GameObjectLoader.InstantiateLayer(NewTalentUI.singleton.exp, this.transform);
        expLabel.GetComponent<UILabel>().text = exp.ToString() + " EXP";
        expLabel.SetActive(true);
        HUDHint hud = HUDHint.Get(expLabel);
        hud.distance = 30;
        hud.speed = 1;
        hud.MoveUp();
        // Waits one frame after the label appears, then stops the animation if it is still
        // running, so it plays again from the start.
        yield return null;
        if (ani.isPlaying)
        {
            ani.Stop();
        }
        ani.Play();
    }
    private IEnumerator PlayLevelUp()
    {
        GameObject levelUp = GameObjectLoader.InstantiateLayer(NewTalentUI.singleton.LevelUp, this.transform);
        levelUp.SetActive(true);
        HUDHint hud = HUDHint.Get(levelUp);
        hud.distance = 30;
        hud.speed = 1;
        hud.MoveUpAndScale();
        yield return null;
    }
}
