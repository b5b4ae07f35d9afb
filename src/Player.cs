/*
 * Drives the player summary panel: level, money, gem, vigor and experience bar, the portrait, and
 * a panel that can be expanded or collapsed. Awake registers Redraw as a trigger on the user's
 * database fields so the labels refresh whenever those values change, and Start draws once. The
 * static expand flag and the static instance let other UI show, hide or query the right-hand part
 * through ShowRight, HideRight and IsShowRight. OnDestroy removes the trigger that Awake
 * registered.
 */
using UnityEngine;
using System;
using Logic;


public class Player : MonoBehaviour {

    public UILabel level;
    public UILabel money;
    public UILabel gem;
	public UILabel vigor;
    public GameObject hint;
    public UITexture icon;
    public CButton refresh;
    public CButton expandBtn;
    public CButton narrowBtn;    
    public CButton chargeBtn;
    public CButton qqVipLV;
    public CButton qqVipType;
    public Transform progress;

    /// <summary>
    /// Static, so the expanded state outlives this component across scene loads.
    /// </summary>
    static bool _expand = true;
    public static bool expand
    {
        get
        {
            return _expand;
        }
        set
        {
            _expand = value;
        }
    }

    public static Player instance;

    void Awake()
    {
        Scheduler.Call(delegate()
        {
            instance = this;
            // Keyed by this object's instance id so OnDestroy can remove exactly this
            // registration; any listed field change calls Redraw.
            Logic.ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString(), new string[] { "gem", "money", "bind_gem", "level", "vigor", "max_vigor", "exp", "improvement" }, new Task(Redraw));

            refresh.ClickHandler += delegate(GameObject sender)
            {
                CheckCoin();
            };

            level.GetComponent<CButton>().ClickHandler += PlayerClicked;
            expandBtn.ClickHandler += PlayerClicked;
            narrowBtn.ClickHandler += PlayerClicked;
            chargeBtn.ClickHandler += delegate(GameObject sender)
            {
                VipUI.Charge();
            };

            qqVipLV.gameObject.SetActive(false);
            qqVipType.gameObject.SetActive(false);

            // Returning from combat keeps the previous expand state; any other scene resets it to
            // expanded in a city and collapsed elsewhere.
            if (SceneM.PreScene != "Combat")
            {
                if (Logic.RoomM.IsInCity())
                {
                    expand = true;
                }
                else
                {
                    expand = false;
                }
            }
            refresh.gameObject.SetActive(false);
            chargeBtn.gameObject.SetActive(true);
            // The right-hand part is hidden at once when collapsed; HideRight works through
            // instance, which was set above.
            if (!expand)
            {
                HideRight();
            }
        });
    }

    void PlayerClicked(GameObject sender)
    {
        expand = !expand;
        // MainMenu is told the new state before the panel redraws its own widgets.
        MainMenu.Reset(expand);
        Redraw(null, null);
    }

    void CheckCoin()
    {
        Logic.Operation.CmdQueryCyCoin.Go();
    }

    void OnDestroy()
    {
        Scheduler.Call(delegate()
        {
            // The trigger is removed only while in game, since the user database is used only
            // then.
            if (Logic.ME.isInGame)
            {
                Logic.ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString());
            }
            Logic.MsgM.RemoveDoneHook("MSG_NOTIFY_CAN_BUY_VIGOR", gameObject.GetInstanceID().ToString());
        });
    }

    void Start()
    {
        Scheduler.Call(delegate()
        {
            Redraw(null, null);
        });
    }

    public void Redraw(object para, object[] list)
    {
        // Triggers and downloads can arrive after destruction, so the Unity null check stops the
        // redraw.
        if (this == null || level == null)
            return;
        // Until the tutorial reaches ACTIONS8_LEARN_R6_END the whole "ani" child stays hidden and
        // nothing else is drawn.
        if (NewBie.Step < Step.ACTIONS8_LEARN_R6_END)
        {
            U3DUtil.FindChild(gameObject, "ani").SetActive(false);
            return;
        }
        else
        {
            U3DUtil.FindChild(gameObject, "ani").SetActive(true);
        }
        level.text = string.Format("{0}{1}[-]", "[e4751b]", Logic.ME.user.Query<int>("level"));
        if (App.account != null)
        {
            App.account.SetLevel(Logic.ME.user.Query<int>("level"));
        }
       
        money.text = string.Format("{0}{1}[-]", "[b6ff83]", Logic.ME.user.Query<int>("money"));      
        gem.text = string.Format("{0}{1}[-]", "[b6ff83]", Logic.ME.user.QueryGem());
        vigor.text = string.Format(L.Player_1,
			Logic.ME.user.QueryAttrib("vigor").ToString(),
			Logic.ME.user.QueryAttrib("max_vigor").ToString());
        ResourceCtr.DownLoad(TextureLoader.GetPlayerBigIcon(Logic.ME.user.Query<int>("style")),
            delegate(UnityEngine.Object texture)
            {
                // The download can finish after the panel is destroyed, hence the icon check.
                if (icon != null)
                {
                    icon.mainTexture = texture as Texture;
                }
            }
        );

        //经验条
        int currExp = Logic.ExpM.GetUserExp(Logic.ME.user.Query<int>("level") + 1);
        // The bar is 168 units at full width: with exp 50 and 200 needed for the next level it is
        // 168*50/200 = 42, capped at 168. A non-positive requirement fills the bar.
        if (currExp > 0)
        {
            progress.localScale = new Vector3(Mathf.Min(168.0f * Logic.ME.user.Query<int>("exp") / Logic.ExpM.GetUserExp(Logic.ME.user.Query<int>("level") + 1), 168.0f),
              progress.localScale.y, progress.localScale.z);
        }
        else
        {
            progress.localScale = new Vector3(168, progress.localScale.y, progress.localScale.z); 
        }

        if (expand)
        {
            level.gameObject.SetActive(true);
            expandBtn.gameObject.SetActive(false);
            hint.SetActive(false);
        }
        else
        {
            // When collapsed, a pending hint from any of the four hint sources takes the level
            // label's place.
            if (IsHintShow())
            {
                hint.SetActive(true);
                level.gameObject.SetActive(false);
            }
            else
            {
                hint.SetActive(false);
                level.gameObject.SetActive(true);
            }
            expandBtn.gameObject.SetActive(true);
        }
    }

    public static void ShowRight()
    {
        if(instance == null)
        {
            return ;
        }
        // Opening also plays the NGUI_Fade on the right-hand part.
        GameObject right = U3DUtil.FindChild(instance.gameObject,"ani/right");
        right.SetActive(true);
        right.GetComponent<NGUI_Fade>().Play();
    }

    public static void HideRight()
    {
        if (instance == null)
        {
            return;
        }
        GameObject right = U3DUtil.FindChild(instance.gameObject, "ani/right");
        right.SetActive(false);
    }

    public static bool IsShowRight
    {
        get
        {
            if (instance == null)
            {
                return false;
            }
            GameObject right = U3DUtil.FindChild(instance.gameObject, "ani/right");
            // Uses activeInHierarchy, so it also reads false while the parent "ani" is hidden
            // during the tutorial.
            return right.activeInHierarchy;
        }
    }

    public bool IsHintShow()
    {
        if(ActivityBtnHint.isShow || VipBtnHint.isShow || DailyTaskBtnHint.isShow || FriendHint.isShow)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
