/*
 * One slot in the fighter selector: it shows a portrait for its rid, can be dragged, and turns
 * drops into formation commands. A drop onto an empty slot asks the server to place the dropped
 * rid at this slot's index, and a drop onto a filled slot asks it to exchange the two rids.
 * Pressing and highlighting are handled by PlayerSelector, which calls SetSelected and SetRid; a
 * static field remembers the most recently selected icon across all slots. A trigger on
 * "user_portrait_info" refreshes that icon when it holds the player's own portrait.
 */
using UnityEngine;
using Logic;
using static Logic.Operation;

public class PlayerSelectorIcon : MonoBehaviour
{
    public UITexture icon;
    public GameObject selectedOb;
    /// <summary>
    /// Compared against the user's "embattle_num" by PlayerSelector to decide whether this slot is
    /// locked.
    /// </summary>
    public int logicIndex;
    public Texture emptyIcon;
    public UIDragItem dragItem;    

    /// <summary>
    /// Shared by all icons; set by SetSelected(true) and never cleared by SetSelected(false).
    /// </summary>
    private static PlayerSelectorIcon selectedItem;

    public string rid = string.Empty;

    /// <summary>
    /// Stays -1 until PlayerSelector assigns a 1-based slot index.
    /// </summary>
    public int index = -1;

    void Awake()
    {
        Scheduler.Call(delegate()
        {
            if (dragItem != null)
            {
                dragItem.icon = icon;
                dragItem.dropItemEvent += DropItem;
            }
            // Every icon registers its own trigger, so one portrait change runs this once per live
            // icon, each refreshing the same selectedItem.
            Logic.ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[] { "user_portrait_info" }, new Task(delegate(object para, object[] list)
            {
                if (selectedItem != null && selectedItem.rid == Logic.ME.GetRid())
                {
                    selectedItem.SetRid(Logic.ME.GetRid());
                }
            }));
        });
    }

    void OnDestroy()
    {
        Scheduler.Call(delegate()
        {
            Logic.ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
        });
    }

    public void DropItem(GameObject go,GameObject sender)
    { 
        // The dropped source is checked as a selector icon first, then as a pet-store fighter
        // item, then as a pet-store item; the first with a non-empty rid wins.
        PlayerSelectorIcon otherIcon = go.GetComponent<PlayerSelectorIcon>();
        if (otherIcon != null && otherIcon.rid != string.Empty)
        {
            SendCmd(otherIcon.rid);
            SoundPlay.Play("ef_btn_015",false,false);
            // When the skill panel is open, the hint effects are recomputed: sender's effect
            // follows go's rid and go's effect follows sender's, so each mark matches the pet that
            // side holds after the exchange.
            if (SkillPanelController.singleton != null)
            {
                EffectHintTool.Get(sender).DetachEffect();
                if (go.GetComponent<PlayerSelectorIcon>().rid != ME.GetRid() &&
                    PetM.Evaluateable(go.GetComponent<PlayerSelectorIcon>().rid))
                {
                    EffectHintTool.Get(sender).AttachEffect("EffectPrefabs/ef_ui_008_1", sender.transform);
                }

                EffectHintTool.Get(go).DetachEffect();
                if (sender.GetComponent<PlayerSelectorIcon>().rid != ME.GetRid() &&
                    PetM.Evaluateable(sender.GetComponent<PlayerSelectorIcon>().rid))
                {
                    EffectHintTool.Get(go).AttachEffect("EffectPrefabs/ef_ui_008_1", go.transform);
                }
            }
            return;
        }

        PetStoreFighterItem petStoreFighterItemOb = go.GetComponent<PetStoreFighterItem>();
        if(petStoreFighterItemOb != null && petStoreFighterItemOb.rid != string.Empty)
        {
            SendCmd(petStoreFighterItemOb.rid);
            SoundPlay.Play("ef_btn_015", false, false);
            return;
        }

        PetStoreItem petStoreItemOb = go.GetComponent<PetStoreItem>();
        if(petStoreItemOb != null && petStoreItemOb.rid != string.Empty)
        {
            SendCmd(petStoreItemOb.rid);
            SoundPlay.Play("ef_btn_015", false, false);
            return;
        }
    }

    public void SetSelected(bool selected)
    {
        if(selectedOb != null)
        {
           selectedOb.SetActive(selected);
        }
        if (selected)
        {
            selectedItem = this;
        }
    }

    void SendCmd(string srcRid)
    {
        // An empty slot asks the server to place srcRid at this slot's index; a filled slot asks
        // it to swap srcRid with the current rid. Each case is also recorded as a tutorial step.
        if (rid == string.Empty)
        {
            CmdEmbattle.Go(srcRid, index);
            NewBie.RecordNewbieOp("PetStore", "Embattle");
        }
        else
        {            
            CmdFormationExchange.Go(srcRid, rid);
            NewBie.RecordNewbieOp("PetStore", "FormationExchange");
        }
    }

    public void SetRid(string rid)
    {
        // The rid is stored before the lookup below, so a rid with no matching Char keeps the old
        // texture and drag state.
        this.rid = rid;
        if (rid == string.Empty)
        {
            icon.mainTexture = emptyIcon;
            dragItem.canDrag = false;
            return;
        }
        else if (rid == ME.GetRid())
        {
            ResourceCtr.DownLoad(TextureLoader.GetMyPortraitIcon(),
                delegate(UnityEngine.Object texture)
                {
                    if (icon != null)
                    {
                        icon.mainTexture = texture as Texture;
                    }
                }
            );
            dragItem.canDrag = true;
        }
        else
        {
            // Other fighters are found by rid and shown with the icon for their class id.
            Char enemy = Rid.FindObjectByRid(rid) as Char;
            if (enemy == null)
            {
                return;
            }
            ResourceCtr.DownLoad(TextureLoader.GetMonsterIconbyClassId(enemy.GetClassID()),
                delegate(UnityEngine.Object texture)
                {
                    if (icon != null)
                    {
                        icon.mainTexture = texture as Texture;
                    }
                }
            );
            dragItem.canDrag = true;
        }
    }

    /// <summary>
    /// Takes the class id directly instead of looking the rid up, and uses isUser to choose between
    /// player and monster icons.
    /// </summary>
    public void SetRid(string rid,bool isUser,int classID)
    {
        this.rid = rid;
        if (rid == string.Empty)
        {
            icon.mainTexture = emptyIcon;
            dragItem.canDrag = false;
            return;
        }
        else if (isUser)
        {
            string path = string.Empty;
            // The player's own rid gets the personal portrait; any other user gets the small icon
            // for classID.
            if (rid == ME.GetRid())
            {
                path = TextureLoader.GetMyPortraitIcon();
            }
            else
            {
                path = TextureLoader.GetPlayerSmallIcon(classID);                
            }

            ResourceCtr.DownLoad(path,
                          delegate(UnityEngine.Object texture)
                          {
                              if (icon != null)
                              {
                                  icon.mainTexture = texture as Texture;
                              }
                          }
                      );
            dragItem.canDrag = true;
        }
        else
        {
            ResourceCtr.DownLoad(TextureLoader.GetMonsterIconbyClassId(classID),
                delegate(UnityEngine.Object texture)
                {
                    if (icon != null)
                    {
                        icon.mainTexture = texture as Texture;
                    }
                }
            );
            dragItem.canDrag = true;
        }
    }
}
