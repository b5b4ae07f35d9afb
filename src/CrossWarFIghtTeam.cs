/*
 * Fills one cross-server war team panel. On the first SetData call it attaches a CrossWarPlayer to
 * each slot and a CrossWarFighter to the fighter object. It then loads every member, marks the
 * dead ones, shows the member for the current round as fighter, and sets the win or lose label.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public class CrossWarFightTeam : MonoBehaviour
{
	public GameObject fighter;
	public List<GameObject> players;
	public UILabel serverLabel;

	UILabel win;
	public int id;
	string server;
	LPCValue playerData;

	void Init()
	{
		fighter.AddComponent<CrossWarFighter>();

		foreach(GameObject ob in players)
		{
			ob.AddComponent<CrossWarPlayer>();
		}

		win = U3DUtil.FindChild(fighter , "Win").GetComponent<UILabel>();
		win.text = string.Empty;
	}

	public void SetData(int id , string name , LPCValue v)
	{
		// win stays null until Init runs, so it acts as the first-call flag that keeps the
		// components from being added twice.
		if(win == null)
		{
			Init();
		}

		this.id = id;
		server = name;
		playerData = v;

		serverLabel.text = "[46bfb8]" + CrossWarM.GetServerName(name) + L.CrossWarFightTeam_1;

		for(int i = 0 ; i < players.Count ; i++)
		{
			CrossWarPlayer player = players[i].GetComponent<CrossWarPlayer>();

			LPCValue data = CrossWarM.GetPlayerData(server , playerData.AsArray[i].AsString);

			if(data == null)
			{
				continue;
			}

			bool isDead = CrossWarM.IsPlayerDead(data.AsMapping["rid"].AsString , i , id);

			player.SetData(data , isDead);

			// Round 5 picks the last slot. With five slots no index equals 5, so index 4 becomes
			// the fighter.
			if(i == CrossWarM.GetFightingRound() || (CrossWarM.GetFightingRound() == 5 && i == players.Count-1))
			{
				fighter.GetComponent<CrossWarFighter>().SetFighter(data);
			}
		}

		int result = CrossWarM.GetTeamResult(id);

		if(result == 0)
		{
			win.text = string.Empty;
		}
		else if(result == -1)
		{
			win.text = "[ffc75a]LOSE";
		}
		else if(result == 1)
		{
			win.text = "[ffc75a]WIN";
		}
	}

}
