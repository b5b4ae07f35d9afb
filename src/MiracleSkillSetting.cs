/*
 * Shows the miracle skill arrangement as numbered slots "1" to "5", plus slot "6" for the player's
 * own god skill. Each slot reads a god index from MiracleHelp.SkillArrange, and 0 or a missing
 * entry means an empty, locked slot. Awake draws the slots, then wires clicks that show a
 * description and drags between frames that swap two slots. InitIcon fills one slot, and its
 * texture callback uses Rank to drop results that no longer match the slot's current entry.
 */
using UnityEngine;
using System;
using Logic;
using LPC = Logic.LPC;

public class MiracleSkillSetting : MonoBehaviour
{
    /// <summary>
    /// The selection marker this panel shows; MiracleSkillFrame clears it when one of its own icons
    /// is clicked, and this panel clears that one's.
    /// </summary>
    public static GameObject lastSelected;
    // Use this for initialization
    private void Awake()
    {
        Scheduler.Call(delegate
        {
            Redraw();

            // init button
            foreach (CButton b in U3DUtil.GetComponentsInChildren<CButton>(gameObject))
            {
                b.ClickHandler += delegate(GameObject sender)
                {
                    // A slot whose lock overlay is active is empty and ignores clicks.
                    if (!U3DUtil.FindChild(sender.transform.parent.gameObject, "lock").activeInHierarchy)
                    {
                        // 最后选择
                        if (MiracleSkillFrame.lastSelected != null)
                        {
                            MiracleSkillFrame.lastSelected.SetActive(false);
                        }
                        if (lastSelected != null)
                        {
                            lastSelected.SetActive(false);
                        }

                        MiracleSkillSetting.lastSelected = U3DUtil.FindChild(sender.transform.parent.gameObject, "selected");
                        MiracleSkillSetting.lastSelected.SetActive(true);

                        LPC.LPCArray arrange = MiracleHelp.SkillArrange;
                        int idx = Convert.ToInt32(sender.transform.parent.name) - 1;
                        // Slot "6" takes its skill from the player's god rather than from the
                        // arrangement, so arrange is not indexed for it.
                        int skillID = sender.transform.parent.name == "6" ? MiracleM.GetUserGodSkiilID()
                            : MiracleM.GetSkillIdFromGodIndex(arrange[idx].AsInt);
                        MiracleUI2.instance.info.UpdateText(MiracleHelp.GetSkillDesc(skillID));
                    }
                }; 
            }

            foreach (UIDragItem drag in U3DUtil.GetComponentsInChildren<UIDragItem>(gameObject))
            {
                drag.dragEnd += delegate(GameObject item)
                {
                    GameObject parent = UICamera.currentTouch.current;

                    if (!(parent.name == "frame" && NGUITools.FindInParents<MiracleSkillSetting>(parent) != null)) return;
                    
                    // The drop is ignored if the item lands on itself or on a frame that cannot be
                    // dragged; InitIcon turns dragging off for the frames of empty slots.
                    if (item == parent
                        || parent.GetComponent<UIDragItem>() == null || !parent.GetComponent<UIDragItem>().canDrag)
                    {
                        return;
                    }

                    // Both ranks come from the slot object names, so dragging slot "2" onto slot
                    // "4" asks to switch ranks 1 and 3.
                    int rank = Convert.ToInt32(item.transform.parent.name) - 1;
                    int toRank = Convert.ToInt32(parent.transform.parent.name) - 1;
                    if (MiracleHelp.CheckSwitchSkill(rank, toRank))
                    {
                        MiracleHelp.SkillSwitch(rank, toRank);

                        MiracleUI2.instance.Redraw();
                    }
                };
            }
        });
    }

    public int Rank(string pos)
    {
        // Slot name "3" reads arrangement index 2; an index past the end returns 0, the same value
        // that marks an empty slot.
        int rank = Convert.ToInt32(pos) - 1;
        if (rank >= MiracleHelp.SkillArrange.Count)
        {
            return 0;
        }
        return MiracleHelp.SkillArrange[rank].AsInt;
    }

    /// <summary>
    /// Fills slots one to five from the arrangement, treating missing entries as empty. When the
    /// player is level 50 or higher and owns a god skill, it also makes sure value 19 is present
    /// and draws slot "6".
    /// </summary>
    public void Redraw()
    {
        LPC.LPCArray arrange = MiracleHelp.SkillArrange;
        for (int i = 0; i < 5; ++i)
        {
            int j = i;
            if (j < arrange.Count)
            {
                InitIcon(U3DUtil.FindChild(gameObject, (j + 1).ToString()), arrange[j].AsInt);
            }
            else
            {
                InitIcon(U3DUtil.FindChild(gameObject, (j + 1).ToString()), 0);
            }
        }

        // 天启技能
        if (ME.user.QueryAttrib("level") >= 50 && MiracleM.GetUserGodSkiilID() > 0)
        {
            if (MiracleHelp.SkillArrange.IndexOf(LPC.LPCValueFactory.Create(19)) < 0) // 19: 天启 Sort Index
            {
                // This pads the arrangement so that value 19 lands at index 5. For example, 3
                // entries gain 0, 0 and then 19. If 6 or more entries are already there without
                // 19, nothing is added.
                for (int j = MiracleHelp.SkillArrange.Count; j < 6; ++j)
                {
                    if (j == 5)
                    {
                        MiracleHelp.SkillArrange.Add(LPC.LPCValueFactory.Create(19));
                    }
                    else
                    {
                        MiracleHelp.SkillArrange.Add(LPC.LPCValueFactory.Create(0));
                    }
                }
            }

            InitIcon(U3DUtil.FindChild(gameObject, "6"), 19);
        }
    }

    /// <summary>
    /// The rank parameter is the god index stored in the slot, not a position; 0 draws the slot as
    /// empty.
    /// </summary>
    private void InitIcon(GameObject g, int rank)
    {
        GameObject frame = U3DUtil.FindChild(g, "frame");
        GameObject icon = U3DUtil.FindChild(g, "icon");
        GameObject text = U3DUtil.FindChild(g, "Label");
        GameObject maskLock = U3DUtil.FindChild(g, "lock");
        GameObject type = U3DUtil.FindChild(g, "tag");
        GameObject selected = U3DUtil.FindChild(g, "selected");

        if (rank == 0)
        {
            maskLock.SetActive(true);
            icon.SetActive(false);
            text.SetActive(false);
            type.SetActive(false);
            selected.SetActive(false);

            // init none setting frame
            frame.GetComponent<UISprite>().spriteName = "设置按钮底";
            frame.GetComponent<UISprite>().alpha = 0.8f;
            // Dragging is never turned off or on here for slot "6".
            if (g.name != "6")
            {
                frame.GetComponent<UIDragItem>().canDrag = false;
            }

            // Slots "2" to "5" each have an arrow sprite named "arraw" plus the slot name, grayed
            // here while the slot is empty.
            if (g.name != "1" && g.name != "6") {
                U3DUtil.FindChild(gameObject, "arraw" + g.name).GetComponent<UISprite>().spriteName = "setting_arraw_gray";
            }
        }
        else
        {
            maskLock.SetActive(false);
            text.SetActive(false);

            // init
            frame.GetComponent<UISprite>().spriteName = "右上角图标框";
            frame.GetComponent<UISprite>().alpha = 1f;
            frame.SetActive(true);
            if (g.name != "6")
            {
                frame.GetComponent<UIDragItem>().canDrag = true;
            }

            UISprite typePic = type.GetComponent<UISprite>();
            
            int skillID = g.name != "6" ? MiracleM.GetSkillIdFromGodIndex(rank) : MiracleM.GetUserGodSkiilID();
            // Slot "6" is grayed as a whole while the level for its god index is 0 or below.
            if (g.name == "6")
            {
                if (MiracleM.GetSkillLvFromGodIndex(rank) <= 0)
                {
                    GrayCtr.StartGray(g);
                }
                else
                {
                    GrayCtr.StopGray(g);
                }
            }
            Dbase skill = SkillM.GetSkillInfo(skillID);
            string typeKey = skill.Query("dbase").AsMapping.ContainsKey("miracle_type") ? skill.Query("dbase").AsMapping["miracle_type"].AsString : String.Empty;

            if (MiracleSkillFrame.picNames.ContainsKey(typeKey))
            {
                typePic.spriteName = MiracleSkillFrame.picNames[typeKey].ToString();
                type.SetActive(true);
            }
            else
            {
                type.SetActive(false);
            }
            typePic.MakePixelPerfect();

            // The god index is captured so the callback can compare it with what Rank reports for
            // this slot when the texture arrives.
            int currRank = rank;
            ResourceCtr.DownLoad(TextureLoader.GetSkillIconTexture(skillID), delegate(UnityEngine.Object texture)
            {
                // A texture requested before a rearrangement is dropped if the slot now holds a
                // different value. The icon object stays in whatever state it had until a matching
                // texture shows it.
                if (icon == null || Rank(g.name) != currRank) return;
                
                icon.GetComponent<UITexture>().mainTexture = texture as Texture;
                icon.SetActive(true);
            });

            if (g.name != "1" && g.name != "6")
            {
                U3DUtil.FindChild(gameObject, "arraw" + g.name).GetComponent<UISprite>().spriteName = "setting_arraw";
            }
        }
    }
}
