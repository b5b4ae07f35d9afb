/*
 * Unless the client is a full client, preloads instance rooms in the background, one room at a
 * time, nearest first. After the map is initialised and the player's model exists, each pass waits
 * until no HIGHT or NORMAL priority downloads are queued, plus 200 ms. It then builds rings of
 * rooms by link distance from the player's room, up to 7 steps away, and pre-downloads the first
 * room that is not yet checked and not yet downloaded. A pass that starts nothing waits 5 s.
 */
using System.Collections;
using System.Collections.Generic;
using Logic;
using UnityEngine;

public class InstanceIdleDownload : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
        if (!GameSetting.FullClient)
        {
            Coroutine.DispatchService(_Download(), gameObject);
        }
	}

    IEnumerator _Download()
    {
        while (!InstanceMap.bInit)
        {
            yield return null;
        }
        while (CharModel.FindModel(ME.GetRid()) == null)
        {
            yield return null;
        }

        List<int> checks = new List<int>();
        Dictionary<int, InstanceRoom> rooms = InstanceMap.FindRoom();

        while (true)
        {
            while (ResourceCtr.GetCount(ResourceCtr.PRIORITY.HIGHT) > 0 || ResourceCtr.GetCount(ResourceCtr.PRIORITY.NORMAL) > 0)
            {
                yield return null;
            }

            yield return new WaitForMSeconds(200f);

            int rno = InstanceMap.GetModelRno();
            if (!rooms.ContainsKey(rno))
            {
                continue;
            }

            // Ring i holds the links of ring i-1 that are not in ring i or ring i-1, so rooms two
            // steps back can return. Example: chain 1-2-3 from room 1 gives {1}, {2}, {1,3}; the
            // checks list then skips the repeated 1.
            List<int>[] list = new List<int>[8];
            for (int i = 0; i < list.Length; i++)
            {
                list[i] = new List<int>();
            }

            list[0].Add(rno);
            
            for (int i = 1; i < 8; i++)
            {
                foreach (int tmp in list[i - 1])
                {
                    foreach (int n in InstanceM.GetLogicMap(tmp))
                    {
                        if (list[i].Contains(n) || list[i - 1].Contains(n))
                        {
                            continue;
                        }
                        list[i].Add(n);
                    }
                }
            }

            bool bDownloading = false;
            foreach (List<int> toChecks in list)
            {
                foreach (int tmp in toChecks)
                {
                    // checks lasts for the whole coroutine, so each room is looked at once only,
                    // even after the player moves to another room.
                    if (checks.Contains(tmp))
                    {
                        continue;
                    }

                    checks.Add(tmp);
                    if (!rooms.ContainsKey(tmp))
                    {
                        Debug.LogError("房间" + tmp + "不存在下载列表中");
                        continue;
                    }

                    if (rooms[tmp].HadDownload())
                    {
                        continue;
                    }

                    rooms[tmp].PreDownload();
                    bDownloading = true;
                    // Breaking out of both loops limits each pass to starting a single download.
                    break;
                }

                if (bDownloading)
                {
                    break;
                }
            }

            if (!bDownloading)
            {
                yield return new WaitForMSeconds(5000f);
            }
        }
    }
}
