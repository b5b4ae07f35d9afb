/**
 * 此为副本星魂庆功屏幕动画.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Logic;
using Logic.LPC;
using UnityEngine;

/// <summary>
/// Runs the celebration screen for an instance. On start, its object grows from magicFactor times
/// its scale back to full scale. OnMsgComming then reads the instance score, sets the three rating
/// icons, and offers a Facebook share.
/// </summary>
public class MagicAnim : MonoBehaviour
{
    private static string shareLink = "http://share.example";
    private static string linkCaption = "http://share.example";
    /// <summary>
    /// Six localized descriptions, built once when the class is first used. Share picks one at
    /// random for each share.
    /// </summary>
    private static List<string> linkDes = new List<string>()
    {
        L.Share_6,L.Share_7,L.Share_8,L.Share_9,L.Share_10,L.Share_11
    };

    /// <summary>
    /// 需要产生动画的对象
    /// </summary>
    public GameObject perfectIcon;
    public GameObject advIcon;
    public GameObject normalIcon;

    /// <summary>
    /// Both values are in seconds. The scale tween uses them, and _go uses them to time its icon
    /// change.
    /// </summary>
    public float magicDelay = 0.1f;
    public float magicTime = 0.2f;
    /// <summary>
    /// 用于action的可视参数
    /// </summary>
    public float magicFactor;
    /// <summary>
    /// easeOutBack overshoots the target scale slightly before settling.
    /// </summary>
    public iTween.EaseType magicAnimType = iTween.EaseType.easeOutBack;

    /// <summary>
    /// orginMagicScale is the starting scale and destMagicScale is the object's original scale,
    /// captured in Start.
    /// </summary>
    private Vector3 orginMagicScale;
    private Vector3 destMagicScale;


    public static MagicAnim instance; //此类的静态实例

    public void OnMsgComming()
    {
        // If there is no score result, no icons change and no share prompt appears.
        LPCValue val = InstanceM.GetInstanceScore();

        
        if (val == null) return;
        // Both mappings are keyed by the localized names L.InstanceReport_5, _6 and _7, one for
        // each rating.
        LPCMapping old_value = val.AsMapping["old_value"].AsMapping;
        LPCMapping new_value = val.AsMapping["new_value"].AsMapping;
        
        string instanceName = val.AsMapping["instance"].AsString; //这个才是副本的名字~
        


        // For each rating, the rule is the same. If it was already earned before, its sprite is
        // set at once. If it is newly earned (new value 1), the sprite is set later by _go.
        // Otherwise the icon is left unchanged.
        if (old_value[L.InstanceReport_5].AsInt != 0)
            normalIcon.GetComponent<UISprite>().spriteName = "蓝";
        else if (new_value[L.InstanceReport_5].AsInt == 1)
            Coroutine.DispatchService(_go(normalIcon), gameObject);

        if (old_value[L.InstanceReport_6].AsInt != 0)
            advIcon.GetComponent<UISprite>().spriteName = "白";
        else if (new_value[L.InstanceReport_6].AsInt == 1)
            Coroutine.DispatchService(_go(advIcon), gameObject);

        if (old_value[L.InstanceReport_7].AsInt != 0)
            perfectIcon.GetComponent<UISprite>().spriteName = "金";
        else if (new_value[L.InstanceReport_7].AsInt == 1)
            Coroutine.DispatchService(_go(perfectIcon), gameObject);

        // The share prompt is started whenever a score result exists, whatever the ratings are.
        Coroutine.DispatchService(_share(instanceName), gameObject);
    }



    void Start()
    {
        Scheduler.Call(delegate
                           {
                               // The current scale becomes the tween target. The start scale is
                               // that target times magicFactor, so scale 1 with a factor of 0.5
                               // grows from 0.5 to 1.
                               destMagicScale = new Vector3(gameObject.transform.localScale.x, gameObject.transform.localScale.y, gameObject.transform.localScale.z);
                               orginMagicScale = destMagicScale * magicFactor;

                               gameObject.transform.localScale = orginMagicScale;
                               // Each iTween update calls OnMagicEventHandler by name with the
                               // interpolated Vector3.
                               iTween.ValueTo(gameObject, iTween.Hash(new object[]{
                                                                          "delay", magicDelay,
                                                                          "from", orginMagicScale,
                                                                          "to", destMagicScale,
                                                                          "easetype", magicAnimType,
                                                                          "onupdate", "OnMagicEventHandler",
                                                                          "time", magicTime}
                               ));

                               // Runs in the same delegate right after the tween is set up, so
                               // icon changes and the share prompt are timed from that point.
                               OnMsgComming();
                           }
            );
    }

    void OnMagicEventHandler(Vector3 size)
    {
        gameObject.transform.localScale = size;
    }

    IEnumerator _go(GameObject ob)
    {
        // The wait is (delay + time + 0.5 s) in milliseconds. With the defaults, 0.1 + 0.2 + 0.5
        // gives 800 ms, so the icon changes after the pop-in has finished.
        yield return new WaitForMSeconds((magicDelay + magicTime + 0.5f) * 1000);

        if (ob == normalIcon)
            normalIcon.GetComponent<UISprite>().spriteName = "蓝";
        else if (ob == advIcon)
            advIcon.GetComponent<UISprite>().spriteName = "白";
        else if (ob == perfectIcon)
            perfectIcon.GetComponent<UISprite>().spriteName = "金";
    }

    /// <summary>
    /// 庆功tips.
    /// </summary>
    /// <param name="instanceName"></param>
    /// <returns></returns>
    private IEnumerator _share(string instanceName)
    {
        yield return new WaitForMSeconds(200);
        // Without a Facebook login, the share prompt is skipped entirely.
        if (!FB.IsLoggedIn) yield break;

        // This mapping is passed to the dialog as its reward argument: bind_gem with amount 30.
        LPCValue reward = LPCValueFactory.CreateMapping();
        reward.AsMapping.Add("bonus_type", LPCValueFactory.Create("bind_gem"));
        reward.AsMapping.Add("amount", LPCValueFactory.Create(30));
        MenuFactory.ShowBoolDialog(L.Share_1, "", string.Format(L.Share_2, instanceName), "", L.Share_3, L.Share_4, reward, false,
                                 (d) => Share(instanceName, d), null, null);
    }

    //自动弹出的分享
    void Share(string instanceName, GameObject dialog)
    {
        // Random.Range with int arguments excludes the upper bound, so any index from 0 to Count-1
        // can be picked.
        FaceBookApi.Share(shareLink, instanceName, L.Share_5, linkDes[UnityEngine.Random.Range(0, linkDes.Count)], linkCaption, (o) =>
        {
            // The callback result is cast to bool. On success, CmdFbShareBonus is sent with the
            // instance name and the dialog is destroyed; on failure, the dialog stays open.
            if ((bool)o)
            {
                Logic.Operation.CmdFbShareBonus.Go(instanceName);
                UnityEngine.Object.DestroyImmediate(dialog);
            }
        });
    }
}
