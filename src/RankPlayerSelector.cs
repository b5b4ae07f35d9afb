/*
 * Lets the player choose a character from a formation shown on two switchable rows of icons and
 * reports the choice through playerSelected. InitPlayer fills the icons from a formation array and
 * selects a rid. Clicks and baggage carry changes go through SelectRid, which updates selectedRid
 * and refreshes every icon's highlight.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;
using Logic.LPC;
using static Logic.Operation;

public class RankPlayerSelector : MonoBehaviour
{
    public UISprite switchBtn;

    public List<PlayerSelectorIcon> playerIcons;
    public string selectedRid;


    public GameObject firstLine;
    public GameObject secondLine;

    public Texture emptyIcon;
    public Texture lockIcon;

    /// <summary>
    /// Callback type for a selection change; it receives the newly selected rid.
    /// </summary>
    public delegate void PlayerSelected(string rid);
    public PlayerSelected playerSelected = null;

    bool showFirstLine = true;

    void Awake()
    {
        Scheduler.Call(delegate
        {
            // A change in carried items reapplies the current selection so that highlights match
            // the refreshed icons.
            Logic.ME.user.baggage.eventCarryChange += new Logic.BaggageContainer.CarryChangeHook(CarryChanged);
            for (int i = 0; i < playerIcons.Count; i++)
            {
                PlayerSelectorIcon icon = playerIcons[i];

                icon.GetComponent<CButton>().PressHandler += CharClicked;
                // Icon indexes are 1-based, while the list is 0-based.
                icon.index = i + 1;

                // Each icon gets a drag component that starts disabled.
                icon.dragItem = icon.gameObject.AddComponent<UIDragItem>();
                icon.dragItem.canDrag = false;
            }

            switchBtn.GetComponent<CButton>().ClickHandler += SwitchBtnClicked;
            return;
        });
    }

    void OnDestroy()
    {
        Scheduler.Call(delegate
        {
            if (ME.isInGame == false) return;

            Logic.ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
            Logic.ME.user.baggage.eventCarryChange -= new Logic.BaggageContainer.CarryChangeHook(CarryChanged);

            return;
        });
    }

    void SwitchBtnClicked(GameObject sender)
    {
        SwitchPage();
    }

    void SwitchPage()
    {
        // Toggles relative to the current state, so each call flips the visible row.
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
    /// Uses the same row layout as ShowSecondLine and differs only in the switch button's sprite.
    /// </summary>
    public void ShowAllPet()
    {
        firstLine.SetActive(false);
        secondLine.SetActive(true);

        switchBtn.spriteName = "AllPet";
    }
    
    void UpdateData(object para, object[] list)
    {
        if (PetStore.singleton != null)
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
        if (ME.isInGame == false) return;

        SelectRid(selectedRid);
    }
    
    void CharClicked(GameObject sender, bool pressed)
    {
        // Only the press-down edge selects; the release is ignored, and icons with an empty rid
        // cannot be chosen.
        if (pressed == false) return;

        PlayerSelectorIcon info = sender.GetComponent<PlayerSelectorIcon>();

        if (info != null && info.rid != string.Empty)
        {
            SelectRid(info.rid);
        }
    }

    public void SelectRid(string rid)
    {
        // An empty rid is ignored and keeps the previous selection.
        if (rid == string.Empty) return;

        if (selectedRid != rid)
        {
            selectedRid = rid;

            // The callback fires only when the rid actually changes, but the highlight is
            // refreshed on every call.
            if (playerSelected != null)
            {
                playerSelected(selectedRid);
            }
        }

        SetClickStatus(selectedRid);
    }

    void SetClickStatus(string rid)
    {
        foreach (PlayerSelectorIcon icon in playerIcons)
        {
            // Exactly the icons whose rid equals the selection are highlighted, and all others are
            // cleared.
            if (icon.rid != rid)
            {
                icon.SetSelected(false);
                continue;
            }

            icon.SetSelected(true);
        }
    }

    public void InitPlayer(string selectRid, LPCValue formation)
    {
        int index = 0;
        if (formation != null && formation.IsArray)
        {
            for (int i = 0; i < formation.AsArray.Count; i++)
            {
                LPCValue icon = formation.AsArray[i];
                string rid = string.Empty;
                bool isStyled = false;
                int classId = 0;
                if (icon.IsMapping && icon.AsMapping["rid"] != null)
                {
                    // A style entry wins over class_id and marks the icon as styled. An entry
                    // without a rid still reaches SetRid below with an empty rid.
                    if (icon.AsMapping["style"] != null)
                    {
                        isStyled = true;
                        classId = icon.AsMapping["style"].AsInt;
                    }
                    else if (icon.AsMapping["class_id"] != null)
                    {
                        classId = icon.AsMapping["class_id"].AsInt;
                    }
                    
                    rid = icon.AsMapping["rid"].AsString;
                    if (rid == selectRid)
                    {
                        index = i;
                    }
                }
                // Formation entries beyond the number of icons are dropped.
                if (i >= playerIcons.Count)
                {
                    break;
                }
                var item = playerIcons[i];
                // Icons with logicIndex above 8 get the lock texture instead of a character.
                if (item.logicIndex <= 8)
                {
                    item.SetRid(rid, isStyled, classId);
                    item.dragItem.canDrag = false;
                }
                else
                {
                    playerIcons[i].icon.mainTexture = lockIcon;
                }
            }
        }
        if (!string.IsNullOrEmpty(selectRid))
        {
            // A selected entry at an index above 3 flips the page once; for example, index 5 in a
            // six-entry formation shows the second row when the first was showing.
            if (index > 3)
            {
                SwitchPage();
            }
            SelectRid(selectRid);
        }
    }
}
