/*
 * Shows one recruitable pet as a selectable card and forwards its actions. FillTheSlot stores the
 * pet, sets its name, price and recruited marker, and starts asynchronous loads for the attribute
 * background and the monster icon. GraySlot switches between the normal and greyed look by the
 * pet's isInvalid flag. A click writes the pet's description or recruit condition to the info
 * panel, stores the slot id in the static lastSlotId and broadcasts OnPetSelectedEventHandler,
 * which the skill row answers by redrawing. The recruit, refresh and fetch message handlers act
 * only in slots whose SlotId matches lastSlotId.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 젯箇俚菅UI，굳젯箇UI錦맣잚밗잿矜狼눼쉔俚륜눔돨젯줌槨RecruitedPetSlot，寧몸俚륜눔俚쌘矜狼속潼RecruitedPet
/// </summary>
public class RecruitedPetSlot : MonoBehaviour
{
    /// <summary>
    /// 俚륜눔ID
    /// </summary>
    public int SlotId;
    public UITexture attribIcon;
    /// <summary>
    /// 怜勤橙
    /// </summary>
    public UISprite recruitedIcon;
    public UISprite recommendIcon;
    public UITexture petIcon;
    public UILabel petPrice;
    public UILabel petName;
    public GameObject petNameMask;
    public UISprite mask;
    private RecruitedPet pet;

    /// <summary>
    /// 斤口踞槨脹，삶뚤匡숭劤댕鬼린鍍굳UI
    /// </summary>
    public bool isDirty;

    static private Dictionary<int, string> table = new Dictionary<int, string>();
    static public int lastSlotId = -1;

    /// <summary>
    /// 矜狼곕읍리盧젯줌
    /// </summary>
    public RecruitedPet Pet
    {
        get { return pet; }
        set
        {
            // A non-null pet marks the slot dirty and null clears the flag; OnClickHandler ignores
            // clicks while isDirty is false, so an emptied slot cannot be selected.
            pet = value;
            isDirty = pet != null ? true : false;
        }
    }

    /// <summary>
    /// 湘俚륜눔，젯箇UI鞏詞累痰。
    /// </summary>
    /// <param name="pet"></param>
    public void FillTheSlot(RecruitedPet pet)
    {
        if (pet == null)
        {
            return;
        }

        Pet = pet;
        // SlotId takes the pet's ID, which is the value the action handlers compare against
        // lastSlotId.
        SlotId = pet.ID;
        // The table is static and filled only once, on the first fill of any slot.
        if (table.Count <= 0)
        {
            table.Add(0, "冥系背景");
            table.Add(1, "冰系背景");
            table.Add(3, "火系背景");
            table.Add(2, "雷系背景");
        }

        // The attribute's string form is appended to the background texture path.
        SetPetStyle(pet.petAttrib.ToString());
        SetPetPrice(false);
        string color = ColorLPC.GetNGUIColor(Pet.petType);
        petName.text = string.Format("{0}{1}", color, pet.Name);
        petName.lineWidth = 90;
        petNameMask.transform.localScale = new Vector3(88, 60, 1);
        recruitedIcon.gameObject.SetActive(pet.IsRecruitedPet());

        SetPetIcon(pet);
    }

    public void SetPetRecruitedIcon()
    {
        recruitedIcon.gameObject.SetActive(pet.IsRecruitedPet());
        if (pet.IsRecruitedPet())
        {
            recommendIcon.gameObject.SetActive(false);
        }
    }

    private void SetPetIcon(RecruitedPet pet)
    {
        ResourceCtr.DownLoad(TextureLoader.GetMonsterIconbyClassId(pet.PetClassID), delegate(Object texture)
        {
            // The texture is dropped if the slot was emptied or refilled with another class while
            // loading, so a slow download cannot paint a stale icon.
            if (texture == null || this.pet == null || this.pet.PetClassID != pet.PetClassID || petIcon == null)
            {
                return;
            }
            petIcon.mainTexture = texture as Texture;
            // The recommend marker appears only for non-recruited pets whose class id is in the
            // fixed list below; recruited pets always hide it.
            if (!pet.IsRecruitedPet())
            {
                if (pet.PetClassID == 6330 || pet.PetClassID == 6238 || pet.PetClassID == 6301 || pet.PetClassID == 2019 || pet.PetClassID == 2003 || pet.PetClassID == 2000)
                {
                    recommendIcon.gameObject.SetActive(true);
                }
                else
                {
                    recommendIcon.gameObject.SetActive(false);
                }
            }
            else
            {
                recommendIcon.gameObject.SetActive(false);
            }
        }, ResourceCtr.PRIORITY.NORMAL);
    }

    private void SetPetStyle(string name)
    {
        ResourceCtr.DownLoad("Textures/InstanceIcon/PetRecurit_panel_" + name, delegate(Object ob)
        {
            if (attribIcon != null)
            {
                attribIcon.mainTexture = ob as Texture;
            }
        }, ResourceCtr.PRIORITY.NORMAL);
    }

    private void SetPetIcon(int id)
    {
        ResourceCtr.DownLoad(TextureLoader.GetMonsterIconbyClassId(id), delegate(Object texture)
        {
            if (texture != null)
            {
                petIcon.mainTexture = texture as Texture;
            }
        }, ResourceCtr.PRIORITY.NORMAL);
    }

    /// <summary>
    /// 路零俚륜눔
    /// </summary>
    public void ResetSlot()
    {
        // Setting Pet to null also clears isDirty, so the slot ignores clicks until it is filled
        // again; the icons and mask keep their state.
        Pet = null;
        recruitedIcon.gameObject.SetActive(false);
        petPrice.text = string.Empty;
        petName.text = string.Empty;
    }

    public void ResetSlotSize()
    {
        transform.localScale = new Vector3(1f, 1f, 1f);
        // Restores scale 1 and hides the selection mask that OnClickHandler shows.
        mask.gameObject.SetActive(false);
    }

    /// <summary>
    /// 뻔쉥俚륜눔
    /// </summary>
    public void GraySlot()
    {
        //濾變顆맏굳UI我휘
        if (Pet.isInvalid)
        {
            // An invalid pet gets grey price text and a greyed object; a valid one gets its type
            // color on price and name, and the grey is removed.
            SetPetPrice(true);
            GrayCtr.StartGray(gameObject);
        }
        else
        {
            SetPetPrice(false);
            string color = ColorLPC.GetNGUIColor(Pet.petType);
            petName.text = string.Format("{0}{1}", color, pet.Name);
            GrayCtr.StopGray(gameObject);
        }
    }

    private void SetPetPrice(bool isGray)
    {
        string color = string.Empty;
        if (!isGray)
        {
            color = ColorLPC.GetNGUIColor(ColorLPC.GetColorString(Pet.petType));
        }
        else
        {
            // With isGray the fixed "[8e8e8e]" tag replaces the type color.
            color = "[8e8e8e]";
        }
        // The price field shown depends on petType: 193 whiteSP, 194 blueSP, 195 glodSP; for any
        // other type petPrice keeps its previous text.
        if (Pet.petType == 193)
        {
            petPrice.text = string.Format("{0}{1}", color, pet.whiteSP);
        }
        else if (Pet.petType == 194)
        {
            petPrice.text = string.Format("{0}{1}", color, pet.blueSP);
        }
        else if (Pet.petType == 195)
        {
            petPrice.text = string.Format("{0}{1}", color, pet.glodSP);
        }
    }

    /// <summary>
    /// 泥뺍땡慤숭
    /// </summary>
    void OnClick()
    {
        if (RecruitedPetUI.infoPanel != null)
        {
            // A valid pet shows its recruit description and is un-greyed, while an invalid one
            // shows its recruit condition and stays grey.
            if (!Pet.isInvalid)
            {
                RecruitedPetUI.infoPanel.UpdateText(Pet.GetPetRecruitDes());
                GrayCtr.StopGray(gameObject);
            }
            else
            {
                RecruitedPetUI.infoPanel.UpdateText(Pet.GetPetRecruitCond());
            }
        }
        OnClickHandler();
    }

    public void OnClickHandler()
    {
        //怜횡리窟俚륜눔
        if (!isDirty)
            return;
        SoundPlay.Play("ef_btn_011", false, false);
        // lastSlotId is static, so selecting this slot deselects every other slot for the recruit,
        // refresh and fetch handlers below.
        lastSlotId = this.SlotId;
        mask.gameObject.SetActive(true);
        // UIRoot.Broadcast delivers the message by name to UI objects, reaching
        // RecruitedPetSkillSlots.OnPetSelectedEventHandler with this slot.
        UIRoot.Broadcast("OnPetSelectedEventHandler", this);

    }

    /// <summary>
    /// 慤숭浬勤叫膠객큐
    /// </summary>
    /// <param name="sender"></param>
    void OnRecruitedPetEventHandler(RecruitedPetUI sender)
    {
        // The -1 guard keeps every slot from acting before any slot has been clicked.
        if (lastSlotId != -1 && lastSlotId == this.SlotId)
        {
            pet.RecruitThePet();
        }
    }

    /// <summary>
    /// 慤숭哥劤膠객큐
    /// </summary>
    /// <param name="sender"></param>
    void OnRefreshPetEventHandler(RecruitedPetUI sender)
    {
        if (lastSlotId != -1 && lastSlotId == this.SlotId)
        {
            pet.RefreshThePet(0);
            // A refresh marks the lineage as not fetched, and a quench in the fetch handler below
            // sets it back to true.
            pet.isLineageFecthed = false;
        }
    }

    void OnFetchPetEventHandler(RecruitedPetUI sender)
    {
        if (lastSlotId != -1 && lastSlotId == this.SlotId)
        {
            // Quenching happens only while no skill cell is selected; with a skill selected,
            // RecruitedPetSkillSlots handles the same message by offering skill extraction.
            if (RecruitedPetSkillSlots.lastSkillSlot == null)
            {
                pet.QuenchThePet();
                pet.isLineageFecthed = true;
            }
        }
    }
}
