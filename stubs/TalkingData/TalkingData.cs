// Stand-in for the TalkingData game analytics SDK (TalkingDataGA, TDGAAccount): the calls the
// project makes. Analytics is off on this machine: nothing is recorded and nothing is sent.
using System.Collections.Generic;

public static class TalkingDataGA
{
	public static void OnStart(string appId, string channelId)
	{
	}

	public static void OnEnd()
	{
	}

	public static void OnEvent(string actionId, Dictionary<string, object> parameters)
	{
	}
}

/// <summary>The analytics account of a player.</summary>
public class TDGAAccount
{
	public string accountId;

	public static TDGAAccount SetAccount(string accountId)
	{
		TDGAAccount account = new TDGAAccount();
		account.accountId = accountId;
		return account;
	}

	public void SetLevel(int level)
	{
	}
}
