using System.Collections;
using UnityEngine;

/// <summary>
/// Sits in the Splash scene: registers with SceneM the scenes that the code loads, takes each room
/// the player enters to its scene (FullLoadingUI, then Client.MsgCB.DoEnterRoom) and the player
/// whose connection drops back to the Login scene (where ReconnectCtr offers to log in again), and
/// loads the Login scene (next; none in a scene that plays on by itself, as the combat preview
/// does) once GameInitCtr has finished start-up.
/// </summary>
public class SplashCtr : MonoBehaviour
{
	public static readonly string[] scenes =
	{
		"Splash", "Login", "CharCreate", "Pathing", "Instance", "TaskInstance", "Newbie",
		"Combat", "WorldMap", "FullScreenUI", "Empty", "Arena"
	};

	public string next = "Login";

	private void Awake()
	{
		foreach (string scene in scenes)
		{
			SceneM.RegisterScene(scene, new LevelScene(scene));
		}
		Logic.ME.eventEnterRoom += delegate
		{
			// Below tutorial step 380 a room takes the download screen's first step (its default), from
			// 380 on the city's.
			FullLoadingUI.instance.step = NewBie.Step < 380 ? FullLoadingUI.Step.新手开始 : FullLoadingUI.Step.进入主城;
			FullLoadingUI.StartDownLoad();
		};
		Logic.MsgM.eventDisconnect += delegate { SceneM.Instance.Load("Login", false); };
	}

	private IEnumerator Start()
	{
		while (!GameInitCtr.init)
		{
			yield return null;
		}
		if (!string.IsNullOrEmpty(next))
		{
			SceneM.Instance.Load(next, true);
		}
	}
}
