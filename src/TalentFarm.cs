/*
 * Shows the talent farm, one fruit object per slot of the user's talent_farm array. Integer values
 * 1 to 4 pick a label and a sprite, and 0 hides the slot. UpdateFruit runs at start and whenever
 * talent_farm triggers, and it counts the shown fruit for Update. Update either clears the title
 * clue once the count reaches MAX_COUNT or shows a time span built from the server hour. Clicking
 * a fruit plays a local fade and floating hint and sends the fruit's 1-based slot number to the
 * server.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TalentFarm : MonoBehaviour
{
    //果树
    public List<GameObject> fruits;
    /// <summary>
    /// When fruitCount reaches this value the title clue is cleared instead of showing the time.
    /// </summary>
    private const int MAX_COUNT = 8;
    //按钮
    public Texture returnBtn;

    private ScrollInfoPanel infoPanel;
    private CommonTitle title;

    //标题
    public Texture titleIcon;
    //属性
    public Texture talentIcon;

    //果子标签
    public GameObject fruitLabel;

    private int fruitCount;

    void Awake()
    {
        Scheduler.Call(delegate
        {
            foreach (GameObject fruit in fruits)
            {
                // Each fruit gets its click handler and effects once here, and starts hidden until
                // UpdateFruit reads the farm data.
                fruit.AddComponent<CButton>().ClickHandler += FruitClicked;
                fruit.AddComponent<CButtonLightEffect>();
                fruit.AddComponent<ButtonClickEffect>();
                RandomEffectCtr.StartRandomShow(fruit);
                fruit.SetActive(false);
            }
            //滚动文档面板初始化
            GameObject panel = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/InfoPanel");
            GameObject newPanel = GameObjectLoader.InstantiateLayer(panel, this.transform.FindChild("Panel"));
            infoPanel = newPanel.GetComponent<ScrollInfoPanel>();
            infoPanel.AddAttribInfo("talent", talentIcon);

            infoPanel.AddButton(returnBtn, delegate(int index)
            {
                WorldMapControl.Show();
            });
            //title初始化
            GameObject badge = ResourceLoader<GameObject, DefaultParser>.RawObject("prefabs/Title");
            newPanel = GameObjectLoader.InstantiateLayer(badge, this.transform.FindChild("Panel"));
            title = newPanel.GetComponent<CommonTitle>();
            title.SetTitle(titleIcon, L.TalentFarm_1, L.TalentFarm_2);
            ShowScrollInfo();
            
            // Removed by the same name in OnDestroy while still in game.
            Logic.ME.user.dbase.RegisterTriggerField("TalentFarm", new string[] { "talent_farm" }, new Task(delegate(object para, object[] list)
            {
                UpdateFruit();
            }));
            UpdateFruit();
        });
    }

    void OnDestroy()
    {
        Scheduler.Call(delegate
        {
            if (Logic.ME.isInGame)
            {
                Logic.ME.user.dbase.RemoveTriggerField("TalentFarm");
            }
        });
    }

    void Update()
    {
        Scheduler.Call(delegate
        {
            if (fruitCount >= MAX_COUNT)
            {
                title.ChangeClue(string.Empty);
            }
            else
            {
                System.DateTime serverBaseTime = Logic.GameUtil.GetServerTime(Logic.Communicate.ServerTime);
                // The time span comes from GameUtil for today's hour serverBaseTime.Hour + 1, so
                // at 14:20 it is built for hour 15. Each colon in its text is replaced by
                // L.TalentFarm_4.
                System.TimeSpan delta = Logic.GameUtil.GetTimeSpan(Logic.GameUtil.GetTodayTime(serverBaseTime.Hour + 1));
                title.ChangeClue(string.Format(L.TalentFarm_3, "[ffc75a]", delta.ToString().Replace(":", L.TalentFarm_4)));
            }
        });
    }

    private void ShowScrollInfo()
    {
        List<string> strs = new List<string>();
        strs.Add("[ffc75a]" + L.TalentFarm_5);
        strs.Add("[ffc75a]" + L.TalentFarm_6);
        strs.Add(" ");
        // The four lines coloured d9d9d9, 46bfb8, ffc75a and e4751b use the same colours as the
        // four fruit names in FruitClicked.
        strs.Add("[d9d9d9]" + L.TalentFarm_7);
        strs.Add("[46bfb8]" + L.TalentFarm_8);
        strs.Add("[ffc75a]" + L.TalentFarm_9);
        strs.Add("[e4751b]" + L.TalentFarm_10);

        infoPanel.UpdateText(strs);
    }

    private void UpdateFruit()
    {
        Logic.LPC.LPCValue lpc = GetFruitFarm();
        // Data that is missing, not an array, or of a different length than fruits is ignored,
        // leaving the fruit and fruitCount as they were.
        if (lpc == null || !lpc.IsArray || lpc.AsArray.Count != fruits.Count)
        {
            return;
        }
        fruitCount = 0;
        //果实更新
        for (int i = 0; i < lpc.AsArray.Count; i++)
        {
            GameObject go = fruits[i];
            if (go == null)
                continue;
            // go is declared inside the loop, so each callback keeps its own fruit. The effect is
            // downloaded and added under every slot on each update, whether the slot is shown or
            // not.
            ResourceCtr.DownLoad("EffectPrefabs/ef_ui_015", delegate(Object effect)
            {
                if (go != null)
                    GameObjectLoader.InstantiateLayer(effect as GameObject, go.transform);
            }, ResourceCtr.PRIORITY.NORMAL);

            // A non-integer or 0 entry hides the slot and is not counted.
            if (lpc.AsArray[i].IsInt == false || lpc.AsArray[i].AsInt == 0)
            {
                go.SetActive(false);
            }
            else
            {
                // The fruit is counted before the checks below. A fruit without a FruitOb child or
                // with an unlisted type still counts toward MAX_COUNT, and its visibility is left
                // unchanged.
                ++fruitCount;
                int type = lpc.AsArray[i].AsInt;
                if (U3DUtil.FindChild(go, "FruitOb") == null)
                {
                    continue;
                }
                UISprite fruitOb = U3DUtil.FindChild(go, "FruitOb").GetComponent<UISprite>();
                switch (type)
                {
                    case 0:
                        go.SetActive(false);
                        break;
                    case 1:
                        go.SetActive(true);
                        go.GetComponentInChildren<UILabel>().text = "[ffc75a]" + L.TalentFarm_11;
                        fruitOb.spriteName = "果实（白）";
                        break;
                    case 2:
                        go.SetActive(true);
                        go.GetComponentInChildren<UILabel>().text = "[ffc75a]" + L.TalentFarm_13;
                        fruitOb.spriteName = "果实（蓝）";
                        break;
                    case 3:
                        go.SetActive(true);
                        go.GetComponentInChildren<UILabel>().text = "[ffc75a]" + L.TalentFarm_15;
                        fruitOb.spriteName = "果实（金）";
                        break;
                    case 4:
                        go.SetActive(true);
                        go.GetComponentInChildren<UILabel>().text = "[ffc75a]" + L.TalentFarm_17;
                        fruitOb.spriteName = "果实（暗金）";
                        break;
                }
                fruitOb.MakePixelPerfect();
            }
        }
    }

    private Logic.LPC.LPCValue GetFruitFarm()
    {
        return Logic.ME.user.Query("talent_farm");
    }

    private void FruitClicked(GameObject sender)
    {     
        // 音效
        SoundPlay.Play("ef_btn_001");
        // The index in fruits is the slot, and the server command gets it plus one, so the third
        // fruit sends 3.
        int id = fruits.IndexOf(sender);
        Vector3 pos = sender.transform.localPosition;
        // A copy fades away in place of the fruit, which is hidden at once so it cannot be clicked
        // again.
        GameObject go = GameObjectLoader.InstantiateLayer(sender, sender.transform.parent);
        sender.SetActive(false);
        Coroutine.DispatchService(StartFade(go), this.gameObject);
        Logic.LPC.LPCValue lpc = GetFruitFarm();
        // The hint label is placed at the fruit's local position under the same parent and then
        // floats up.
        GameObject hint = GameObjectLoader.InstantiateLayer(fruitLabel, sender.transform.parent);
        hint.transform.localPosition = new Vector3(pos.x, pos.y, pos.z);
        hint.SetActive(true);
        string fruitName = string.Empty;
        switch (lpc.AsArray[id].AsInt)
        {
            case 0:
                fruitName = string.Empty;
                break;
            case 1:
                fruitName = string.Format(L.TalentFarm_19, "[d9d9d9]");
                break;
            case 2:
                fruitName = string.Format(L.TalentFarm_20, "[46bfb8]");
                break;
            case 3:
                fruitName = string.Format(L.TalentFarm_21, "[ffc75a]");
                break;
            case 4:
                fruitName = string.Format(L.TalentFarm_22, "[e4751b]");
                break;
        }
        hint.GetComponent<UILabel>().text = fruitName;
        HUDHint hud = HUDHint.Get(hint);
        hud.distance = 30;
        hud.speed = 0.5f;
        hud.MoveUp();
        Logic.Operation.CmdTakeTalentFruit.Go(id + 1);
    }

    private IEnumerator StartFade(GameObject go)
    {
        if (go.GetComponentInChildren<UISprite>() == null)
        {
            yield break;
        }
        // Alpha drops by 5 per second, so a fully opaque sprite vanishes after about 0.2 s, while
        // its scale grows by 200 per second on each axis. The copy is then destroyed.
        float colorSpeed = 5;
        float scaleSpeed = 200;
        UISprite sprite = U3DUtil.FindChild(go, "FruitOb").GetComponent<UISprite>();
        while (sprite.alpha > 0)
        {
            sprite.alpha -= Time.deltaTime * colorSpeed;
            sprite.transform.localScale = new Vector3(sprite.transform.localScale.x + Time.deltaTime * scaleSpeed, sprite.transform.localScale.y + Time.deltaTime * scaleSpeed, sprite.transform.localScale.z + Time.deltaTime * scaleSpeed);
            yield return null;
        }
        DestroyObject(go);
    }
}
