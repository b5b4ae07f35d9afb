/*
 * Drives the pet growth screen, another PetStore page where the selected pet can be sublimed.
 * InitOnAwake builds the background and info panel, wires paging (which clears the selection) and
 * the growth button, and registers a trigger on the user's sublimed field that refreshes the
 * button. Picking a pet goes through ShowButtons, which fills the description labels and moves a
 * growth_point trigger onto that pet, with triggerRid recording the holder so the trigger can be
 * removed on the next pick or on destroy. With no selection only label1 is shown, holding a
 * placeholder.
 */
using UnityEngine;
using Logic;
using Logic.LPC;

public class PetGrowthUI : PetStore
{
    /// <summary>
    /// Cap on the user's sublimed count; once it is reached the growth button is greyed and its
    /// collider disabled.
    /// </summary>
    private const int SUBLIMED_MAX_NUM = 1;

    //显示空页面
    public UILabel label1;

    //显示神兽描述
    public UILabel label2;
    public UILabel label3;
    public UILabel label4;

    public UITexture halfIcon;
    public string halftId;

    //按钮提升面板
    public GameObject growthBtn;
    public CButton growthCBtn;
    public UILabel btnLabel1;
    public UILabel btnLabel2;

    // Rid of the pet that currently holds this screen's growth trigger.
    private string triggerRid;
    

    private Monster pet
    {
        get
        {
            if (!string.IsNullOrEmpty(selectedRid))
            {
                return Rid.FindObjectByRid(selectedRid) as Monster;
            }
            return null;
        }
    }

    private int evaluateLv
    {
        get
        {
            if (pet != null && pet.Query("evaluate_level") != null)
            {
                return pet.QueryAttrib("evaluate_level");
            }
            return 0;
        }
    }

    protected override void InitOnAwake()
    {
        PetStore.singleton = this;

        GameObject backgroud = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Background");
        GameObjectLoader.InstantiateLayer(backgroud, transform.FindChild("Panel"));

        GameObject infoGameObject = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
        GameObject backGameObject = GameObjectLoader.InstantiateLayer(infoGameObject, transform);

        infoPanel = backGameObject.GetComponent<ScrollInfoPanel>();
        infoPanel.AddButton(returnBtn, new ScrollInfoPanel.ButtonClickCallBack(index =>
        {
            // The return button closes this screen by destroying its object.
            Destroy(gameObject);
        }));

        InitMaxPage();
        InitPets();
        InitDesc();

        pageUp.ClickHandler += go =>
        {
            pageNum += 1;
            if (pageNum >= MAX_PAGE)
            {
                pageNum = 0;
            }
            // The selection is cleared before the new page is shown, so no pet stays selected
            // across pages.
            PetStore.singleton.selectedRid = string.Empty;
            ShowPets(pageNum);
            InitDesc();            
        };

        pageDown.ClickHandler += go =>
        {
            pageNum -= 1;
            if (pageNum < 0)
            {
                pageNum = MAX_PAGE - 1;
            }
            PetStore.singleton.selectedRid = string.Empty;
            ShowPets(pageNum);
            InitDesc();            
        };

        // Sends the sublime command for whichever pet is selected at click time.
        growthCBtn.ClickHandler += go =>
        {
            Operation.CmdPetSublime.Go(PetStore.singleton.selectedRid);
        };

        // When sublimed changes and the button is visible it is refreshed; reaching
        // SUBLIMED_MAX_NUM also plays an effect on the selected store item, if there is one.
        ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() + "PetGrowthUI", new string[] { "sublimed"}, new Task((o, para) =>
        {
            if (growthBtn.activeInHierarchy)
            {
                SetGrowthBtn();
                if (ME.user.QueryAttrib("sublimed") == SUBLIMED_MAX_NUM && PetStoreItem.selectedItem != null)
                {
                    EffectHintTool.Get(gameObject).AttachEffect("EffectPrefabs/ep_ef_ui_022b", PetStoreItem.selectedItem.transform);
                }
            }
        }));
        
    }

    protected override void InitOnStart()
    {
        UpdateSp(null, null);
        ShowPets(pageNum);
    }

    protected override void ShowButtons()
    {        
        SetStore(PetStore.singleton.selectedRid);
        // The old pet's trigger is removed through triggerRid before triggerRid takes the new rid,
        // so only one pet carries this screen's growth trigger.
        RemovePetTrigger();
        triggerRid = PetStore.singleton.selectedRid;
        // Assumes a selected pet; when pet is null this call throws.
        pet.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() + "PetGrowthUI", new string[] { "growth_point" }, new Task((cmd, para) =>
        {
            // Description refresh happens only while the growth button is shown, but ShowPetInfo
            // runs on every growth_point change.
            if (growthBtn.activeInHierarchy)
            {
                SetDesc();
            }
            ShowPetInfo(PetStore.singleton.selectedRid);
        }));
    }

    protected override void ClearOnDestroy()
    {
        ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "PetGrowthUI");
        RemovePetTrigger();
    }

    // Removes the growth trigger from the pet that holds it, if that pet is still there.
    private void RemovePetTrigger()
    {
        Monster oldPet = string.IsNullOrEmpty(triggerRid) ? null : Rid.FindObjectByRid(triggerRid) as Monster;
        if (oldPet != null)
        {
            oldPet.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "PetGrowthUI");
        }
    }

    /// <summary>
    /// Empty state: label1 shows the placeholder text while the pet labels and growth button are
    /// hidden and the info panel is cleared.
    /// </summary>
    private void InitDesc()
    {
        label1.gameObject.SetActive(true);
        label1.text = L.PetGrowth_4 + L.PetGrowth_5;
        label2.gameObject.SetActive(false);
        label3.gameObject.SetActive(false);
        label4.gameObject.SetActive(false);
        growthBtn.SetActive(false);
        infoPanel.Clear();
    }

    private void SetStore(string rid)
    {
        // Does nothing when the selected rid no longer resolves to a Monster.
        if (pet != null)
        {
            SetGrowthBtn();
            SetDesc();
        }
    }

    private void SetGrowthBtn()
    {
        
        growthBtn.SetActive(true);
        int sublimed = ME.user.QueryAttrib("sublimed");
        
        // With SUBLIMED_MAX_NUM 1, a sublimed count of 0 leaves the button active and 1 or more
        // disables it.
        if (sublimed >= SUBLIMED_MAX_NUM)
        {
            btnLabel1.text = L.PetGrowth_9;
            GrayCtr.StartGray(growthBtn);
            growthCBtn.gameObject.GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            btnLabel1.text = L.PetGrowth_8;
            GrayCtr.StopGray(growthBtn);
            growthCBtn.gameObject.GetComponent<BoxCollider>().enabled = true;
        }
        // The growth-bonus argument is one less than DemonCityM.MaxStep and never below 0: MaxStep
        // 5 gives 4, MaxStep 0 gives 0.
        int dungoenNum = 0;
        if (DemonCityM.MaxStep > 0)
        {
            dungoenNum = DemonCityM.MaxStep-1;
        }
        int add = ScriptM.Formula<int>("CALC_SUBLIME_GROWTH_ADD", dungoenNum);
        // The second line shows remaining sublimes, SUBLIMED_MAX_NUM - sublimed: 1 before any
        // sublime, 0 after.
        btnLabel2.text =string.Format( "{0}\n{1}",string.Format(L.PetGrowth_10, add),string.Format(L.PetGrowth_11, SUBLIMED_MAX_NUM - sublimed) );
    }

    private void SetDesc()
    {
        label1.gameObject.SetActive(false);
        label2.gameObject.SetActive(true);
        label3.gameObject.SetActive(true);        
        label4.gameObject.SetActive(true);

        // Name color: a default tag for levels 0 to 3, then separate tags above 3, above 6 and
        // above 9.
        string color = "[d9d9d9]";
        if (evaluateLv > 9)
        {
            color = "[df624d]";
        }
        else if (evaluateLv > 6)
        {
            color = "[ffc75a]";
        }
        else if (evaluateLv > 3)
        {
            color = "[46bfb8]";
        }
        
        
        label2.text = string.Format("{0}{1}（{2}）", color, pet.GetName(),starNum());
        label3.text = string.Format("{0}{1} {2}", "[ffc75a]", L.PetGrowth_6, pet.QueryAttrib("growth_point"));
        // Skill total: a positive integer value adds itself, a mapping adds its level entry, and
        // any other value adds nothing.
        int petSkill = 0;
        LPCValue skillValue = pet.Query("skills");
        if (skillValue != null && skillValue.IsMapping)
        {
            foreach (LPCValue t in skillValue.AsMapping.Values)
            {
                if (t.IsInt && t.AsInt > 0)
                {
                    petSkill += t.AsInt;
                }
                else if (t.IsMapping && t.AsMapping["level"] != null)
                {
                    petSkill += t.AsMapping["level"].AsInt;
                }
            }
        }
        label4.text = string.Format("{0}{1} {2}", "[46bfb8]", L.PetGrowth_7, petSkill);
    }


    /// <summary>
    /// One star per config row, filled for the first evaluateLv rows and empty for the rest.
    /// </summary>
    private string starNum()
    {
        string star = string.Empty;
        for (int i = 0; i < GameConfig_pet_evaluate.instance.Count; i++)
        {
            if (i < evaluateLv)
            {
                star += '★';
            }
            else
            {
                star += '☆';
            }
        }
        return star;
    }

    /// <summary>
    /// Hides the half-body icon until its texture, named by halftId, arrives, then shows it at 0.4
    /// alpha.
    /// </summary>
    private void LoadHalfIcon()
    {
        if (halfIcon != null)
        {
            halfIcon.alpha = 0;
            ResourceCtr.DownLoad("Textures/monsterHalfIcon/monsterhalficon_" + halftId, (textureobj) =>
            {
                halfIcon.mainTexture = textureobj as Texture;
                halfIcon.alpha = 0.4f;
            }, ResourceCtr.PRIORITY.NORMAL, 0);
        }
    }
}
