using UnityEngine;
using Logic;

/// <summary>
/// One skill slot of the combat skill panel (CombateSkillUI): holds a skill of the acting
/// fighter, greyed when it cannot be cast now; clicking it selects it (one slot at a time) and
/// lets CombateSkillUI show its description and cast button.
/// </summary>
public class CombatSkillSlot : MonoBehaviour
{
    public static CombatSkillSlot selectedSlot;

    public int skillSlotID;
    public UITexture icon;
    public GameObject selectedMask;

    public int skillID;
    public string rid;
    public bool bCast;

    void Awake()
    {
        U3DUtil.Get<CButton>(gameObject).ClickHandler += OnClickEventHandler;
    }

    public void Init(int skillID, string rid)
    {
        this.skillID = skillID;
        this.rid = rid;
        bCast = SkillM.CanCast(Rid.FindObjectByRid(rid), skillID);
        if (icon != null)
        {
            ResourceCtr.DownLoad(TextureLoader.GetSkillIconTexture(skillID), delegate(Object texture)
            {
                if (icon != null)
                {
                    icon.mainTexture = texture as Texture;
                }
            }, ResourceCtr.PRIORITY.NORMAL);
        }
        if (bCast)
        {
            GrayCtr.StopGray(gameObject);
        }
        else
        {
            GrayCtr.StartGray(gameObject);
        }
    }

    public void OnClickEventHandler(GameObject sender)
    {
        if (selectedSlot != null && selectedSlot != this && selectedSlot.selectedMask != null)
        {
            selectedSlot.selectedMask.SetActive(false);
        }
        selectedSlot = this;
        if (selectedMask != null)
        {
            selectedMask.SetActive(true);
        }
        if (CombateSkillUI.instance != null)
        {
            CombateSkillUI.instance.SendMessage("OnSelectedEventHandler", gameObject);
        }
    }
}
