/*
 * Drives the tournament top-ten panel: the round, own rank, the last fight result against a named
 * rival, and ten rows. Awake clones the template itemPrefab ten times with a TournamentTopItem
 * each, and loads the player's portrait. SetData sorts top_info by each entry's first element and
 * gives row i the i-th entry or null. Closing hides the panel and, if the tournament has finished,
 * replaces the fight UI with the tournament UI.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using static Logic.Operation;
using Logic.LPC;
using Logic;

public class TournamentTop : MonoBehaviour
{
	public UILabel			roundLabel;
	public UILabel			resultLabel;
	public UILabel			rankLabel;
	public GameObject		itemPrefab;
	public GameObject		closeBtn;
		
	public UITexture 		icon;

	List<GameObject>		items = new List<GameObject>();

	void Awake()
	{
		// Ten rows match the fixed loop count in SetData; both counts must change together.
		for (int i = 0; i < 10; i++)
		{
			GameObject item = GameObjectLoader.InstantiateLayer(itemPrefab, itemPrefab.transform.parent );
			item.name = "item" + i;
			item.SetActive(true);
			item.AddComponent<TournamentTopItem>();
			items.Add(item);
		}
		// Reposition is needed so the grid lays out the newly added rows.
		itemPrefab.transform.parent.GetComponent<UIGrid>().Reposition();

		closeBtn.GetComponent<CButton>().ClickHandler
        += delegate(GameObject sender)
        {
            gameObject.SetActive(false);

            // 这里 再弹出结束界面 需要重新判定一下
			if (TournamentM.IsFinished())
            {
                ResourceCtr.DownLoad(
                    "prefabs/Tournament/TournamentUI",
                    delegate( UnityEngine.Object prefab )
                    {
                        if( TournamentFight.singleton != null )
                            Destroy( TournamentFight.singleton.gameObject );

                        GameObjectLoader.Instantiate( prefab as UnityEngine.GameObject, GameObject.Find("/新界面").transform );                
                    },
                    ResourceCtr.PRIORITY.HIGHT
                );
            }
        };

		ResourceCtr.DownLoad
		(	TextureLoader.GetMyPortraitIcon(),
			delegate(UnityEngine.Object ob)
			{
				if (icon != null)
					icon.mainTexture = ob as Texture;
			}
		);
	}

	public void SetData(LPCValue data)
	{
		if (data == null)
		{
			// Null data shows round 1 and rank 0.
			roundLabel.text = "[ffc75a]" + string.Format(L.TournamentTop_4, 1);
			rankLabel.text = "0";
			resultLabel.text = string.Empty;
		}
		else
		{
			roundLabel.text = "[ffc75a]" + string.Format(L.TournamentTop_4, data.AsMapping["round"].AsInt);
			rankLabel.text = data.AsMapping["ranking"].AsInt.ToString();
            int result = data.AsMapping["combat_result"].AsInt;
            if (data.AsMapping["rival_name"].IsString && !string.IsNullOrEmpty( data.AsMapping["rival_name"].AsString ))
            {
                // A result of 0 uses TournamentTop_1 and 1 uses TournamentTop_2. Any other value
                // leaves the previous text in place.
                if (result == 0)
                    resultLabel.text = string.Format("[ffc75a]" + L.TournamentTop_1, "[b6ff83]", data.AsMapping["rival_name"].AsString);
                else if (result == 1)
                    resultLabel.text = string.Format("[ffc75a]" + L.TournamentTop_2, "[b6ff83]", data.AsMapping["rival_name"].AsString);
            }
            else
            {
                resultLabel.text = string.Empty;
            }

			LPCValue top_info = data.AsMapping["top_info"];
			// Sorts ascending by element 0; for example, entries starting 3, 1, 2 come out as 1,
			// 2, 3.
			List<LPCValue> list = GameUtil.SortLPCArray( top_info.AsArray, 
				delegate(LPCValue x, LPCValue y)
				{
					if (x.AsArray[0].AsInt < y.AsArray[0].AsInt)
						return -1;
					else if (x.AsArray[0].AsInt > y.AsArray[0].AsInt)
						return 1;
					else
						return 0;
				}
			);
			// With fewer than ten entries the remaining rows get null and are blanked; entries
			// beyond ten are not shown.
			for (int i = 0; i < 10; i++)
			{
				LPCValue v = null;
				if (i < list.Count)
					v = list[i];

				GameObject item = items[i];
				item.GetComponent<TournamentTopItem>().SetData(v);
			}
		}
	}
}
