/*
 * Picks a fight UI prefab by checking the user's status in the order ARENA, TOURNAMENT, CROSS,
 * DUEL, where the first match wins. Once downloaded, the prefab is instantiated under this object
 * and this component removes itself.
 */
using UnityEngine;
using Logic;

public class TournamentScene : MonoBehaviour {

	void Awake()
	{
        string path = string.Empty;
        if (ME.user.status.CheckStatus("ARENA"))
            path = "prefabs/Arena/ArenaUI";
        else if (ME.user.status.CheckStatus("TOURNAMENT"))
            path = "prefabs/Tournament/TournamentFightUI";
        else if (ME.user.status.CheckStatus("CROSS"))
            path = "prefabs/CrossWar/ui_CrossWar";
        else if (ME.user.status.CheckStatus("DUEL"))
            path = "prefabs/Duel/ui_DuelFight";

        ResourceCtr.DownLoad
        (path,
            delegate(UnityEngine.Object prefab)
            {
                // With no matching status the path stays empty and the callback does nothing. this
                // == null covers an object destroyed during the download.
                if (this == null || string.IsNullOrEmpty(path))
                    return;

                GameObjectLoader.Instantiate(prefab as GameObject, transform);
                Destroy(this);
            },
            ResourceCtr.PRIORITY.HIGHT
        );
	}
}
