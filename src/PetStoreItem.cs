/*
 * Drives one slot in the pet shop's left-hand formation list: it shows the pet carried at a
 * baggage position, handles presses, and accepts drops. SetPet reads the pet at pos and fills the
 * icon, name, fight marker and star badge. An empty pos means a locked slot; a pos with no pet
 * means an empty slot. Each frame the highlight is matched to PetStore.singleton.selectedRid, and
 * the static selectedItem records the slot pressed last. Drops from selector icons, fighter items
 * or other slots become embattle, formation-exchange or position-switch commands. Triggers are
 * registered under the GameObject's instance ID and removed with the same key on destroy.
 */
using UnityEngine;
using Logic;
using System.Collections.Generic;

//灵兽商店中被选中的左侧宠物组件
public class PetStoreItem : MonoBehaviour
{
    //显示Icon的组件
    public UITexture icon;
    //标记宠物被设置为出战状态
    public GameObject fight;
    //宠物的名称
    public UILabel petName;
    //被选中的效果组件
    public GameObject selectOb;

    //武庙等级
    public UISprite starIcon;
    public UILabel starLv;
    public UILabel costLab;
    public List<GameObject> tags;

    //空位显示的Texture
    protected Texture emptyIcon;
    //上锁位置显示的Texture
    public Texture lockIcon;
    //显示的宠物的位置，如果是空的则为string.Empty
    public string pos;
    //宠物的rid，只带宠物类型（灵兽或者玩家）的rid，如果是空的则为string.Empty
    public string rid;
    //宠物的ID号，如果为组件显示是灵宠（走关数据）
    public int petID;
    //显示宠物的对象
    Logic.Property pet;
	
	//拖动该对象的组件
	protected UIDragItem dragItem;
	
	//最近被选中的对象
	public static PetStoreItem selectedItem;

    #region Mono回调函数
    /// <summary>
    /// Setup runs inside Scheduler.Call. It reads icon.mainTexture, so the icon must be assigned in
    /// the prefab.
    /// </summary>
    void Awake()
    {
        Scheduler.Call(() => {
            initOnAwake();
        });
    }

    void OnDestroy()
    {
        Scheduler.Call(() => {
            clearOnDestroy();
        });
    }

    void Update()
    {
        Scheduler.Call(() => {
            execOnUpate();
        });
    }
    #endregion

    /// <summary>
    /// Whatever texture the icon has at Awake becomes the empty-slot texture that ClearPet and
    /// SetPet put back later. The drop callback and both triggers are wired here.
    /// </summary>
    protected virtual void initOnAwake()
    {
        emptyIcon = icon.mainTexture;

        dragItem = gameObject.GetComponent<UIDragItem>();
        if(dragItem == null)
        {
			dragItem = gameObject.AddComponent<UIDragItem>();
        }
		
		dragItem.icon = icon;
		dragItem.dropItemEvent = DropItem;
		
        ME.user.baggage.eventCarryChange += CarryChanged;
        ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[] { "formation" }, new Task(UpdateData));
    }

    protected virtual void initOnStart()
    {
    }

    /// <summary>
    /// Keeps the highlight in step with the shop's selected rid. A slot with no rid, or one
    /// highlighted for a different rid, is turned off. A slot whose rid now matches is turned on.
    /// Each branch fires only when the state actually has to change.
    /// </summary>
    protected virtual void execOnUpate()
    {

        if (string.IsNullOrEmpty(rid) || (selectOb.activeSelf && rid != PetStore.singleton.selectedRid))
        {
            SetSelected(false);
        }
        else if (!string.IsNullOrEmpty(rid) && !selectOb.activeSelf && rid == PetStore.singleton.selectedRid)
        {
            SetSelected(true);
        }
    }

    /// <summary>
    /// The user-side handlers are removed only while ME.isInGame. The pet-side trigger exists only
    /// if OnPress registered it, which is why pet is checked.
    /// </summary>
    protected virtual void clearOnDestroy()
    {
        if (ME.isInGame)
        {
            ME.user.baggage.eventCarryChange -= CarryChanged;
            ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
        }

        //解除依赖
        if (pet != null)
        {
            pet.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
        }
    }

    /// <summary>
    /// The changed positions are ignored: any carry change re-reads this slot's own pos. A locked
    /// slot (empty pos) is left alone.
    /// </summary>
    protected virtual void CarryChanged(string[] pos)
    {
        if (this.pos != string.Empty)
        {
            SetPet(this.pos);
        }
    }

    /// <summary>
    /// Runs on changes to the user's "formation" field and refreshes only the fight marker. It does
    /// nothing for locked slots or empty positions.
    /// </summary>
    void UpdateData(object para, object[] list)
    {
        if (pos == string.Empty)
        {
            return;
        }

        Property tPro = ME.user.baggage.GetCarryByPos(pos);
        if(tPro == null)
        {
            return;
        }

        fight.SetActive(PetM.IsFighter(tPro.GetRid()));
    }

    //拖动放置时的回调
	protected virtual void DropItem(GameObject go, GameObject sender)
	{
        // Drop sources are tried in order: player selector icon, fighter item, then another shop
        // slot. A locked target (empty pos) rejects all three.
        PlayerSelectorIcon playerIcon = go.GetComponent<PlayerSelectorIcon>();
        if (playerIcon != null && pos != string.Empty)
        {
            SendCmd(playerIcon.rid);
            SoundPlay.Play("ef_btn_015", false, false);
            return;
        }
        PetStoreFighterItem item = go.GetComponent<PetStoreFighterItem>();
        if(item != null && pos != string.Empty)
        {
            SendCmd(item.rid);
            SoundPlay.Play("ef_btn_015", false, false);
            return;
        }

		// Dropping a slot onto itself is ignored because the positions match.
		PetStoreItem srcItem = go.GetComponent<PetStoreItem>();
		//拖动源位置与当前位置不一致
		if(srcItem != null && srcItem.pos != pos && pos != string.Empty)
		{
            Operation.CmdSwitchProperty.Go(srcItem.pos, pos);
            SoundPlay.Play("ef_btn_015", false, false);
            return;
		}
    }

    void SwitchPropertyToLast(string pos)
    {
        int group, x, y;
        POS.Read(pos, out group, out x, out y);
        string tPos = POS.Make(group, x, ++y);
        //pos到格子末尾循环交换位置  //最严谨的情况需要最后步骤切换      
        while (ME.user.baggage.GetCarryByPos(tPos) != null)
        {
            Operation.CmdSwitchProperty.Go(pos, tPos);
            pos = tPos;

            tPos = POS.Make(group, x, ++y);
        }
    }

    void SendCmd(string srcRid)
    {
        // An empty rid, or the player's own rid, sends nothing.
        if (srcRid == string.Empty || srcRid == ME.GetRid())
        {
            return;
        }

        Property pro = ME.user.baggage.GetCarryByPos(pos);
        // If the target slot is empty, or already holds the dragged pet, the pet is embattled. If
        // it holds a different pet, the two formation entries are exchanged instead.
        if ((pro == null || pro.GetRid() == srcRid))//出站操作
        {
            Logic.Operation.CmdEmbattle.Go(srcRid, 0);
            //如果没有出站，则保存与目标位置
            if (pro == null)
            {
                Dictionary<string, Property> tCarry = ME.user.baggage.GetPageCarry((int)BaggageType.BAGGAGE_TYPE.GUARD);
                string tPos = string.Empty;
                foreach (string key in tCarry.Keys)
                {
                    if (tCarry[key].GetRid() == srcRid)
                    {
                        tPos = key;
                        break;
                    }
                }
                if (tPos != string.Empty)
                {
                    Logic.Operation.CmdSwitchProperty.Go(tPos, pos);
                }
            }
            NewBie.RecordNewbieOp("PetStore", "Embattle");
        }
        else
        {
            Logic.Operation.CmdFormationExchange.Go(srcRid, pro.GetRid());
            NewBie.RecordNewbieOp("PetStore", "FormationExchange");
        }
    }

    //按下时选择自己
    protected virtual void OnPress(bool pressed)
    {
        // Only the press-down edge acts. The click sound plays even when the slot is locked, empty
        // or outside the game.
        if (pressed == false)
        {
            return;
        }

        SoundPlay.Play("ef_btn_011", false, false);

        if (pos == string.Empty || ME.isInGame == false || ME.user.baggage.GetCarryByPos(pos) == null)
        {
            return;
        }
        // There is a single shared selection: the previous slot's highlight is cleared before this
        // one takes over.
        if (selectedItem != null)
        {
            selectedItem.SetSelected(false);
        }
        selectedItem = this;
        SetSelected(true);

        //建立依赖
        if(pet != null)
        {
            pet.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[] { "evaluate_level" }, new Task(UpdateStarLv));
        }

        if (PetStore.singleton != null)
        {
            PetStore.singleton.PlayerSelected(rid);
        }
    }

    #region 接口
    public void SetSelected(bool selected)
    {
        selectOb.SetActive(selected);
    }

    
    /// <summary>
    /// ClearPet runs first, so petID, rid, tags and the cost label never carry over from an earlier
    /// pet.
    /// </summary>
    public virtual void SetPet(string pos)
    {
        ClearPet();

        this.pos = pos;
        if (pos != string.Empty)
        {
            pet = ME.user.baggage.GetCarryByPos(pos);
        }
        if (pos == string.Empty || pet == null)
        {
            rid = string.Empty;
            if (fight != null)
            {
                fight.SetActive(false);
            }
            petName.text = string.Empty;
            dragItem.canDrag = false;

            // An empty pos shows lockIcon; a valid pos with no pet shows the texture captured in
            // initOnAwake.
            if (pos == string.Empty)
            {
                icon.mainTexture = lockIcon;
            }
            else
            {
                icon.mainTexture = emptyIcon;
            }

            SetStarLevel();
            return;
        }

        rid = pet.GetRid();
        petName.text = string.Format("{0}{1}", ColorLPC.GetNGUIColor(pet.Query<int>("color")), pet.GetName());
        if (fight != null)
        {
            fight.SetActive(PetM.IsFighter(rid));
        }
        dragItem.canDrag = true;

        // Captured for the download callback. If SetPet("A") is followed by SetPet("B") before A's
        // icon arrives, this.pos is "B" and A's texture is discarded.
        string requestedPos = pos;
        ResourceCtr.DownLoad(TextureLoader.GetMonsterIconbyClassId(pet.GetClassID()), ob =>
        {
            if (icon != null && this.pos == requestedPos)
            {
                icon.mainTexture = ob as Texture;
            }
        });

        SetStarLevel();
    }

    public virtual void SetPet(RecruitedPet rPet)
    {

    }

    public virtual void ClearPet()
    {
        petID = 0;
        pet = null;
        rid = string.Empty;

        if (fight != null)
        {
            fight.SetActive(false);
        }
        petName.text = string.Empty;
        dragItem.canDrag = false;
        icon.mainTexture = emptyIcon;
        SetStarLevel();

        if (costLab != null)
        {
            costLab.text = string.Empty;
        }

        if (tags != null)
        {
            for (int i = 0; i < tags.Count; i++)
            {
                tags[i].SetActive(false);
            }
        }
    }

    private string GetPetStyleName(int color, int style)
    {
        string name = string.Empty;
        string element = string.Empty;

        name = "白";

        switch (style)
        {
            default:
                element = "冰";
                break;
            case 13:
                element = "火";
                break;
            case 12:
                element = "雷";
                break;
            case 11:
                element = "冥";
                break;
        }
        return string.Format(L.PetStoreItem_1, name, element);
    }

    /// <summary>
    /// Shows the badge only when both widgets exist, a pet is set and pos is non-empty. Levels 7
    /// and up use the first sprite, 4–6 the second and 1–3 the third. Level 5, for example, passes
    /// the first test as false and the second as true. At level 0 or below, isShow stays false and
    /// both widgets are hidden.
    /// </summary>
    public void SetStarLevel()
    {
        if (starIcon == null || starLv == null)
        {
            return;
        }

        bool isShow = false;
        if (pet != null && !string.IsNullOrEmpty(pos))
        {
            int levle = pet.QueryAttrib("evaluate_level");
            starLv.text = levle.ToString();
            if (levle >= 7)
            {
                starIcon.spriteName = "金";
                isShow = true;
            }
            else if (levle >= 4)
            {
                starIcon.spriteName = "银";
                isShow = true;
            }
            else if (levle >= 1)
            {
                starIcon.spriteName = "铜";
                isShow = true;
            }
        }

        starLv.gameObject.SetActive(isShow);
        starIcon.gameObject.SetActive(isShow);
    }

    /// <summary>
    /// Its arguments are ignored: it refreshes whichever slot is in selectedItem, not necessarily
    /// the one whose pet raised the trigger.
    /// </summary>
    public static void UpdateStarLv(object para, object[] list)
    {
        if (selectedItem != null)
        {
            selectedItem.SetStarLevel();
        }
    }
    #endregion
}
