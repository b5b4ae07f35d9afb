/*
 * Builds the skill row for the currently selected recruitable pet. A pet slot's click broadcasts
 * OnPetSelectedEventHandler, which calls Redraw. Redraw destroys the previous per-skill cells,
 * instantiates one cell per petSkillList entry from activePrefab or notActivePrefab depending on
 * Logic.SkillM.IsActiveSkill, updates the fixed gift and lineage cells, then repositions the
 * UIGrid. Clicking a cell writes its description to RecruitedPetUI.infoPanel and toggles the
 * panel's refresh, recruit and fetch buttons. The static lastSkillSlot holds the chosen skill cell
 * and is cleared by the gift and lineage handlers and by every redraw; both this class and
 * RecruitedPetSlot read it on fetch to choose between extracting that skill and quenching the pet.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 낙인池孵哥珂돨젯箇UI전왠插той。球돨젯箇뿜橄昑。
/// </summary>
public class RecruitedPetSkillSlots : MonoBehaviour
{
    /// <summary>
    /// 섞꾸젯箇貢籃잚
    /// </summary>
    public GameObject activePrefab;
    /// <summary>
    /// 쇱꿔섞젯箇貢籃잚
    /// </summary>
    public GameObject notActivePrefab;

    /// <summary>
    /// 뎠품朞櫓젯
    /// </summary>
    private RecruitedPetSlot curPetSlot;
    /// <summary>
    /// 왕젯箇膠綾퓰
    /// </summary>
    public Texture empty;
    /// <summary>
    /// 왕직겜섞膠綾퓰
    /// </summary>
    public Texture giftEmpty;
    /// <summary>
    /// 苟늴朞櫓젯
    /// </summary>
    static private RecruitedPetSlot lastPetSlot;
    /// <summary>
    /// 苟늴朞櫓섞
    /// </summary>
    static public RecruitedPetSkillSlot lastSkillSlot;
    /// <summary>
    /// 젯箇된섞겜
    /// </summary>
    public List<GameObject> skillList = new List<GameObject>();
    /// <summary>
    /// 직젯箇槨직겜섞
    /// </summary>
    public RecruitedPetSkillSlot giftSlot;
    /// <summary>
    /// 젯箇슬敬孵빳槨꼽렘린눼쉔쏭轟勛
    /// </summary>
    public RecruitedPetSkillSlot lineageSlot;

    /// <summary>
    /// 孵빳浬꼽뿜橄昑
    /// </summary>
    public Texture spIcon;

    /// <summary>
    /// 孵빳청綾퓰
    /// </summary>
    public Texture bspIcon;

    /// <summary>
    /// 孵빳쑨綾퓰
    /// </summary>
    public Texture gspIcon;

    /// <summary>
    /// 믐綾퓰
    /// </summary>
    public Texture gemIcon;

    static MenuFactory.MenuBtnProcessor cra;

    /// <summary>
    /// 놔땡렴珂，뎅꼇닸뇨젯箇밗잿劤흔돨淃왕돨섞콘黨。
    /// </summary>
    void Awake()
    {
        // The subscriptions are wrapped in a Scheduler.Call delegate; giftSlot and lineageSlot are
        // dereferenced without checks, so both must be assigned on the object.
        Scheduler.Call(() =>
        {
            giftSlot.ClickHandler += OnGiftSlotSelectedEventHandler;
            lineageSlot.ClickHandler += OnLineageSelectedEventHandler;
        });

    }

    /// <summary>
    /// 埼릿췄뙤쌈왯리왠齡
    /// </summary>
    void OnDestroy()
    {
        // Mirrors Awake by removing the same two handlers, and also detaches RegisterCarryChange
        // from the user's baggage carry-change event.
        Scheduler.Call(() =>
        {
            giftSlot.ClickHandler -= OnGiftSlotSelectedEventHandler;
            lineageSlot.ClickHandler -= OnLineageSelectedEventHandler;
            var user = Logic.ME.user;
            user.baggage.eventCarryChange -= RegisterCarryChange;
        });
    }

    /// <summary>
    /// 朞櫓젯췄븐빰국삔令롸崎林珂
    /// </summary>
    /// <param name="sender"></param>
    private void OnPetSelectedEventHandler(RecruitedPetSlot sender)
    {
        //젯蘆꼇뚤槨왯젯꼇珂긍릿慤숭
        if (lastPetSlot != null && lastPetSlot.Pet == sender.Pet)
            return;
        // The check above compares Pet objects rather than slots, so clicking the same pet again
        // does nothing; lastPetSlot is static and therefore shared by every instance of this
        // component.
        lastPetSlot = sender;
        Redraw(sender);
    }

    /// <summary>
    /// 路뺏젯箇된섞。꼇宮젯箇밗잿劤崎땡뿜橄昑빈왠齡돨淃。
    /// </summary>
    /// <param name="slot"></param>
    public void Redraw(RecruitedPetSlot slot)
    {
        // A null slot or pet skips all rebuilding but still repositions the grid at the end,
        // leaving the previous cells in place.
        if (slot != null && slot.Pet != null)
        {
            if (slot.Pet.isInvalid)
            {
                giftSlot.gameObject.SetActive(false);
                lineageSlot.gameObject.SetActive(false);
            }
            else
            {
                // The lineage cell shows only for a valid pet with a positive lineage icon id
                // whose color is not "#1", and the gift cell needs a positive class id; an invalid
                // pet hides both regardless of those ids.
                if (slot.Pet.PetLineageIconId > 0 && slot.Pet.color != "#1")
                {
                    lineageSlot.gameObject.SetActive(true);
                }
                else
                {
                    lineageSlot.gameObject.SetActive(false);
                }
                if (slot.Pet.PetClassID > 0)
                {
                    giftSlot.gameObject.SetActive(true);
                }
                else
                {
                    giftSlot.gameObject.SetActive(false);
                }
            }
            // curPetSlot is set before the cells are rebuilt so that the click handlers read
            // descriptions from this pet.
            curPetSlot = slot;
            //濾왯젯箇된섞
            ResetSkillSlots();

            //늪뻔劤젯箇뿜橄昑돨淃왕
            GameObject skillObject;
            // petSkillList and petSkillLvList are read as parallel lists; each entry gets a fresh
            // cell parented to this object, so the grid children follow list order.
            for (int i = 0; i < slot.Pet.petSkillList.Count; i++)
            {
                int skillID = slot.Pet.petSkillList[i];
                if (Logic.SkillM.IsActiveSkill(skillID))
                {
                    skillObject = GameObjectLoader.InstantiateLayer(activePrefab, gameObject.transform);
                }
                else
                {
                    skillObject = GameObjectLoader.InstantiateLayer(notActivePrefab, gameObject.transform);
                }

                skillObject.SetActive(true);
                // No matching unsubscribe is made; the cell and its handler are dropped together
                // when ResetSkillSlots destroys it on the next redraw.
                skillObject.GetComponent<RecruitedPetSkillSlot>().ClickHandler += OnSkillSlotSelectedEventHandler;
                skillList.Add(skillObject);
                //譖츰竟槨淃箇
                skillObject.name = i.ToString();
                // Each cell is also named by its list index, e.g. the third skill's object is
                // named "2".
                RecruitedPetSkillSlot skillSlot = skillObject.GetComponent<RecruitedPetSkillSlot>();
                if (skillSlot != null)
                {
                    skillSlot.SetSkillIcon(skillID);
                    // IndexOf returns the first match, so when a skill id repeats, every copy
                    // shows the first position's level, e.g. skills [5,9,5] with levels [1,2,3]
                    // display 1, 2, 1.
                    int id = slot.Pet.petSkillList.IndexOf(skillID);
                    skillSlot.SetSkillLv(slot.Pet.petSkillLvList[id]);
                }
            }

            // The gift and lineage setters run even when those cells were hidden above, and
            // SetGiftIcon decides its own visibility again from the race's gift row.
            giftSlot.SetGiftIcon(slot.Pet.PetClassID);
            lineageSlot.SetLineageIcon(slot.Pet.PetLineageIconId);
        }
        // Requires a UIGrid on this object; Reposition lays out the newly instantiated children.
        GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// 路零젯箇된섞
    /// </summary>
    void ResetSkillSlots()
    {
        // DestroyImmediate removes the cells at once instead of at frame end, so the grid
        // reposition later in Redraw no longer sees the old children.
        foreach (GameObject s in skillList)
            DestroyImmediate(s);
        skillList.Clear();
        //젯箇청唐突쏜
        lineageSlot.ClearSkillIcon(empty);
        //路零淃箇노얩
        giftSlot.ClearSkillIcon(giftEmpty);
        // With no skill selected after a redraw, a fetch quenches the pet rather than extracting a
        // skill from the previous pet.
        lastSkillSlot = null;
    }

    /// <summary>
    ///  젯箇된섞糠덜윱堅땡慤숭
    /// </summary>
    /// <param name="sender"></param>
    void OnSkillSlotSelectedEventHandler(GameObject sender)
    {
        if (sender == null)
            return;
        SoundPlay.Play("ef_btn_011", false, false);
        RecruitedPetSkillSlot skillSlot = sender.GetComponent<RecruitedPetSkillSlot>();
        if (skillSlot == null && skillSlot.skillID == -1)
            return;
        // curPetSlot is a Unity object, so this test is false both before the first Redraw and
        // after that slot has been destroyed.
        if (curPetSlot)
        {
            RecruitedPetUI.infoPanel.UpdateText(curPetSlot.Pet.GetPetSkillDesc(skillSlot.skillID));
        }
        // The selected cell is remembered for OnFetchPetEventHandler, which asks to confirm
        // extracting this skill.
        lastSkillSlot = sender.GetComponent<RecruitedPetSkillSlot>();
        if (RecruitedPetUI.instance != null)
        {
            if (RecruitedPetUI.instance.refreshBtn != null)
            {
                //怜炬劤돨俚륜눔，旒劤뚤덜棺젯죗깊
                RecruitedPetUI.instance.refreshBtn.gameObject.SetActive(false);
            }
            if (RecruitedPetUI.instance.recruitedBtn != null)
            {
                //怜炬劤돨俚륜눔，旒劤뚤덜棺젬츳객큐
                RecruitedPetUI.instance.recruitedBtn.gameObject.SetActive(false);
            }
            if (RecruitedPetUI.instance.fetchBtn != null)
            {
                //怜炬劤돨俚륜눔，旒劤뚤덜烱橙경굶
                Vector3 pos = RecruitedPetUI.instance.fetchBtn.transform.localPosition;
                RecruitedPetUI.instance.fetchBtn.transform.localPosition = new Vector3(-8, pos.y, pos.z);

                // The fetch button's y and z are kept while x becomes -8; button index 3 is
                // enabled only when GetRefineSkillItem returns at least 1, e.g. 0 disables it, and
                // any cost shown on it is cleared.
                if (Logic.SkillM.GetRefineSkillItem() < 1)
                {
                    RecruitedPetUI.infoPanel.EnableButton(3, false, false);
                }
                else
                {
                    RecruitedPetUI.infoPanel.EnableButton(3, true, false);
                }
                RecruitedPetUI.infoPanel.ClearButtonCost(3);
                RecruitedPetUI.instance.fetchBtn.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 直겜섞꾸뻣볼땡慤숭
    /// </summary>
    /// <param name="sender"></param>
    void OnGiftSlotSelectedEventHandler(GameObject sender)
    {
        // lastSkillSlot is cleared before the null check, so any gift click deselects the skill
        // and a later fetch quenches instead of extracting.
        lastSkillSlot = null;
        if (sender == null)
            return;
        RecruitedPetSkillSlot skillSlot = sender.GetComponent<RecruitedPetSkillSlot>();
        if (skillSlot == null && skillSlot.skillID == -1)
            return;

        if (curPetSlot)
        {
            RecruitedPetUI.infoPanel.UpdateText(curPetSlot.Pet.GetPetGiftDesc());
        }

        if (RecruitedPetUI.instance != null)
        {
            if (RecruitedPetUI.instance.refreshBtn != null)
            {
                //怜炬劤돨俚륜눔，旒劤뚤棺燎잔慤숭객큐
                RecruitedPetUI.instance.refreshBtn.gameObject.SetActive(false);
            }
            if (RecruitedPetUI.instance.recruitedBtn != null)
            {
                //怜炬劤돨俚륜눔，旒劤뚤덜棺젬츳객큐
                RecruitedPetUI.instance.recruitedBtn.gameObject.SetActive(false);
            }
            RecruitedPetUI.instance.fetchBtn.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 젯箇몹레섞돨慤숭그롸
    /// </summary>
    /// <param name="sender"></param>
    void OnLineageSelectedEventHandler(GameObject sender)
    {
        // As with the gift cell, the skill selection is dropped first so that RecruitedPetSlot's
        // fetch handler will quench the pet.
        lastSkillSlot = null;
        if (sender == null)
            return;
        RecruitedPetSkillSlot skillSlot = sender.GetComponent<RecruitedPetSkillSlot>();
        if (skillSlot == null && skillSlot.skillID == -1)
            return;

        if (curPetSlot)
        {
            RecruitedPetUI.infoPanel.UpdateText(curPetSlot.Pet.GetPetLinegaeDesc());
        }
        if (RecruitedPetUI.instance != null)
        {
            //怜炬劤돨俚륜눔，旒劤뚤棺燎잔慤숭객큐
            RecruitedPetUI.instance.refreshBtn.gameObject.SetActive(false);
            if (RecruitedPetUI.instance.recruitedBtn != null)
            {
                //怜炬劤돨俚륜눔，旒劤뚤덜棺젬츳객큐
                RecruitedPetUI.instance.recruitedBtn.gameObject.SetActive(false);
            }
            RecruitedPetUI.instance.fetchBtn.gameObject.SetActive(true);
            if (RecruitedPetUI.instance.fetchBtn != null)
            {
                //怜炬劤돨俚륜눔，旒劤뚤덜烱橙경굶
                Vector3 pos = RecruitedPetUI.instance.fetchBtn.transform.localPosition;
                RecruitedPetUI.instance.fetchBtn.transform.localPosition = new Vector3(-8, pos.y, pos.z);

                // Button 3 is always enabled here. Its cost is the pet's quench cost for its
                // petType, shown with an icon: 193 uses spIcon, 194 bspIcon, 195 gspIcon, and any
                // other type passes a null texture.
                RecruitedPetUI.infoPanel.EnableButton(3, true, false);
                // lastPetSlot is read rather than curPetSlot; both refer to the same slot after a
                // broadcast selection, but a direct Redraw call updates only curPetSlot.
                int cost = lastPetSlot.Pet.GetQuenchCost(lastPetSlot.Pet.petType);
                Texture tex = null;
                if (lastPetSlot.Pet.petType == 193)
                {
                    tex = spIcon;
                }
                else if (lastPetSlot.Pet.petType == 194)
                {
                    tex = bspIcon;
                }
                else if (lastPetSlot.Pet.petType == 195)
                {
                    tex = gspIcon;
                }
                RecruitedPetUI.infoPanel.SetButtonCost(3, cost, tex);
            }
        }

    }

    /// <summary>
    /// 냥登뿜橄昑
    /// </summary>
    /// <param name="sender"></param>
    void OnFetchPetEventHandler(RecruitedPetUI sender)
    {
        // Without a selected skill cell this does nothing; RecruitedPetSlot's handler for the same
        // message then quenches the pet instead.
        if (lastSkillSlot != null)
        {
            // The prompt text fills a localized template with a white color tag, the color for the
            // cell's level and the skill's name.
            string buttonCost = string.Format(L.RecruitedPetSkillSlots_1, "[FFFFFF]", Logic.SkillM.GetSkillColor(lastSkillSlot.lv), Logic.SkillM.GetSkillName(lastSkillSlot.skillID));
            MenuFactory.ShowBoolDialog(L.RecruitedPetSkillSlots_2, buttonCost, delegate(GameObject dialog)
            {
                // These checks run when the dialog's confirm delegate fires, not when it opens:
                // the refine item count must reach COST.QUENCH_SKILL_COST and GetFreePos(1) must
                // return a position, otherwise an alert is shown and no command is sent.
                if (Logic.SkillM.GetRefineSkillItem() < COST.QUENCH_SKILL_COST)
                {
                    App.alart.Show(L.RecruitedPetSkillSlots_3);
                    return;
                }
                if (Logic.ME.user.baggage.GetFreePos(1) == string.Empty)
                {
                    App.alart.Show(L.RecruitedPetSkillSlots_4);
                    return;
                }
                // The static slots are read at confirm time, so changing the selection while the
                // dialog is open changes which pet and skill are sent.
                Logic.Operation.CmdExtractSkillFromRecruitPanel.Go(lastPetSlot.Pet.ID, lastSkillSlot.skillID);
            });
        }
    }

    void RegisterCarryChange(string[] pos)
    {
        for (int i = 0; i < pos.Length; i++)
        {
            if (!Logic.ME.isInGame)
            {
                return;
            }
            if ((Logic.ME.user.baggage.GetCarryByPos(pos[i]) != null) && (Logic.ME.user.baggage.GetCarryByPos(pos[i]).GetClassID() == 52600))
            {

            }
        }
    }

    /// <summary>
    /// 혐땍뿜橄昑
    /// </summary>
    /// <param name="sender"></param>
    void OnRefreshPetEventHandler(RecruitedPetUI sender)
    {
        // The lineage cell is shown again only when the pet's color is not "[d9d9d9]" and
        // CanRefresh allows it; otherwise its visibility is left unchanged.
        if (curPetSlot.Pet.color != "[d9d9d9]" && curPetSlot.Pet.CanRefresh())
        {
            lineageSlot.gameObject.SetActive(true);
        }
    }
}
