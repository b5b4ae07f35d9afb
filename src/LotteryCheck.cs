/*
 * Runs a persistent polling loop that opens the raffle screen when the player is in game, has the
 * LOTTERY status, no scene is loading and neither the raffle nor the report UI is open. After
 * these pass, it waits about two more seconds and checks them again. It also requires that no
 * high-priority resource downloads are queued before calling OpenRaffle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LotteryCheck : MonoBehaviour
{
    void Awake()
    {
        // The object survives scene loads, so polling continues across scenes.
        DontDestroyOnLoad(gameObject);
        Coroutine.DispatchService(Check());
    }
	
	IEnumerator Check () 
    {
        while (true)
        {
            // Conditions are checked about once per second.
            yield return new WaitForMSeconds(1000);
            if(!Logic.ME.isInGame || !Logic.ME.user.status.CheckStatus("LOTTERY"))
                continue;
            if (SceneM.IsLoading)
                continue;
            if (InstanceRaffleUI.instance != null || ComfirmReport.instance != null)
                continue;

            // Yields a frame and then 2000 ms, so the game state can settle before the second
            // check.
            yield return null;
            yield return new WaitForMSeconds(2000);

            // Everything is checked again, because the status, loading state or open UIs may have
            // changed during the wait.
            if (!Logic.ME.isInGame || !Logic.ME.user.status.CheckStatus("LOTTERY"))
                continue;
            if (InstanceRaffleUI.instance != null || ComfirmReport.instance != null || SceneM.IsLoading)
                continue;
            // Pending high-priority downloads postpone the raffle to a later pass.
            if (ResourceCtr.GetCount(ResourceCtr.PRIORITY.HIGHT) > 0)
                continue;

            // The loop keeps running after opening. Later passes are skipped while
            // InstanceRaffleUI.instance or ComfirmReport.instance is set.
            WorldMapOpenStandalon.OpenRaffle();

        }
    }


}
