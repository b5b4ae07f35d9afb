/*
 * Picks one world-map badge to show from the festival, bonus, event and combat hints, driven by
 * BaseHint's UpdateHint. All badges are hidden while teleporting or inside an instance or task
 * instance. After one pass reaches the priority chain, lastOb latches, and later updates return
 * early until the no-argument ForceUnactive clears it. SetHint lights a badge and attaches an
 * effect, and ShowEffect is a looping coroutine that pulses the Guide prompt and arrow.
 */
using UnityEngine;
using System.Collections;
using Logic;
using System.Collections.Generic;

public class WorldMapHint : BaseHint {

	public GameObject eventHint;
	public GameObject combatHint;
	public GameObject bonusHint;
    public GameObject festivalHint;

    public GameObject guide;

    /// <summary>
    /// Latch for UpdateHint: a non-null value means a badge decision was already made for this
    /// object.
    /// </summary>
    private GameObject lastOb = null;

	public override void InitOnAwake(){
		base.InitOnAwake ();
		ForceUnactive ();
	}

    public override void UpdateHint ()
    {
        base.UpdateHint ();
        // Hides everything and clears the latch, so the next update outside the instance decides
        // again.
        if (ME.user.status.CheckStatus("INSTANCE_TELEPORT") || (InstanceM.IsInInstance() || TaskInstanceM.IsInTaskInstance()))
        {
            ForceUnactive();
            return;
        }

        // Early exit once latched; lastOb is only ever this object or null.
        if (lastOb != null && lastOb == gameObject)
        {
            return;
        }

        lastOb = gameObject;
        // 节日活动优先级
        if (InstanceM.isFestivalActivity() || ActivitySceneM.GetWeekendEndTime() > 0)
        {
            ForceUnactive(eventHint);
            ForceUnactive(combatHint);
            ForceUnactive(bonusHint);
            SetHint(festivalHint);
            return;
        }

	    // Bonus entries (3) rank next, then event (2), then combat (1), and each winner hides the
	    // other three badges. Bonus scans mainline, moor and hell in that order, while event and
	    // combat scan moor, hell and mainline.
	    foreach (List<int> listTemp in HintM.hintsOnMainline.Values)
        {
            if (listTemp.Contains(3))
            {
                ForceUnactive(eventHint);
                ForceUnactive(combatHint);
                ForceUnactive(festivalHint);
                SetHint(bonusHint);
                return;
            }
        }
        foreach (List<int> listTemp in HintM.hintsOnMoor.Values)
        {
            if (listTemp.Contains(3))
            {
                ForceUnactive(eventHint);
                ForceUnactive(combatHint);
                ForceUnactive(festivalHint);
                SetHint(bonusHint);
                return;
            }
        }
        foreach (List<int> listTemp in HintM.hintsOnHell.Values)
        {
            if (listTemp.Contains(3))
            {
                ForceUnactive(eventHint);
                ForceUnactive(combatHint);
                ForceUnactive(festivalHint);
                SetHint(bonusHint);
                return;
            }
        }

        foreach (List<int> listTemp in HintM.hintsOnMoor.Values)
        {
            if (listTemp.Contains(2))
            {
                ForceUnactive(bonusHint);
                ForceUnactive(combatHint);
                ForceUnactive(festivalHint);
				SetHint(eventHint);
				return;
            }
        }
        foreach (List<int> listTemp in HintM.hintsOnHell.Values)
        {
            if (listTemp.Contains(2))
            {
                ForceUnactive(bonusHint);
                ForceUnactive(combatHint);
                ForceUnactive(festivalHint);
				SetHint(eventHint);
				return;
            }
        }
	    foreach (List<int> listTemp in HintM.hintsOnMainline.Values)
        {
            if (listTemp.Contains(2))
            {
                ForceUnactive(bonusHint);
                ForceUnactive(combatHint);
                ForceUnactive(festivalHint);
				SetHint(eventHint);
				return;
            }
        }

        foreach (List<int> listTemp in HintM.hintsOnMoor.Values)
        {
            if (listTemp.Contains(1))
            {
                ForceUnactive(eventHint);
                ForceUnactive(bonusHint);
                ForceUnactive(festivalHint);
                SetHint(combatHint);
                return;
            }
        }
        foreach (List<int> listTemp in HintM.hintsOnHell.Values)
        {
            if (listTemp.Contains(1))
            {
                ForceUnactive(eventHint);
                ForceUnactive(bonusHint);
                ForceUnactive(festivalHint);
                SetHint(combatHint);
                return;
            }
        }

        // This is the last check. If it also finds nothing, no badge changes, and the latch set
        // above still stops later passes.
        foreach (List<int> listTemp in HintM.hintsOnMainline.Values)
        {
            if (listTemp.Contains(1))
            {
                ForceUnactive(eventHint);
                ForceUnactive(bonusHint);
                ForceUnactive(festivalHint);
                SetHint(combatHint);
                return;
            }
        }
	}

	public void ForceUnactive(){
		ForceUnactive (combatHint);
		ForceUnactive (bonusHint);
		ForceUnactive (eventHint);
        ForceUnactive(festivalHint);
        // Clearing the latch lets the next UpdateHint decide again; the single-target overload
        // does not clear it.
        lastOb = null;
	}
	public void ForceUnactive(GameObject target){
		if (target != null) {
			target.SetActive(false);
		}
	}
	public void SetHint(GameObject target){
		if (target == null)
		{
			return;
		}
		target.SetActive(true);
		// The badge is shown even with effects off; the effect is attached only when the target
		// carries no EffectHintTool component yet.
		if(!EffectM.showEffect)
		{
			return;
		}
		if(target.GetComponent<EffectHintTool>() == null)
		{
			EffectHintTool.Get(target).AttachEffect("EffectPrefabs/ef_ui_012", target.transform, new Vector3(1.5f, -1, -20), new Vector3(100f, 90f, 100f));
        }
	}

    /// <summary>
    /// Each cycle pauses, resets the two clone sprites to a fixed scale and position, and dims the
    /// originals to half alpha. It then fades the clones out while growing them, and finally brings
    /// the originals back to full.
    /// </summary>
    IEnumerator ShowEffect()
    {
        GameObject Prompt = U3DUtil.FindChild(gameObject, "Guide/Prompt");
        GameObject PromptClone = U3DUtil.FindChild(gameObject, "Guide/Prompt1");
        GameObject Arrow = U3DUtil.FindChild(gameObject, "Guide/Arrow");
        GameObject ArrowClone = U3DUtil.FindChild(gameObject, "Guide/Arrow1");
        // If any of the four Guide children is missing, the coroutine ends at once.
        if (Prompt == null || PromptClone == null || Arrow == null || ArrowClone == null)
        {
            yield break;
        }

        UISprite c_PromptClone = PromptClone.GetComponent<UISprite>();
        UISprite c_Prompt = Prompt.GetComponent<UISprite>();
        UISprite c_Arrow = Arrow.GetComponent<UISprite>();
        UISprite c_ArrowClone = ArrowClone.GetComponent<UISprite>();

        while (true)
        {
            yield return new WaitForMSeconds(800);
            float colorSpeed = 1.5f;
            float scaleSpeed = 50f;

            c_PromptClone.transform.localScale = new Vector3(229, 71, 1);
            c_ArrowClone.transform.localScale = new Vector3(44, 50, 1);
            c_ArrowClone.transform.localPosition = new Vector3(-97, 83, 0);

            c_Prompt.alpha = 0.5f;
            c_Arrow.alpha = 0.5f;

            // Clone colours copy the original's RGB with their own alpha, so only transparency
            // differs.
            c_PromptClone.gameObject.SetActive(true);
            c_PromptClone.color = new Color(c_Prompt.color.r, c_Prompt.color.g, c_Prompt.color.b, 1);
            c_ArrowClone.gameObject.SetActive(true);
            c_ArrowClone.color = new Color(c_Arrow.color.r, c_Arrow.color.g, c_Arrow.color.b, 1);
            // Clones lose 1.5 alpha and gain 50 scale per second, so a fade from 1 lasts about
            // 0.67 seconds and the prompt clone grows from 229 to roughly 262 wide.
            while (c_PromptClone.color.a > 0)
            {
                c_PromptClone.color = new Color(c_Prompt.color.r, c_Prompt.color.g, c_Prompt.color.b, c_PromptClone.color.a - Time.deltaTime * colorSpeed);
                c_PromptClone.transform.localScale = new Vector3(c_PromptClone.transform.localScale.x + Time.deltaTime * scaleSpeed,
                                                                c_PromptClone.transform.localScale.y + Time.deltaTime * scaleSpeed,
                                                                c_PromptClone.transform.localScale.z + Time.deltaTime * scaleSpeed);
                c_ArrowClone.color = new Color(c_Arrow.color.r, c_Arrow.color.g, c_Arrow.color.b, c_ArrowClone.color.a - Time.deltaTime * colorSpeed);
                c_ArrowClone.transform.localScale = new Vector3(c_ArrowClone.transform.localScale.x + Time.deltaTime * scaleSpeed,
                                                                c_ArrowClone.transform.localScale.y + Time.deltaTime * scaleSpeed,
                                                                c_ArrowClone.transform.localScale.z + Time.deltaTime * scaleSpeed);
                // The arrow clone also drifts right and down at half the scale speed, with a fixed
                // 0.3 added upward each frame.
                c_ArrowClone.transform.localPosition = new Vector3(c_ArrowClone.transform.localPosition.x + Time.deltaTime * scaleSpeed / 2,
                                                                c_ArrowClone.transform.localPosition.y - Time.deltaTime * scaleSpeed / 2 + 0.3f,
                                                                c_ArrowClone.transform.localPosition.z);
                yield return null;
            }
            c_PromptClone.gameObject.SetActive(false);
            c_ArrowClone.gameObject.SetActive(false);
            float alpha = 0.5f;
            // Alpha climbs from 0.5 in 0.1 steps; the lines after the loop pin it to 1 because
            // float sums may stop just short.
            while (alpha <= 1)
            {
                c_Prompt.alpha = alpha;
                c_Arrow.alpha = alpha;
                yield return new WaitForMSeconds(20);
                alpha += 0.1f;
            }
            c_Prompt.alpha = 1f;
            c_Arrow.alpha = 1f;
        }
    }
}
