/*
 * Lets the player pick whose shortcuts are edited: the player character or up to two characters
 * from the guard page, shown as pet icons. Awake collects the two rids from the baggage and loads
 * the icons, and Start wires the click handlers and selects the player. Selecting writes the rid
 * to the static selectObRid, which the skill list and ShortcutInfo read. It also hands the rid to
 * ShortcutPanel.SetOwner and rebuilds the list when the skill category is active. OnDestroy clears
 * selectObRid.
 */
using UnityEngine;
using Logic;

public class ShortcutPlayerControl : MonoBehaviour
{

    public ShortcutBaggage baggage;
    public ShortcutPanel shortcutPanel;

    public GameObject playerIconOb;

    public bool petSelect = true;
    public GameObject petIconOb0 = null;
    public GameObject petIconOb1 = null;
    /// <summary>
    /// Rids of the first two Char objects on the guard page; an entry stays empty when no such
    /// object exists.
    /// </summary>
    private string[] petRid = { string.Empty, string.Empty };

    public static string selectObRid = string.Empty;


    void Awake()
    {
        Scheduler.Call(() =>
        {
        SetCharIcon();
        }
        );
    }

    void Start()
    {

        Scheduler.Call(() =>
        {
        CButton button = playerIconOb.GetComponent<CButton>();
        if (button == null)
            button = playerIconOb.AddComponent<CButton>();

        button.ClickHandler += ClickHandler;

        // A pet icon gets a handler only when pet selection is on and a rid was found for it.
        if (petSelect && petRid[0] != string.Empty)
        {
            button = petIconOb0.GetComponent<CButton>();
            if (button == null)
                button = petIconOb0.AddComponent<CButton>();

            button.ClickHandler += ClickHandler;
        }

        if (petSelect && petRid[1] != string.Empty)
        {
            button = petIconOb1.GetComponent<CButton>();
            if (button == null)
                button = petIconOb1.AddComponent<CButton>();

            button.ClickHandler += ClickHandler;
        }


        SelectChar(playerIconOb);
        }
        );

    }

    /// <summary>
    /// Cleared so that the next SelectChar does not find the old rid and return early.
    /// </summary>
    void OnDestroy()
    {
        selectObRid = string.Empty;
    }

    void ClickHandler(GameObject ob)
    {
        SelectChar(ob);
    }


    /// <summary>
    /// Icons load asynchronously, and each callback checks that its target still exists. The second
    /// pet is handled only when the first pet's rid is set and resolves to a Char.
    /// </summary>
    private void SetCharIcon()
    {
        SetChar();

        //char
        int style = ME.user.Query<int>("style");

        ResourceCtr.DownLoad(TextureLoader.GetPlayerSmallIcon(style),
                (Object texture) =>
                {
                    if (playerIconOb == null)
                        return;
                    playerIconOb.transform.Find("icon").renderer.material.mainTexture = texture as Texture;
                }
                 , ResourceCtr.PRIORITY.NORMAL);

        if (petRid[0] == string.Empty)
            return;

        Char ob = Rid.FindObjectByRid(petRid[0]) as Char;
        if (ob == null)
            return;

        int monsterId = ob.Query<int>("class_id");

        ResourceCtr.DownLoad(TextureLoader.GetMonsterIconbyClassId(monsterId),
                (Object texture) =>
                {
                    if (petIconOb0 != null)
                        petIconOb0.transform.FindChild("icon").renderer.material.mainTexture = texture as Texture;
                }
                 , ResourceCtr.PRIORITY.NORMAL);

        //pet1
        if (petRid[1] == string.Empty)
            return;

        ob = Rid.FindObjectByRid(petRid[1]) as Char;
        if (ob == null)
            return;

        monsterId = ob.Query<int>("class_id");

        ResourceCtr.DownLoad(TextureLoader.GetMonsterIconbyClassId(monsterId),
                (Object texture) =>
                {
                    if (petIconOb1 != null)
                        petIconOb1.transform.FindChild("icon").renderer.material.mainTexture = texture as Texture;
                }
                 , ResourceCtr.PRIORITY.NORMAL);




    }

    /// <summary>
    /// Walks the guard page by positions from GameUtil.MakePos(2, i) and keeps the rids of the
    /// first two Char objects; any later ones are ignored.
    /// </summary>
    private void SetChar()
    {
        int size = ME.user.baggage.GetPageSize((int)BaggageType.BAGGAGE_TYPE.GUARD);

        if (size == 0)
            return;

        for (int i = 0; i < size; i++)
        {
            string pos = GameUtil.MakePos(2, i);

            Logic.Property property = ME.user.baggage.GetCarryByPos(pos);

            if (property == null)
                continue;

            if (!(property is Char))
                continue;

            Char item = property as Char;

            string rid = item.Query<string>("rid");

            if (petRid[0] == string.Empty)
            {
                petRid[0] = rid;
            }
            else if (petRid[1] == string.Empty)
            {
                petRid[1] = rid;
            }
        }
    }

    /// <summary>
    /// Shows the "selected" child on the clicked icon and hides it on the others; missing icons or
    /// missing children are skipped.
    /// </summary>
    private void SetCharClickedStatus(GameObject clickedOb)
    {
        GameObject[] charIcons = new GameObject[] { playerIconOb, petIconOb0, petIconOb1 };

        foreach (GameObject item in charIcons)
        {
            if (item == null)
                continue;

            GameObject select = U3DUtil.FindChild(item, "selected");

            if (select == null)
                continue;

            if (item == clickedOb)
                select.SetActive(true);
            else
                select.SetActive(false);
        }
    }

    //选择角色
    private void SelectChar(GameObject ob)
    {
        string rid = string.Empty;
        if (ob == playerIconOb)
        {
            rid = Logic.ME.GetRid();
        }
        else if (ob == petIconOb0)
        {
            rid = petRid[0];
        }
        else if (ob == petIconOb1)
        {
            rid = petRid[1];
        }

        // An unknown object leaves rid empty and is ignored, and so is a click on the character
        // that is already selected.
        if (rid == string.Empty || selectObRid == rid )
            return;

        SetCharClickedStatus(ob);
        selectObRid = rid;

        shortcutPanel.SetOwner(rid);

        // The list is rebuilt only for the skill category, since only OpenSkill depends on the
        // selected character.
        if (ShortcutTypeControl.selectedType == ShortcutType.skill)
            baggage.OpenBaggage();
    }
}
