/*
 * Persistent driver object. It initialises the tracking and ad bridges in Awake, starts and stops
 * Chartboost with focus, and ticks the game's network connectors, messages, timers and Coroutine
 * service every frame. Exceptions in a frame are logged, not rethrown, so the next frame still
 * runs.
 */
using System;
using System.Collections.Generic;
using Logic;
using UnityEngine;

public class Scheduler : MonoBehaviour
{
	public delegate void SafeCallFunc();

	private static List<string> logs = new List<string>();

	/// <summary>
	/// When set, each frame forces Time.timeScale to 20, speeding scaled game time twentyfold.
	/// </summary>
	public bool ac;

	private void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		Appsflyer.Init();
		Chartboost.Init();
		AdWords.Init();
	}

	private void Start()
	{
		Appsflyer.SendTracking();
		Chartboost.Start();
	}

	private void OnDestroy()
	{
		Chartboost.Destroy();
	}

	private void OnApplicationFocus(bool focus)
	{
		if (focus)
		{
			Chartboost.Start();
		}
		else
		{
			Chartboost.Stop();
		}
	}

	private void Update()
	{
		try
		{
			// The connectors and messages are ticked only after App.IsInit. Timer and Coroutine
			// are ticked from the first frame.
			if (App.IsInit)
			{
				Communicate.AAAConnector.Update(Time.deltaTime);
				Communicate.GSConnector.Update(Time.deltaTime);
				MsgM.Update();
			}
			Timer.Update();
			Coroutine.Update();
		}
		catch (Exception ex)
		{
			Debug.LogError(ex);
		}
		if (ac)
		{
			Time.timeScale = 20f;
		}
	}

	/// <summary>
	/// Runs the delegate and logs any exception instead of letting it propagate.
	/// </summary>
	public static void Call(SafeCallFunc f)
	{
		try
		{
			f();
		}
		catch (Exception ex)
		{
			Debug.LogError(ex);
		}
	}

	public void didReceiveMemoryWarning(string para)
	{
	}

	public static void Add(string content, params object[] args)
	{
	}

	/// <summary>
	/// Writes every buffered entry between two marker lines, then empties the buffer.
	/// </summary>
	public static void Print()
	{
		Debug.LogWarning("===============start");
		foreach (string log in logs)
		{
			Debug.LogWarning(log);
		}
		logs.Clear();
		Debug.LogWarning("===============end");
	}
}
