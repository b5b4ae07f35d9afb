/*
 * Shows the formation's fighters as a row of selectable icons and tracks which one is selected by
 * rid. Awake wires each icon's press handler, gives it a 1-based slot index and a drag component,
 * then fills the icons and selects the player's own rid before hiding the panel. Changes to
 * "formation", "embattle_num" or to what the baggage carries rebuild the icons and reapply the
 * selection. A selection change is reported through the playerSelected delegate, and two lines of
 * content can be switched between.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Logic;
using static Logic.Operation;

public class PlayerSelector : MonoBehaviour
{
    public delegate void PlayerSelected(string rid);
    
    public UISprite switchBtn;
    public List<PlayerSelectorIcon> playerIcons;
    /// <summary>
    /// Rid of the highlighted icon; SelectRid keeps it on a fighter or on the player's own rid.
    /// </summary>
    public string selectedRid;
    public GameObject firstLine;
    public GameObject secondLine;
    public Texture emptyIcon;
    public Texture lockIcon;

    public static PlayerSelector singleton;


    /// <summary>
    /// Toggle state read only by SwitchBtnClicked; the public Show methods do not update it.
    /// </summary>
    private bool showFirstLine = true;
    

    public PlayerSelected playerSelected;
    // Use this for initialization
    void Awake()
    {
        Scheduler.Call(delegate()
        {
            singleton = this;
            Logic.ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[] { "formation", "embattle_num"}, new Task(UpdateData));
            Logic.ME.user.baggage.eventCarryChange += CarryChanged;
            for (int i = 0; i < playerIcons.Count; i++)
            {
                PlayerSelectorIcon icon = playerIcons[i];
                icon.GetComponent<CButton>().PressHandler += CharClicked;
                // The 1-based index is the slot number PlayerSelectorIcon sends with the embattle
                // command.
                icon.index = i + 1;
                icon.dragItem = icon.gameObject.AddComponent<UIDragItem>();
            }
            switchBtn.GetComponent<CButton>().ClickHandler += SwitchBtnClicked;
            InitPlayer();
            SelectRid(Logic.ME.GetRid());
            // Starts hidden; callers show it with Show or ShowWithEffect.
            Hide();
        });
    }

    void OnDestroy()
    {
        Scheduler.Call(delegate() { 
            // Skipped when out of game, since the user and baggage are used only then.
            if (!ME.isInGame)
                return;
            Logic.ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
            Logic.ME.user.baggage.eventCarryChange -= CarryChanged;
        });
    }


    void SwitchBtnClicked(GameObject sender)
    {
        showFirstLine = !showFirstLine;        
        if (showFirstLine)
        {
            ShowFirstLine();
        }
        else
        {
            ShowSecondLine();
        }
    }
    
    public void ShowFirstLine()
    {
        firstLine.SetActive(true);
        secondLine.SetActive(false);
        switchBtn.spriteName = "FirstLine";
    }

    public void ShowSecondLine()
    {
        firstLine.SetActive(false);
        secondLine.SetActive(true);
        switchBtn.spriteName = "SecondLine";
    }

    /// <summary>
    /// Shows the second line under a third sprite name while leaving showFirstLine unchanged.
    /// </summary>
    public void ShowAllPet()
    {
        firstLine.SetActive(false);
        secondLine.SetActive(true);
        switchBtn.spriteName = "AllPet";
    }

    void UpdateData(object para, object[] list)
    {        
        InitPlayer();
        // When the pet store is open, its selection wins over this panel's own.
        if(PetStore.singleton != null)
        {
            SelectRid(PetStore.singleton.selectedRid);
        }
        else
        {
            SelectRid(selectedRid);
        }        
    }

    void CarryChanged(string[] pos)
    {
        if (!ME.isInGame)
            return;
        InitPlayer();
        SelectRid(selectedRid);
    }

    void CharClicked(GameObject sender,bool pressed)
    {
        // Only the press-down edge selects; the release is ignored.
        if(!pressed)
        {
            return;
        }
        PlayerSelectorIcon icon = sender.GetComponent<PlayerSelectorIcon>();
        if(icon != null && icon.rid != string.Empty)
        {
            SelectRid(icon.rid);
        }
    }

    public void SelectRid(string rid)
    {
        if (rid == string.Empty)
            return;
        // A rid that is not a fighter falls back to the player's own rid without raising
        // playerSelected; picking the current rid again also raises nothing.
        if (!Logic.PetM.IsFighter(rid))
        {
            selectedRid = Logic.ME.GetRid();
        }
        else if (selectedRid != rid)
        {
            selectedRid = rid;
            if (playerSelected != null)
            {
                playerSelected(selectedRid);
            }
        }
        // The highlight is refreshed in every case, so fallbacks and repeated clicks still show
        // correctly.
        SetClickStatus(selectedRid);
    }

    void SetClickStatus(string rid)
    {
        foreach (PlayerSelectorIcon child in playerIcons)
        {
            if (child.rid != rid)
            {
                child.SetSelected(false);
            }
            else
            {
                child.SetSelected(true);
            }
        }
    }

    void InitPlayer()
    {
        int totalNum = Logic.ME.user.Query<int>("embattle_num");
        List<string> pets = Logic.PetM.GetFightPets();
        // Pets fill icons in order up to the icon count; a slot whose logicIndex exceeds
        // embattle_num gets the lock texture instead of a pet.
        for (int i = 0; i < pets.Count; i++)
        {
            if (i >= playerIcons.Count)
                break;
            PlayerSelectorIcon icon = playerIcons[i];
            if (icon.logicIndex <= totalNum)
            {
                string rid = pets[i];
                icon.SetRid(rid);
            }
            else 
            { 
                playerIcons[i].icon.mainTexture = lockIcon;
            }
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void Show()
    {
        gameObject.SetActive(true);
        foreach (PlayerSelectorIcon child in playerIcons)
        {
            // Plain Show clears any effect that ShowWithEffect attached.
            EffectHintTool.Get(child.gameObject).DetachEffect();
        }
    }

    public void ShowWithEffect()
    {
        gameObject.SetActive(true);
        if (playerIcons != null && playerIcons.Count > 0)
        {
            foreach(PlayerSelectorIcon child in playerIcons)
            {
                // The effect marks icons holding a pet other than the player that PetM reports as
                // evaluable.
                if(!string.IsNullOrEmpty(child.rid)  && child.rid != ME.GetRid() && PetM.Evaluateable(child.rid))
                {
                    EffectHintTool.Get(child.gameObject).AttachEffect("EffectPrefabs/ef_ui_008_1", child.transform);
                }
                else
                {
                    EffectHintTool.Get(child.gameObject).DetachEffect();
                }
            }
        }
    }
}
