/*
 * Drives a floating NPC function button. SetBtnName maps a localized key to a sprite name and
 * starts a bobbing motion. It then attaches the hint component for that function. A click then
 * either starts the arena directly or opens the matching full-screen UI prefab. A one-second
 * lockout between clicks is enforced by a coroutine.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;


using Logic;
using static Logic.Operation;


public class NpcBtn : MonoBehaviour {
	private string btnName = string.Empty;
    public UISprite icon;
    /// <summary>
    /// Maps localized key strings to sprite names. The same sprite names are the cases matched in
    /// InitHint and BtnClicked.
    /// </summary>
    public static Dictionary<string, object> spriteNameList = GameUtil.NewMapping(
        L.NpcBtn_1,        "银行兑换",
        L.NpcBtn_2,                  "商店",
        L.NpcBtn_3,             "酒馆",
        L.NpcBtn_4,             "招魂",
        L.NpcBtn_5,            "竞技场",
        L.NpcBtn_6,             "军团",
        L.NpcBtn_7,           "暗黑武道会",
        L.NpcBtn_8,              "神国",
        L.NpcBtn_9,           "排行榜",
        L.NpcBtn_10,             "炼金坊"
        );

    bool canBeClicked = true;
    void Awake() {
        icon.GetComponent<CButton>().ClickHandler += BtnClicked;
    }

    /// <summary>
    /// A name that is not in the table leaves btnName empty. No hint is added then, clicks are
    /// ignored, but the bobbing motion still starts.
    /// </summary>
    public void SetBtnName(string name) {
        if (spriteNameList.ContainsKey(name))
        {
            btnName = spriteNameList[name].ToString();
            icon.spriteName = btnName;
        }
        PingPongMove ppm = PingPongMove.Get(gameObject);
        ppm.offset = 0.3f;
        ppm.speed = 0.3f;
        ppm.Play();
        InitHint();
    }

    void InitHint() {
        switch(btnName) {
            case "银行兑换": gameObject.AddComponent<BankBtnHint>(); break;
            case "商店": gameObject.AddComponent<MysticalShopHint>(); break;
            case "酒馆": gameObject.AddComponent<PetRecruitBtnHint>(); break;
            case "招魂": gameObject.AddComponent<EvocationBtnHint>(); break;
            case "竞技场": gameObject.AddComponent<ArenaBtnHint>(); break;
            case "军团": gameObject.AddComponent<GroupBtnHint>(); break;
            case "暗黑武道会": gameObject.AddComponent<TournamentBtnHint>(); break;
            case "神国": gameObject.AddComponent<GodKingdomBtnHint>(); break;
            case "排行榜": gameObject.AddComponent<RankBtnHint>(); break;
            case "炼金坊": gameObject.AddComponent<EnchantBtnHint>(); break;
        }
    }
    
    #region btn event
	private void BtnClicked(GameObject sender) {
        if(string.IsNullOrEmpty(btnName)) {
            return;
        }

        //为了避免点的过快，加个限制,延迟1s后才能点击
        if (!canBeClicked)
            return;

        // The flag is cleared before dispatching, so repeated clicks within the next 1000 ms
        // return early. The coroutine restores the flag.
        canBeClicked = false;
        Coroutine.DispatchService(CanBeClicked(), gameObject, null, string.Empty);

        string prefab = string.Empty;
		switch(btnName) {
			case "商店": prefab = "prefabs/MysticalShop/MysticalShop"; break;
            case "招魂": prefab = "prefabs/Evocation/EvocationUI"; break;
            // The arena starts through its command and returns, so no UI is opened and nothing is
            // recorded for the newbie tracker.
            case "竞技场": CmdStartArena.Go(); return;
            case "酒馆": prefab = "prefabs/newPetRecruit/PetRecruitUI"; break;
			case "银行兑换": prefab = "prefabs/Bank/BankUI"; break;
            case "军团": prefab = "prefabs/Group/Group"; break;
            case "暗黑武道会": prefab = "prefabs/Tournament/TournamentUI"; break;
            case "神国": prefab = "prefabs/GodKingdom/GodKingdomUI"; break;
            case "排行榜": prefab = "prefabs/Rank/Rank"; break;
            case "炼金坊": prefab = "prefabs/BlackSmith/EnchantMat"; break;
		}
        //点击后找到对应的prefab返回，并挂到全屏UI挂点下
        FullScreenUICtr.Open(prefab, (prefabOb) => {
            GameObject uiOb = FullScreenHardPoint.instance.gameObject;
            GameObjectLoader.InstantiateLayer(prefabOb, uiOb.transform);
        });
        NewBie.RecordNewbieOp("NpcFunction", btnName);
	}

    /// <summary>
    /// Waits 1000 ms, then re-enables clicks.
    /// </summary>
    IEnumerator CanBeClicked()
    {
        yield return new WaitForMSeconds(1000f);
        canBeClicked = true;
    }
    #endregion
}
