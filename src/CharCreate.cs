/*
 * Drives a character-creation screen. Awake builds an info panel, a background and a title under
 * the "Panel" child, and wires up the name field and up to five portrait buttons. It also starts
 * one sliding coroutine per portrait. When a portrait is picked, SetSelPlayerStyle plays the
 * enlarge and reduce effects, fills the description from the new-user config and rerolls the name
 * unless the player typed one, and Update shows the selection background only after the enlarge
 * effect ends. The create button checks the name, sends gender, model and style to the server,
 * then waits up to 15 seconds for the character list message.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class CharCreate : MonoBehaviour
{
    /// <summary>
    /// Bounds every loop over objHalfIcons and the index check before creation, so objHalfIcons
    /// needs at least this many entries or those loops throw.
    /// </summary>
    private const int MAX_USER_NUM = 5;

    // 模型与角色信息
    private int[] aryProfession = { 4, 1, 5, 3, /*暂时取消斧子*/2 };

    /// <summary>
    /// Portrait roots, indexed like aryProfession; each is searched for a CButton, a "half" sprite
    /// carrying Enlarge and Reduce, and a "selBg" sprite.
    /// </summary>
    public GameObject[] objHalfIcons;

    // 重新随机名字按钮
    public UIInput edtName;
    public CButton btnRandomName;

    /// <summary>
    /// 创建角色的按钮 ,Logo
    /// </summary>
    public Texture btnCreatePlayer, btnReturn,titleIcon;

    public ScrollInfoPanel infoPanel;

    // 当前选中状态
    int iSelIndex = 0;
    // 上个选中状态 用于缓冲处理
    UISprite sprLastSel = null;
    /// <summary>
    /// Set when an enlarge effect starts; Update clears it once that effect reports isEnd, so selBg
    /// is shown only once per selection.
    /// </summary>
    bool bCheckUpdateSel = false;

    // 玩家的名字输入判断
    bool bIsUserModifyName = false;

    private CommonTitle title;

    void Awake(){
        Scheduler.Call(() =>{
        var prefab = ResourceLoader.RawObject("prefabs/InfoPanel");
        var o = GameObjectLoader.InstantiateLayer(prefab, transform.FindChild("Panel"));
        infoPanel = o.GetComponent<ScrollInfoPanel>();
        infoPanel.AddButton(btnReturn, (index) => { BtnReturnClick(); });
        infoPanel.AddButton(btnCreatePlayer, (index) => { BtnCreatePlayerClick(); });

        bIsUserModifyName = false;
        btnRandomName.gameObject.SetActive(true);
        btnRandomName.ClickHandler += BtnRandomNameClick;
        btnRandomName.gameObject.AddComponent<CButtonLightEffect>();
        btnRandomName.gameObject.AddComponent<ButtonClickEffect>();

        GetRandomName();

        // 背景
        prefab = ResourceLoader.RawObject("prefabs/Background");
        GameObjectLoader.InstantiateLayer(prefab, transform.FindChild("Panel"));

        prefab = ResourceLoader.RawObject("prefabs/Title");
        o = GameObjectLoader.InstantiateLayer(prefab, transform.FindChild("Panel"));

        title = o.GetComponent<CommonTitle>();
        title.SetTitle(titleIcon, L.CharCreate_1);

        edtName.GetComponent<UIInput>().maxChars = 20;

        for (int i = 0; i < MAX_USER_NUM; i++){
            if(objHalfIcons[i] == null) continue;

            CButton btnIcon = U3DUtil.GetComponentInChildren<CButton>(objHalfIcons[i]);
            if (btnIcon != null) btnIcon.ClickHandler += BtnHalfIconClick;

            // Portraits slide outward from where they start; index 2 keeps offset 0, so its
            // coroutine skips the movement loop and ends at once.
            int iOffset = 0;
            if (i==0) iOffset = -250;
            else if (i==1) iOffset = -125;
            else if (i==3) iOffset = 125;
            else if (i==4) iOffset = 250;
            // Only the index-0 coroutine makes the first selection, and it does so after its
            // 250-unit slide finishes (10 frames of 25).
            Coroutine.DispatchService(_eff_init(i, iOffset), gameObject);
        }

        // Both submit and edit set the flag, so clearing the field turns automatic random names
        // back on.
        edtName.onSubmit = (inputString) => { EdtInputName(inputString); };
        edtName.onChanged = (inputString) => { EdtInputName(inputString); };
	    edtName.activeColor = new Color(255.0f/255.0f, 199.0f/255.0f, 90.0f/255.0f, 1);
        });
    }

    void Update(){
        Scheduler.Call(() =>{
                if (bCheckUpdateSel == true
                            && sprLastSel != null
                            && sprLastSel.GetComponent<Enlarge>().isEnd)
                {
                    bCheckUpdateSel = false;

                    // Reads iSelIndex when the effect ends, so the selBg shown belongs to the
                    // current selection.
                    foreach (UISprite comp in U3DUtil.GetComponentsInChildren<UISprite>(objHalfIcons[iSelIndex]))                    {
                        if (comp.name == "selBg")
                        {
                            comp.gameObject.SetActive(true);
                        }
                    }
                }
        });
    }

    void EdtInputName(string inputString)
    {
        // 规则：玩家若输入名字，则直接采用玩家输入的名字，若无名字输入，则随机取名字
        bIsUserModifyName = !string.IsNullOrEmpty(inputString);
    }

    void BtnRandomNameClick(GameObject sender)
    {
        // Clearing the flag also lets later portrait changes reroll the name.
        bIsUserModifyName = false;
        GetRandomName();
    }

    void BtnHalfIconClick(GameObject sender)
    {
        // The portrait is identified by its parent object's name; a name other than prof0–prof4
        // leaves iSelIndex unchanged, and prof4 only shows a message and returns.
        string strNameName = sender.transform.parent.name;
        int iOldIndex = iSelIndex;

        if (strNameName == "prof0") iSelIndex = 0;
        else if (strNameName == "prof1") iSelIndex = 1;
        else if (strNameName == "prof2") iSelIndex = 2;
        else if (strNameName == "prof3") iSelIndex = 3;
        else if (strNameName == "prof4") { MessageM.ShowMessage(L.CharCreate_4);return; }

        // Clicking the portrait that is already selected does nothing, so its enlarge effect is
        // not replayed.
        if (iOldIndex != iSelIndex)
        {
            SetSelPlayerStyle(iSelIndex);
        }
    }

    void BtnCreatePlayerClick()
    {
        // Index 4 is refused here with the same text that BtnHalfIconClick shows for prof4.
        if (iSelIndex == 4)
        {
            App.alart.Show(L.CharCreate_4);
            return;
        }

        // Trimming makes a name of only whitespace count as empty.
        string strInputName = edtName.text.Trim();

        // 判断名字是否合法
        if (string.IsNullOrEmpty(strInputName))
        {
            edtName.selected = true;
            App.alart.Show(L.CharCreate_2);
            return;
        }

        // Names for which IsCNWorld returns true are rejected with their own message, and focus
        // goes back to the field.
        if (Logic.CNWorldM.IsCNWorld(strInputName))
        {
            edtName.selected = true;
            App.alart.Show(L.CharCreate_5);
            return;
        }
        
        if (iSelIndex < 0 || iSelIndex >= MAX_USER_NUM)
            return;
        int style = aryProfession[iSelIndex];

        var config = Logic.UserM.GetNewUserConfig();
        Dictionary<string, object> curProp = config[style];
        // These casts throw if the config entry lacks the key or holds something other than a
        // boxed int.
        int gender = (int)curProp["gender"];
        int model = (int)curProp["model"];

        Logic.LPC.LPCValue extraInfo = Logic.LPC.LPCValueFactory.CreateMapping();
        extraInfo.AsMapping["model"] = Logic.LPC.LPCValueFactory.Create(model); // 服务器用于判断显示什么模型
        extraInfo.AsMapping["style"] = Logic.LPC.LPCValueFactory.Create(style); // 服务器用于判断显示什么模型
        // The "source" entry is added only when GetRCCID returns a value.
        if (Logic.GameSetting.GetRCCID() != null)
        {
            extraInfo.AsMapping["source"] = Logic.LPC.LPCValueFactory.Create(Logic.GameSetting.GetRCCID());
        }
        Logic.Operation.CmdCreateNewChar.Go(strInputName, gender, extraInfo);
        // Success is taken to be the arrival of msg_existed_char_list within 15 seconds; otherwise
        // OnTimeOut shows an alert.
        Logic.Communicate.GSConnector.WaitMsgArrival("msg_existed_char_list", 15f, new Task(this.OnCreateSucc), new Task(this.OnTimeOut));
    }

    void BtnReturnClick()
    {
        SceneM.Instance.Load("Login", true);
    }

    private void OnCreateSucc(object para, object[] list)
    {
        Scheduler.Call(() =>{
            if(Logic.Communicate.CurrInfo.ContainsKey("char_list")) {
                var curCharList = Logic.Communicate.CurrInfo["char_list"] as List<string>;
                if(curCharList != null) {
                    // curCharList的末尾是刚创建的角色
                    string newCharName = curCharList[curCharList.Count - 1];
                    // Reports the creation with the server ID, the account and the last entry of
                    // char_list as the new name. If char_list is missing or is not a List<string>,
                    // the fallback below sends the same report with an empty name.
                    ADSupport.ActivateAD("CharCreate", Logic.ME.serverID.ToString(), Logic.Communicate.AccountInfo.Query("account", string.Empty), newCharName);
                    ADSupport.TrackEvent("CreateChar", string.Empty, string.Empty);
                    return;
                }
            }

            ADSupport.ActivateAD("CharCreate", Logic.ME.serverID.ToString(), Logic.Communicate.AccountInfo.Query("account", string.Empty), string.Empty);
            ADSupport.TrackEvent("CreateChar", string.Empty, string.Empty);
        });
    }

    private void OnTimeOut(object para, object[] list)
    {
        App.alart.Show(L.CharCreate_3);
    }

    void SetSelPlayerStyle(int iIndex)
    {
        // Hides every selBg, enlarges the chosen portrait's "half" sprite and shrinks the
        // previously chosen one.
        for (int i = 0; i < MAX_USER_NUM; i++){
            if(objHalfIcons[i] == null) continue;

            bool isOn = false;
            if (i == iIndex) isOn = true;

            // 判断是否隐藏某个小图标
            foreach (UISprite comp in U3DUtil.GetComponentsInChildren<UISprite>(objHalfIcons[i]))
            {
                if (comp.name == "selBg")
                {
                    comp.gameObject.SetActive(false);
                }
                else if (comp.name == "half")
                {
                    if (isOn)
                    {
                        bCheckUpdateSel = true;
                        comp.GetComponent<Enlarge>().Play();
                        if (sprLastSel != null)
                        {
                            sprLastSel.GetComponent<Reduce>().Play();
                        }
                        // Remembering the sprite lets the next selection run Reduce on it and lets
                        // Update watch its Enlarge.
                        sprLastSel = comp;
                    }
                }
            }
        }

        // 描述改变
        int iStyle = aryProfession[iIndex];
        // The same style key drives the description, the two skill lines and the title clue below.
        Dictionary<string, object> curProp = Logic.UserM.GetNewUserConfig()[iStyle];
        string desc = (string)curProp["desc"];
        string physkill = (string)curProp["physkill"];
        string magskill = (string)curProp["magskill"];

        var msgList = new List<string>();
        // The colour-tagged description comes first, then a blank line, then the two skill lines
        // indented by two spaces.
        msgList.Add(string.Format("{0}{1}", "[d9d9d9]", desc));
        msgList.Add(string.Empty);
        msgList.Add(string.Format("  {0}", physkill));
        msgList.Add(string.Format("  {0}", magskill));
        infoPanel.UpdateText(msgList);
        title.ChangeClue(Logic.PlayerStyle.DescCN(aryProfession[iIndex]));

        // The name field gets focus only on platforms other than Android and iPhone.
        if (edtName != null && Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer)
            edtName.selected = true;

        // A name typed by the player is kept across portrait changes; otherwise a fresh random
        // name replaces it.
        if (!bIsUserModifyName)
        {
            GetRandomName();
        }
    }

    void GetRandomName()
    {
        string styleKeyName = string.Empty;
        // Uses its own index-to-key table, separate from aryProfession; for example index 0 gives
        // key "3". Any index outside 0–4 leaves the key empty, so the name stays unchanged.
        switch (iSelIndex)
        {
            case 2:
                styleKeyName = "1";
                break;
            case 3:
                styleKeyName = "5";
                break;
            case 0:
                styleKeyName = "3";
                break;
            case 4:
                styleKeyName = "2";
                break;
            case 1:
                styleKeyName = "4";
                break;
        }

        if (String.IsNullOrEmpty(styleKeyName))
            return;

        edtName.text = Logic.NpcRandomNameM.GetRandomNameByKey(styleKeyName);
    }

    // 移动动画
    public System.Collections.IEnumerator _eff_init(int iIndex, float fAddOffset)
    {
        Vector3 vOldPos = objHalfIcons[iIndex].transform.localPosition;
        float fOffset = fAddOffset;
        float fAddValue = 25.0f;

        if (fAddOffset < 0)
        {
            fOffset = -fAddOffset;
        }

        // Moves 25 units per frame for the absolute offset: 125 takes 5 frames. An offset that is
        // not a multiple of 25 moves on to the next multiple.
        while (fOffset > 0)
        {
            fOffset -= fAddValue;
            if (fAddOffset > 0)
            {
                vOldPos.x += fAddValue;
            }
            else
            {
                vOldPos.x -= fAddValue;
            }

            objHalfIcons[iIndex].transform.localPosition = vOldPos;
            yield return null;
        }

        // Only portrait 0 sets the first selection, which also writes its description and name.
        if (iIndex == 0)
        {
            iSelIndex = iIndex;
            SetSelPlayerStyle(iSelIndex);
        }
    }
}
