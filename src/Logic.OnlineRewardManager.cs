/*
 * Holds static online-reward state and two parameterless events. SendStateChangeEvent and
 * SendTimeChangeEvent raise them, and each checks for null first, so raising an event that has no
 * subscribers does nothing.
 */
using Logic.LPC;

public class OnlineRewardManager
{
	public delegate void OnlineHook();

	public static int onlineRewardTime;

	public static int remainTime;

	public static LPCValue onlineRewardInfo;

	public OnlineRewardManager()
	{
	}

	public static bool isShow = true;

	public static event OnlineHook stateChange;

	public static event OnlineHook timeChange;

	public void UpdateOnlineRewardTime()
	{
	}

	public static void SendStateChangeEvent()
	{
		if (OnlineRewardManager.stateChange != null)
		{
			OnlineRewardManager.stateChange();
		}
	}

	public static void SendTimeChangeEvent()
	{
		if (OnlineRewardManager.timeChange != null)
		{
			OnlineRewardManager.timeChange();
		}
	}
}
