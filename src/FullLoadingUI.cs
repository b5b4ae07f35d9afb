/*
 * A persistent full-screen loading screen for ZipBundleCtr bundle downloads. StartDownLoad picks a
 * bundle from the step, shows the screen and starts the tip and icon coroutines, or enters the
 * room directly when no download begins. Update then polls ZipBundleCtr every frame for download
 * progress, unpack progress and the final result. On success it hides itself and enters the room
 * if the step and NewBie.Step allow it, and on error it alerts and auto-quits. The static instance
 * is set in Awake, which has to run before StartDownLoad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FullLoadingUI : MonoBehaviour 
{
    public static FullLoadingUI instance = null;

    public UILabel progressClue;
    public UISprite totalProgress;
    public UISprite hideProgress;

    public LoadingTip tip;
    public UISprite icon1;
    public UISprite icon2;
    public string[] phoneNewbieStart;
    public string[] phoneFirstCombat;
    public string[] phoneNewbie1End;
    public string[] phoneCity;
    public string[] phoneFirstInstance;
    public enum Step
    {
        初始化,
        新手开始,
        第一次战斗,
        新手1结束,
        进入主城,
        第一次进入副本,
        进入试炼塔,
    }
    public Step step = Step.新手开始;
    private int ti;

    static Dictionary<string, bool> resources = new Dictionary<string, bool>();

    void Awake() 
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
        // Starts hidden; StartDownLoad is what turns it on.
        gameObject.SetActive(false);
    }

    void Update()
    {
        int totalBytes = 0;
        int downloadedBytes = 0;
        if (ZipBundleCtr.status == ZipBundleCtr.STATUS.完成)
        {
            // 下载结果
            if (string.IsNullOrEmpty(ZipBundleCtr.error))
            {            
                // 完成，进入游戏 
                instance.gameObject.SetActive(false);    
                // Same conditions as StartDownLoad's no-download path: 新手开始 always, 进入主城 needs
                // NewBie.Step at least 380, 进入试炼塔 needs it above 1700.
                if (step == Step.新手开始 || (step == Step.进入主城 && NewBie.Step >= 380) || (step == Step.进入试炼塔 && NewBie.Step > 1700))
                {
                    Client.MsgCB.DoEnterRoom();
                }
            }
            else
            {
                instance.gameObject.SetActive(false);
                App.alart.Show(ZipBundleCtr.error);
                // After an error the game quits on its own, with 5000 passed to AutoQuit.
                GameInitCtr.AutoQuit(5000);                
            }
        }
        else
        {
            totalBytes = ZipBundleCtr.totalBytes;
            // Forced to 1 when the total is unknown, so the divisions below never divide by zero.
            if (totalBytes == 0) totalBytes = 1;
            downloadedBytes = ZipBundleCtr.downloadedBytes;
            
            if (ZipBundleCtr.status == ZipBundleCtr.STATUS.解压中)
            {
                progressClue.text = string.Format(L.FullLoadingUI_4, ZipBundleCtr.unpackProgress);
            }
            else 
            {
                // The percentage is worked out in long, because downloadedBytes*100 would overflow
                // int past about 21 MB; 50 MB of 100 MB shows 50M, 100M, 50.
                progressClue.text = string.Format(L.FullLoadingUI_1, (downloadedBytes / 1024 / 1024) + "M", (totalBytes / 1024 / 1024) + "M", (downloadedBytes * 100L / totalBytes));
            }
            
            // The bar is 600 units wide at 100%, and icon1 rides its end from x -300 to 300;
            // halfway puts the bar at 300 and the icon at 0.
            totalProgress.transform.localScale = new Vector3((float)downloadedBytes / (float)totalBytes * 600, totalProgress.transform.localScale.y, totalProgress.transform.localScale.z);
            icon1.transform.localPosition = new Vector3(-300 + (float)downloadedBytes / (float)totalBytes * 600, icon1.transform.localPosition.y, icon1.transform.localPosition.z);
        }
                
        // After completion both counters are still 0, so this idle bar keeps animating then too.
        if (downloadedBytes <= totalBytes)
        {
            int value = (int)hideProgress.transform.localScale.x;
            // Grows about 200 units per second, truncated to whole units, and wraps at 600.
            value += (int)(Time.deltaTime * 200);
            value %= 600;
            hideProgress.transform.localScale = new Vector3(value, hideProgress.transform.localScale.y, hideProgress.transform.localScale.z);
            // icon2 follows the idle bar but never goes left of -260; a value of 20 places it at
            // -260 instead of -280.
            icon2.transform.localPosition = new Vector3(Mathf.Max(-260, -300 + value), icon2.transform.localPosition.y, icon2.transform.localPosition.z);
        }		
	}

    public static void StartDownLoad()
    {
        if(instance.step == Step.进入主城)
        {
            // When DownLoad returns false no screen is shown, and the room is entered only if the
            // newbie threshold is met.
            if(!ZipBundleCtr.DownLoad(ZipBundleCtr.STEP.主城))
            {
                if (NewBie.Step >= 380)
                {
                    Client.MsgCB.DoEnterRoom();
                }
                return;
            }
        }
        else if (instance.step == Step.进入试炼塔)
        {
            if (!ZipBundleCtr.DownLoad(ZipBundleCtr.STEP.试炼塔))
            {
                if (NewBie.Step > 1700)
                    Client.MsgCB.DoEnterRoom();
                return;
            }
        }
                
        else
        {
            Client.MsgCB.DoEnterRoom();
            return;
        }
        instance.ti = Logic.GameUtil.Tick;
        // Activated before the coroutines start, because Unity can't start a coroutine on an
        // inactive object.
        instance.gameObject.SetActive(true);
        instance.StartCoroutine(instance.UpdateTip());
        instance.StartCoroutine(instance.PlayIcon());
    }

    static void Download(string path)
    {
        // Both the success and failure hooks mark the path as done in resources, so a failed load
        // still counts as finished.
        ResourceCtr.DownLoad(path, new ResourceCtr.DownLoadHook(delegate (UnityEngine.Object ob)
        {
            resources[path] = true; 
        }), new ResourceCtr.DownLoadHook(delegate (UnityEngine.Object ob)
        {
            resources[path] = true; 
        }), ResourceCtr.PRIORITY.HIGHT, 0);
    }

    // 定时更新提示
    IEnumerator UpdateTip()
    {
        while(true)
        {
            // Shows a new random tip every 5 seconds while active.
            tip.SetupLoadingTip();
            yield return new WaitForSeconds(5);
        }
    }

    // 定时更新图标
    IEnumerator PlayIcon()
    {
        while(true)
        {
            // Swaps both icons between frames 1 and 2 every 0.2 seconds.
            for(int i=1; i<=2; i++)
            {
                icon1.spriteName = "小天使" + i;
                icon2.spriteName = "小恶魔" + i;
                yield return new WaitForSeconds(0.2f);
            }
        }
    }
}
