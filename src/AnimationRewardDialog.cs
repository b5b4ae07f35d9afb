using UnityEngine;
using Logic.LPC;

/// <summary>
/// Dialog that reveals the items of a draw (summons: type 1 money, 2 gems; enchant material
/// boxes: ENCHANTMENT_MONEY, ENCHANTMENT_GEM) one AnimationRewardItem each, with the cost of
/// drawing again; the again button calls the caller's repeat, the close button closes it. One is
/// open at a time (instance).
/// </summary>
public class AnimationRewardDialog : MonoBehaviour
{
    public const int ENCHANTMENT_MONEY = 3;
    public const int ENCHANTMENT_GEM = 4;

    public delegate void AgainCallback();

    public static AnimationRewardDialog instance;

    public UIGrid grid;
    public GameObject itemPrefab;
    public UILabel costLabel;
    public CButton againBtn;
    public CButton closeBtn;

    private AgainCallback again;

    public static void ShowFrame(int type, LPCValue result, int cost, AgainCallback again)
    {
        if (instance == null)
        {
            GameObject prefab = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/dialog/AnimationRewardDialog");
            GameObjectLoader.InstantiateLayer(prefab, GameObject.Find("Model").transform);
        }
        instance.Show(type, result, cost, again);
    }

    void Awake()
    {
        instance = this;
        againBtn.ClickHandler += delegate(GameObject sender)
        {
            if (again != null)
            {
                again();
            }
        };
        closeBtn.ClickHandler += delegate(GameObject sender)
        {
            Destroy(gameObject);
        };
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    void Show(int type, LPCValue result, int cost, AgainCallback again)
    {
        this.again = again;
        costLabel.text = cost.ToString();
        // The slots of the last draw are reused; missing ones are added.
        int count = result == null || !result.IsArray ? 0 : result.AsArray.Count;
        string bonusType = type == ENCHANTMENT_MONEY || type == ENCHANTMENT_GEM ? "enchant" : "evocation";
        for (int i = 0; i < count; i++)
        {
            Transform slot = i < grid.transform.childCount ? grid.transform.GetChild(i) : GameObjectLoader.InstantiateLayer(itemPrefab, grid.transform).transform;
            slot.gameObject.SetActive(true);
            AnimationRewardItem item = slot.GetComponent<AnimationRewardItem>();
            item.Reset();
            item.SetItem(result.AsArray[i], bonusType);
        }
        for (int i = count; i < grid.transform.childCount; i++)
        {
            grid.transform.GetChild(i).gameObject.SetActive(false);
        }
        grid.Reposition();
    }
}
