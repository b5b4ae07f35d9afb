/*
 * Drives a ten-slot raffle wheel. Show fills each child slot from the "bonus_info" array of
 * InstanceM's gamble list, then makes the slots fly out one by one from the centre slot to their
 * saved places. Loop steps a lit mask around the wheel until it reaches totalCount. The winning
 * value is then copied to the centre slot and its description shown. A big prize gets extra sound
 * and effects, and OnLoopFinishEventHandler is raised at the end. currentCount persists between
 * runs, so each spin starts from where the last one stopped.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Logic;
using Logic.LPC;

public class LoopCirle : UnityEngine.MonoBehaviour
{
    public LoopCirle()
    {
        this.children = new System.Collections.Generic.List<InstanceRaffleSlot>();
        var i = new System.Collections.Generic.List<float>();
        i.Add(0.3f);
        i.Add(0.4f);
        i.Add(0.5f);
        i.Add(0.6f);
        i.Add(0.7f);
        i.Add(0.8f);
        i.Add(0.9f);
        i.Add(1f);
        i.Add(1.1f);
        i.Add(1.2f);
        this.arrDelayTime = i;
        this.arrItemPos = new System.Collections.Generic.List<UnityEngine.Vector3>();
    }

    public int TotalCount
    {
        get
        {
            return this.totalCount;
        }

        set
        {
            this.totalCount = value;
        }
    }

    private void Start()
    {
        Scheduler.Call(delegate
        {
            this.Show();
        });
    }

    /// <summary>
    /// Subscribes click handlers every time it runs. With an empty gamble list it skips filling and
    /// subscribing but still resets the count and replays the fly-out animation.
    /// </summary>
    public void Show()
    {
        if (Logic.InstanceM.GetGambleList().AsMapping.Count != 0)
        {
            this.gambleList = Logic.InstanceM.GetGambleList().AsMapping["bonus_info"].AsArray;
            int index = 0;
            UIEventListener listener = null;
            foreach (var slot in this.children)
            {
                slot.mask.gameObject.SetActive(false);
                listener = UIEventListener.Get(slot.gameObject);
                listener.onClick += new UIEventListener.VoidDelegate(this.OnClickEventHandler);
                // Slot i shows bonus_info[i]; a null entry leaves that slot's status and icon as
                // they were.
                if (this.gambleList[index] != null)
                {
                    slot.TheSlotStatus = InstanceRaffleSlot.SlotStatus.Normal;
                    slot.SetIcon(this.gambleList[index]);
                }

                index++;
            }

            listener = UIEventListener.Get(this.seletedItem.gameObject);
            listener.onClick += new UIEventListener.VoidDelegate(this.OnClickEventHandler);
        }

        this.currentCount = 0;
        this.seletedItem.TheSlotStatus = InstanceRaffleSlot.SlotStatus.Unknow;
        this.StartAnimation();
    }

    /// <summary>
    /// Saves each child's layout position, stacks every child on the centre slot and hides all but
    /// the first. After 0.1 s the fly-out starts with OnStartMove(0). Positions are appended to
    /// arrItemPos, which OnStartMove reads by child index.
    /// </summary>
    private void StartAnimation()
    {
        for (int i = 0; i < this.children.Count; i++)
        {
            InstanceRaffleSlot instanceRaffleSlot = this.children[i];
            this.arrItemPos.Add(instanceRaffleSlot.transform.localPosition);
            instanceRaffleSlot.gameObject.SetActive(i == 0);
            instanceRaffleSlot.transform.localPosition = this.seletedItem.transform.localPosition;
            iTween.Stop(instanceRaffleSlot.gameObject);
        }

        iTween.Stop(base.gameObject);
        iTween.CallBackLater(base.gameObject, iTween.Hash(new object[]
        {
            "time",
            0.1f,
            "onComplete",
            "OnStartMove",
            "onCompleteTarget",
            base.gameObject,
            "onCompleteParams",
            0
        }));
    }

    /// <summary>
    /// Tweens child index back to its saved place over 0.8 s, then shows the next child and
    /// schedules it 0.02 s later. With ten children the last one starts about 0.1 + 9 × 0.02 = 0.28
    /// s after StartAnimation and settles near 1.08 s.
    /// </summary>
    private void OnStartMove(int index)
    {
        InstanceRaffleSlot instanceRaffleSlot = this.children[index];
        iTween.MoveTo(instanceRaffleSlot.gameObject, iTween.Hash(new object[]
        {
            "position",
            this.arrItemPos[index],
            "islocal",
            true,
            "easeType",
            iTween.EaseType.easeOutExpo,
            "time",
            0.8f
        }));
        if (index + 1 != this.children.Count)
        {
            this.children[index + 1].gameObject.SetActive(true);
            iTween.CallBackLater(base.gameObject, iTween.Hash(new object[]
            {
                "time",
                0.02f,
                "onComplete",
                "OnStartMove",
                "onCompleteTarget",
                base.gameObject,
                "onCompleteParams",
                index + 1
            }));
        }
    }

    /// <summary>
    /// A target of 0 does nothing; masks left from the previous spin are cleared before the new one
    /// starts.
    /// </summary>
    public void Loop()
    {
        if (this.totalCount == 0)
        {
            return;
        }

        foreach (InstanceRaffleSlot instanceRaffleSlot in this.children)
        {
            instanceRaffleSlot.mask.gameObject.SetActive(false);
        }

        Coroutine.DispatchService(this._Loop(), base.gameObject, null, string.Empty);
    }

    private System.Collections.IEnumerator _Loop()
    {
        int currentIndex;
        int lastIndex;
        
        // currentCount is wrapped into 0..9. If it reaches or passes the target, 10 is added so the count
        // climbs forward around the wheel. For example, current 7 and target 3 become target 13,
        // which steps through 7,8,9,0,1,2 and lands on index 2.
        this.currentCount %= 10;
        if (this.currentCount >= this.totalCount)
        {
            this.totalCount += 10;
        }

        currentIndex = 0;
        lastIndex = -1;
        // Each step lights one slot, unlights the previous one and waits 35 ms. A count equal to
        // the target runs a full lap of the wheel.
        while (this.currentCount != this.totalCount)
        {
            yield return new WaitForMSeconds(35);
            currentIndex = this.currentCount % 10;
            if (lastIndex != -1)
            {
                this.children[lastIndex].mask.gameObject.SetActive(false);
            }

            this.children[currentIndex].mask.gameObject.SetActive(true);
            SoundPlay.PlayAgain("ef_btn_030");
            lastIndex = currentIndex;
            int i = this.currentCount + 1;
            this.currentCount = i;
        }

        // currentIndex is the last slot lit, and the centre slot takes a copy of its value.
        this.children[currentIndex].OnSelectedSlot();
        this.seletedItem.SetIcon(this.children[currentIndex].v);
        // For a prize marked as equipment, the coroutine waits frame by frame until
        // InstanceRaffleUI has a non-empty curRid. The finish callback is not raised before that.
        if (this.children[currentIndex].v.AsMapping["is_equipment"] != null)
        {
            while (InstanceRaffleUI.instance.curRid == null || InstanceRaffleUI.instance.curRid == string.Empty)
            {
                yield return null;
            }
        }

        this.seletedItem.rid = InstanceRaffleUI.instance.curRid;
        // The centre slot becomes the static lastSlot, carrying the prize value and rid.
        InstanceRaffleSlot.lastSlot = this.seletedItem;
        this.textDesc.UpdateText(this.seletedItem.GetDesc());
        SoundPlay.Play("ef_btn_026", false, false);
        EffectHintTool effect = EffectHintTool.Get(this.seletedItem.gameObject);
        // Any effect left from an earlier win is hidden before the new one is attached at z -50.
        if (effect.effectOb != null)
        {
            effect.effectOb.SetActive(false);
        }

        effect.AttachEffect("EffectPrefabs/ef_ui_022b", this.seletedItem.gameObject.transform, new UnityEngine.Vector3(0f, 0f, -50f), this.seletedItem.gameObject.transform.localScale);
        this.DrawGemOrGoldItem(this.children[currentIndex].v);
        if (this.OnLoopFinishEventHandler != null)
        {
            this.OnLoopFinishEventHandler();
        }
    }

    /// <summary>
    /// A prize counts as big when its color maps to the string "#3". The attrib check runs only
    /// when no color is set; there, "gem" or "bind_gem" count as big. A big prize plays a sound and
    /// starts the grow effect on the centre slot. Prizes that are not mappings, or have neither
    /// key, are ignored.
    /// </summary>
    private void DrawGemOrGoldItem(LPCValue bonus)
    {
        if (bonus == null || !bonus.IsMapping)
        {
            return;
        }

        if (bonus.AsMapping["color"] == null && bonus.AsMapping["attrib"] == null)
        {
            return;
        }

        bool isBigPrize = false;
        if (bonus.AsMapping["color"] != null)
        {
            int color = bonus.AsMapping["color"].AsInt;
            string colorString = ColorLPC.GetColorString(color);
            if (colorString.Equals("#3"))
            {
                isBigPrize = true;
            }
        }
        else if (bonus.AsMapping["attrib"] != null && (bonus.AsMapping["attrib"].AsString == "gem" || bonus.AsMapping["attrib"].AsString == "bind_gem"))
        {
            isBigPrize = true;
        }

        if (isBigPrize && this.seletedItem != null)
        {
            SoundPlay.Play("ef_big_prize", false, true);
            if (this.seletedItem != null)
            {
                Coroutine.DispatchService(this._SetIconBigger(this.seletedItem.gameObject), base.gameObject, null, string.Empty);
            }
        }
    }

    /// <summary>
    /// Runs for about half a second, as startV falls from 1 at 2 per second. Each frame every axis
    /// grows by deltaTime × 5, so a scale of 1 reaches roughly 3.5. The scale is then reset to
    /// exactly 1, whatever it was before, and an effect is attached 65 units above.
    /// </summary>
    private System.Collections.IEnumerator _SetIconBigger(UnityEngine.GameObject seletedItem)
    {
        float colorSpeed = 2f;
        float scaleSpeed = 5f;
        for (float startV = 1f; startV > 0f; startV -= UnityEngine.Time.deltaTime * colorSpeed)
        {
            seletedItem.transform.localScale = new UnityEngine.Vector3(seletedItem.transform.localScale.x + UnityEngine.Time.deltaTime * scaleSpeed, seletedItem.transform.localScale.y + UnityEngine.Time.deltaTime * scaleSpeed, seletedItem.transform.localScale.z + UnityEngine.Time.deltaTime * scaleSpeed);
            yield return null;
        }

        seletedItem.transform.localScale = new UnityEngine.Vector3(1f, 1f, 1f);
        EffectHintTool.Get(seletedItem.gameObject).AttachEffect("EffectPrefabs/ef_ui_040b", seletedItem.gameObject.transform, new UnityEngine.Vector3(0f, 65f, -50f));
        yield break;
    }

    /// <summary>
    /// Builds a sibling named "effect" that copies the icon's UITexture or UISprite texture at
    /// pixel-perfect size. It sits at the icon's x and y with z -10.
    /// </summary>
    private UnityEngine.GameObject CloneIcon(UnityEngine.GameObject icon)
    {
        UnityEngine.GameObject clone = new UnityEngine.GameObject("effect");
        clone.transform.parent = icon.transform.parent;
        if (icon.GetComponent<UITexture>() != null)
        {
            UITexture uitexture = clone.AddComponent<UITexture>();
            uitexture.mainTexture = icon.GetComponent<UITexture>().mainTexture;
            uitexture.MakePixelPerfect();
        }
        else if (icon.GetComponent<UISprite>() != null)
        {
            UISprite uisprite = clone.AddComponent<UISprite>();
            uisprite.mainTexture = icon.GetComponent<UISprite>().mainTexture;
            uisprite.MakePixelPerfect();
        }

        clone.transform.localPosition = new UnityEngine.Vector3(icon.transform.localPosition.x, icon.transform.localPosition.y, -10f);
        return clone;
    }

    /// <summary>
    /// Slots with no component, no value or Empty status clear the description instead of showing
    /// one.
    /// </summary>
    private void OnClickEventHandler(UnityEngine.GameObject go)
    {
        InstanceRaffleSlot slot = go.GetComponent<InstanceRaffleSlot>();
        if (slot == null || slot.v == null || slot.TheSlotStatus == InstanceRaffleSlot.SlotStatus.Empty)
        {
            this.textDesc.UpdateText(string.Empty);
            return;
        }

        this.textDesc.UpdateText(slot.GetDesc());
    }

    /// <summary>
    /// Returns at once when gambleList is already set, so after Show has loaded the list it adds no
    /// second set of click handlers. Unlike Show, it does not change slot status.
    /// </summary>
    public void ResetGambleList()
    {
        if (this.gambleList != null)
        {
            return;
        }

        this.gambleList = Logic.InstanceM.GetGambleList().AsMapping["bonus_info"].AsArray;
        int index = 0;
        UIEventListener listener = null;
        foreach (InstanceRaffleSlot instanceRaffleSlot in this.children)
        {
            instanceRaffleSlot.mask.gameObject.SetActive(false);
            listener = UIEventListener.Get(instanceRaffleSlot.gameObject);
            listener.onClick += new UIEventListener.VoidDelegate(this.OnClickEventHandler);
            if (this.gambleList[index] != null)
            {
                instanceRaffleSlot.SetIcon(this.gambleList[index]);
            }

            index++;
        }

        listener = UIEventListener.Get(this.seletedItem.gameObject);
        listener.onClick += new UIEventListener.VoidDelegate(this.OnClickEventHandler);
    }

    public delegate void OnLoopFinishHandler();

    /// <summary>
    /// _Loop indexes this list by count modulo 10, so it needs at least ten slots; Show reads
    /// bonus_info at each child's index.
    /// </summary>
    public System.Collections.Generic.List<InstanceRaffleSlot> children;

    public InstanceRaffleSlot seletedItem;

    private LPCArray gambleList;

    public UIScrollTextList textDesc;

    public LoopCirle.OnLoopFinishHandler OnLoopFinishEventHandler;

    /// <summary>
    /// The wheel size of ten, which _Loop writes as the literal 10.
    /// </summary>
    private const int pointCount = 10;

    /// <summary>
    /// Target step count for the next spin; _Loop may raise it by 10, and after a spin it equals
    /// currentCount.
    /// </summary>
    public int totalCount;

    /// <summary>
    /// Steps taken so far; Show resets it to 0, and _Loop wraps it into 0..9 before each spin.
    /// </summary>
    private int currentCount;

    private System.Collections.Generic.List<float> arrDelayTime;

    private System.Collections.Generic.List<UnityEngine.Vector3> arrItemPos;

    private int showIndex;
}
