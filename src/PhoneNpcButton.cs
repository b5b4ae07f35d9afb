/*
 * A tappable NPC-function button whose type decides the sprite it shows, the hint component
 * attached to it and what a tap does. Setting type stores the value, redraws the sprite and
 * attaches the hint component for that type. On Awake, when effects are enabled, it loads a UI
 * effect prefab asynchronously and parents it under the button. A tap arrives through OnClick,
 * which calls DoClick. DoClick either opens a full-screen UI prefab under the full-screen hard
 * point or, for the arena type, runs the arena command, then records the choice for the newbie
 * tracker.
 */
using UnityEngine;
using System;

public class PhoneNpcButton : MonoBehaviour
{
    public PhoneNpcButton()
    {
    }

    public NpcButtonType type
    {
        get
        {
            return this._type;
        }
        set
        {
            // _type must be written before Redraw, since Redraw switches on the type getter, which
            // reads _type.
            this._type = value;
            Redraw();
            // Each assignment adds a new hint component to the game object. Every enum member has
            // a case here, so any defined value attaches exactly one component of the matching
            // hint class.
            switch (this._type)
            {
                case NpcButtonType.招募:
                    {
                        this.gameObject.AddComponent<PetRecruitBtnHint>();
                        break;
                    }
                case NpcButtonType.聚魂:
                    {
                        this.gameObject.AddComponent<EvocationBtnHint>();
                        break;
                    }
                case NpcButtonType.商店:
                    {
                        this.gameObject.AddComponent<MysticalShopHint>();
                        break;
                    }
                case NpcButtonType.竞技场:
                    {
                        this.gameObject.AddComponent<ArenaBtnHint>();
                        break;
                    }
                case NpcButtonType.联盟:
                    {
                        this.gameObject.AddComponent<GroupBtnHint>();
                        break;
                    }
                case NpcButtonType.银行:
                    {
                        this.gameObject.AddComponent<BankBtnHint>();
                        break;
                    }
                case NpcButtonType.暗黑武道会:
                    {
                        this.gameObject.AddComponent<TournamentBtnHint>();
                        break;
                    }
                case NpcButtonType.神国:
                    {
                        this.gameObject.AddComponent<GodKingdomBtnHint>();
                        break;
                    }
                case NpcButtonType.排行榜:
                    {
                        this.gameObject.AddComponent<RankBtnHint>();
                        break;
                    }
                case NpcButtonType.炼金坊:
                    {
                        this.gameObject.AddComponent<EnchantBtnHint>();
                        break;
                    }
            }

            return;
        }
    }

    private void Awake()
    {
        // When effects are turned off, no prefab is requested at all.
        if(EffectM.showEffect == false)
            return;
        ResourceCtr.DownLoad("EffectPrefabs/ep_ef_ui_032a", (UnityEngine.Object prefab) =>
        {
            // The download completes later. Unity's overloaded == reports a destroyed
            // MonoBehaviour as null, so this stops the effect being instantiated under a button
            // that no longer exists.
            if ( this == null )
                return;
            var effect = GameObjectLoader.InstantiateLayer(prefab as GameObject, this.transform);
            effect.transform.localPosition = new Vector3(3.4f, 32.14f, -50f);
            effect.transform.localScale = new Vector3(45f, 90f, -0.1f);
        }, null, ResourceCtr.PRIORITY.NORMAL, true, 300);
    }

    public void Redraw()
    {
        // A button inactive in the hierarchy keeps its old sprite. The setter calls this only
        // once, so a type set while inactive is not shown until Redraw is called again.
        if (this.gameObject.activeInHierarchy == false)
        {
            return;
        }

        // Each case writes the member's own name as the spriteName of the first UISprite under the
        // child named Sprite, so the atlas sprites must be named exactly like the enum members.
        switch (this.type)
        {
            case NpcButtonType.招募:
                {
                    U3DUtil.FindChild(this.gameObject, "Sprite").GetComponentInChildren<UISprite>().spriteName = "招募";
                    break;
                }
            case NpcButtonType.聚魂:
                {
                    U3DUtil.FindChild(this.gameObject, "Sprite").GetComponentInChildren<UISprite>().spriteName = "聚魂";
                    break;
                }
            case NpcButtonType.商店:
                {
                    U3DUtil.FindChild(this.gameObject, "Sprite").GetComponentInChildren<UISprite>().spriteName = "商店";
                    break;
                }
            case NpcButtonType.竞技场:
                {
                    U3DUtil.FindChild(this.gameObject, "Sprite").GetComponentInChildren<UISprite>().spriteName = "竞技场";
                    break;
                }
            case NpcButtonType.联盟:
                {
                    U3DUtil.FindChild(this.gameObject, "Sprite").GetComponentInChildren<UISprite>().spriteName = "联盟";
                    break;
                }
            case NpcButtonType.银行:
                {
                    U3DUtil.FindChild(this.gameObject, "Sprite").GetComponentInChildren<UISprite>().spriteName = "银行";
                    break;
                }
            case NpcButtonType.暗黑武道会:
                {
                    U3DUtil.FindChild(this.gameObject, "Sprite").GetComponentInChildren<UISprite>().spriteName = "暗黑武道会";
                    break;
                }
            case NpcButtonType.神国:
                {
                    U3DUtil.FindChild(this.gameObject, "Sprite").GetComponentInChildren<UISprite>().spriteName = "神国";
                    break;
                }
            case NpcButtonType.排行榜:
                {
                    U3DUtil.FindChild(this.gameObject, "Sprite").GetComponentInChildren<UISprite>().spriteName = "排行榜";
                    break;
                }
            case NpcButtonType.炼金坊:
                {
                    U3DUtil.FindChild(this.gameObject, "Sprite").GetComponentInChildren<UISprite>().spriteName = "炼金坊";
                    break;
                }
        }
    }

    public void DoClick()
    {
        // _path stays empty for the arena case, which runs a command instead, so the IsNullOrEmpty
        // check below skips opening a full-screen UI.
        string _path=string.Empty;
        switch (this.type)
        {
            case NpcButtonType.招募:
                {
                    _path="prefabs/newPetRecruit/PetRecruitUI";
                    break;
                }
            case NpcButtonType.聚魂:
                {
                    _path="prefabs/Evocation/EvocationUI";
                    break;
                }
            case NpcButtonType.商店:
                {
                    _path="prefabs/MysticalShop/MysticalShop";
                    break;
                }
            case NpcButtonType.竞技场:
                {
                    Logic.Operation.CmdStartArena.Go();
                    break;
                }
            case NpcButtonType.联盟:
                {
                    _path="prefabs/Group/Group";
                    break;
                }
            case NpcButtonType.银行:
                {
                    _path="prefabs/Bank/BankUI";
                    break;
                }
            case NpcButtonType.暗黑武道会:
                {
                    _path="prefabs/Tournament/TournamentUI";
                    break;
                }
            case NpcButtonType.神国:
                {
                    _path="prefabs/GodKingdom/ui_GodKingdomUI";
                    break;
                }
            case NpcButtonType.排行榜:
                {
                    _path="prefabs/Rank/ui_Rank";
                    break;
                }
            case NpcButtonType.炼金坊:
                {
                    _path="prefabs/BlackSmith/ui_EnchantMat";
                    break;
                }
                
        }
        if(string.IsNullOrEmpty(_path)==false)
        {
            // Once loaded, the prefab is instantiated under the game object of the
            // FullScreenHardPoint singleton.
            FullScreenUICtr.Open( _path, delegate(GameObject prefab){
									        GameObject ui = FullScreenHardPoint.instance.gameObject;
									        GameObjectLoader.InstantiateLayer( prefab , ui.transform );
								        });
        }
        // This runs for every type, including arena, and records the enum member's name as the
        // operation value.
        NewBie.RecordNewbieOp("NpcFunction", type.ToString());
	}
	
	// NGUI sends the tap to the button itself.
	void OnClick()
	{
		DoClick();
	}

	private static FullScreenUICtr.OpenFunc drf;
	
	/// <summary>
	/// Unity serializes _type as the member's integer value, so inserting or reordering members
	/// changes which function existing scenes and prefabs point to. For example, 银行 is 3 here,
	/// ahead of 竞技场 at 4.
	/// </summary>
	public enum NpcButtonType
    {
        招募,
        聚魂,
        商店,
        银行,
        竞技场,
        联盟,
        暗黑武道会,
        神国,
        排行榜,
        炼金坊
    }

    /// <summary>
    /// A value set only in the inspector bypasses the type setter, so this class adds no hint
    /// component and runs no Redraw for it.
    /// </summary>
    [SerializeField]
    private NpcButtonType _type;
}
