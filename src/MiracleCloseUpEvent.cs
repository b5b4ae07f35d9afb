/*
 * Animation-event receivers that forward the miracle close-up animation's cues to
 * MiracleCloseUpStepIn: clearing its pending flag, showing or hiding the split line, and showing
 * the miracle UI.
 */
using UnityEngine;

public class MiracleCloseUpEvent : MonoBehaviour 
{
	public void EvClosed()
	{
		App.log.Trace("MiracleCloseUpEvent", "EvClosed 到位。");
		MiracleCloseUpStepIn.AniEventClosed();

	}

	public void EvSplitLineAppear()
	{
		App.log.Trace("MiracleCloseUpEvent", "切屏线出现。");
		MiracleCloseUpStepIn.instance.AniEventSplitLine(true);
	}

	public void EvSplitLineDisappear()
	{
		App.log.Trace("MiracleCloseUpEvent", "切屏线消失。");
		MiracleCloseUpStepIn.instance.AniEventSplitLine(false);
	}

	public void EvMiracleUIShow()
	{
		App.log.Trace("MiracleCloseUpEvent", "神像UI显示。");
		MiracleCloseUpStepIn.instance.AniEventMiracleUI();
	}
}
