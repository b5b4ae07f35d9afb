/*
 * Shows a hint text that fades as it changes with the tutorial step. Each frame, Update compares
 * NewBie.Step with the last value it saw. Only on a change does it pick a localized text and start
 * SetEffect, which fades the old label out and the new one in through NGUI_Fade. Step 190 hides
 * the object instead.
 */
using UnityEngine;
using System.Collections;

public class NewbieAdvance : MonoBehaviour
{
	public UILabel lable;
	/// <summary>
	/// Starts at 0, so no text is chosen until the step differs from 0.
	/// </summary>
	private int step;
	
	private NGUI_Fade fade = null;
	
	void Start()
	{
		fade = lable.gameObject.GetComponent<NGUI_Fade>();
	}
	
	void Update ()
	{		
		if (NewBie.Step != step)
		{
			step = NewBie.Step;

			switch (step)
			{
			case 40:
				Coroutine.DispatchService(SetEffect(string.Format("[ffc75a]{0}",L.NewbieAdvance_1)), gameObject);
				break;
			case 50:
				Coroutine.DispatchService(SetEffect(string.Format("[ffc75a]{0}",L.NewbieAdvance_2)), gameObject);
				break;
			case 70:
				Coroutine.DispatchService(SetEffect(string.Format("[ffc75a]{0}",L.NewbieAdvance_2)), gameObject);
				break;
			case 100:
				Coroutine.DispatchService(SetEffect(string.Format("[ffc75a]{0}",L.NewbieAdvance_2)), gameObject);
				break;
			case 110:
				Coroutine.DispatchService(SetEffect(string.Format("[ffc75a]{0}",L.NewbieAdvance_2)), gameObject);
				break;
			case 120:
				Coroutine.DispatchService(SetEffect(string.Format("[ffc75a]{0}",L.NewbieAdvance_2)), gameObject);
				break;
			case 140:
				Coroutine.DispatchService(SetEffect(string.Format("[ffc75a]{0}",L.NewbieAdvance_2)), gameObject);
				break;
			case 150:
				Coroutine.DispatchService(SetEffect(string.Format("[ffc75a]{0}",L.NewbieAdvance_2)), gameObject);
				break;
			case 160:
				Coroutine.DispatchService(SetEffect(string.Format("[ffc75a]{0}",L.NewbieAdvance_2)), gameObject);
				break;
			case 170:
				Coroutine.DispatchService(SetEffect(string.Format("[ffc75a]{0}",L.NewbieAdvance_2)), gameObject);
				break;
			case 60:
				Coroutine.DispatchService(SetEffect(string.Format("[ffc75a]{0}",L.NewbieAdvance_3)), gameObject);
				break;
			case 130:
				Coroutine.DispatchService(SetEffect(string.Format("[ffc75a]{0}",L.NewbieAdvance_3)), gameObject);
				break;
			case 180:
				Coroutine.DispatchService(SetEffect(string.Format("[ffc75a]{0}",L.NewbieAdvance_3)), gameObject);
				break;
			case 190:
				gameObject.SetActive(false);
				break;
			// Any step not listed, such as 20 or 45, gets the fourth text.
			default:
				Coroutine.DispatchService(SetEffect(string.Format("[ffc75a]{0}",L.NewbieAdvance_4)), gameObject);
				break;
			}
		}	
	}
	
	IEnumerator SetEffect(string text)
	{
		// Repeated text returns at once. Otherwise it waits for any running fade, fades from 1 to
		// 0, swaps the text, and fades from 0 to 1.
		if (text == lable.text) yield break;
		while (!fade.isEnd) yield return null;
		fade.startAlpha = 1f;
		fade.endAlpha = 0f;
		fade.Play();
		
		while (!fade.isEnd && !string.IsNullOrEmpty(lable.text)) yield return null;
		
		// The loop above stops waiting as soon as the label is empty, before the new text is set.
		lable.text = text;
		
		fade.startAlpha = 0f;
		fade.endAlpha = 1f;
		fade.Play();
		while (!fade.isEnd) yield return null;
	}
}
