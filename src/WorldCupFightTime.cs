/*
 * Refreshes a label every frame: it shows a bet countdown while betting is open, a fixed message
 * while the count time is still ahead, and nothing otherwise.
 */
using UnityEngine;
using Logic;

public class WorldCupFightTime : MonoBehaviour
{
    public UILabel freshTime;

	void Start () 
    {
	}

    void Update()
    {
        Scheduler.Call(() => {
                
            if (WorldCupM.IsBetTime())
            {
                string time = GetTimeDesc(WorldCupM.iStopBetTime - Communicate.ServerTime);
                freshTime.text = "[ffc75a]" + string.Format(L.WorldCupFight_3, time); ;
            }
            else if (WorldCupM.iCountTime > Communicate.ServerTime)
            {
                freshTime.text = "[ffc75a]" + L.WorldCupFight_4; ;
            }
            else
            {
                freshTime.text = string.Empty;
            }
        });
    }

    /// <summary>
    /// Splits seconds into total hours, minutes and seconds, two digits each: 3725 gives 01, 02 and
    /// 05. Zero or a negative value gives all zeros.
    /// </summary>
    private static string GetTimeDesc(int t)
    {
        if (t <= 0)
        {
            return "00：00：00";
        }

        int dd, hh, mm;
        dd = t / 3600;
        hh = t % 3600 / 60;
        mm = t % 3600 % 60;
        return string.Format("{0}：{1}：{2}", dd.ToString("D2"), hh.ToString("D2"), mm.ToString("D2"));
    }
}
