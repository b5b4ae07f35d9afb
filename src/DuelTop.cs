/*
 * Ranking panel. Awake creates ten rows next to itemPrefab, sets the round and rank labels, fills
 * the rows from DuelM.topInfo, makes the close button deactivate the panel, and loads the player's
 * own portrait. OnEnable refills the rows each time the panel is activated. SetData gives tied
 * entries a shared rank.
 */
using UnityEngine;
using Logic;
using System.Collections.Generic;

public class DuelTop : MonoBehaviour
{
    public UILabel roundLabel;
    public UILabel resultLabel;
    public UILabel rankLabel;

    public GameObject itemPrefab;
    public GameObject closeBtn;

    public UITexture icon;
    private List<GameObject> items = new List<GameObject>();

    void Awake()
    {
        for (int i = 0; i < 10; ++i)
        {
            // Clones go under the prefab's parent, which holds the UIGrid repositioned below.
            GameObject item = GameObjectLoader.InstantiateLayer(itemPrefab,itemPrefab.transform.parent);
            item.name = "item"+i;
            item.SetActive(true);
            item.AddComponent<DuelTopItem>();
            items.Add(item);
        }

        roundLabel.text = string.Format(L.DuelTop_1, DuelM.GetDeulStep());
        rankLabel.text = string.Format(L.DuelTop_2);
        itemPrefab.transform.parent.GetComponent<UIGrid>().Reposition();

        SetData();

        closeBtn.GetComponent<CButton>().ClickHandler += (GameObject sender) =>
        {
            gameObject.SetActive(false);
        };

        ResourceCtr.DownLoad(TextureLoader.GetMyPortraitIcon(), delegate(Object ob) 
        {
            if (icon != null) {
                icon.mainTexture = ob as Texture;
            }
        });
    }

    /// <summary>
    /// Unity calls Awake before OnEnable, so the rows exist when this first runs.
    /// </summary>
    void OnEnable()
    {
        SetData();
    }

    public void SetData()
    {
        Logic.LPC.LPCValue info = DuelM.topInfo;
        // Info that is null or not an array leaves the rows as they were.
        if (info == null || !info.IsArray) { return; }

        // Rows whose step, win and lose all equal the previous row's share its rank, and the next
        // different row skips ahead by the size of the tie. Example: two tied rows followed by a
        // different row get 1, 1, 3.
        int rank = 0;
        int tiedCount = 1;
        for (int i = 0; i < 10; ++i)
        {
            Logic.LPC.LPCValue p = null;
            if (i < info.AsArray.Count) 
            {
                p = info.AsArray[i];
            }

            GameObject item = items[i];
            if (i > 0 && p != null)
            {
                // i-1 is within range here because p was only set when i is below the count.
                Logic.LPC.LPCValue previous = info.AsArray[i - 1];
                if (previous.AsMapping["step"].AsInt != p.AsMapping["step"].AsInt
                    || previous.AsMapping["win"].AsInt != p.AsMapping["win"].AsInt
                    || previous.AsMapping["lose"].AsInt != p.AsMapping["lose"].AsInt)
                {
                    rank += tiedCount;
                    tiedCount = 1;
                }
                else
                {
                    tiedCount++;
                }
            }
            else 
            {
                // Runs for the first row and for empty rows. Empty rows get a rank, but
                // DuelTopItem clears them, so it is not shown.
                rank += tiedCount;
                tiedCount = 1;
            }
            item.GetComponent<DuelTopItem>().SetData(p, rank);
        }
    }
}
