using System.Collections.Generic;
using Logic;
using UnityEngine;
using Xunit;

// The fight: the server's messages play it in the Combat scene, the player
// gives the commands of a round, and its gains show back in the room it started from.
// The fight is the server stand-in's (rules.txt): two rounds, the player and a pet against two
// monsters.
public class FightTests
{
	// The start of the fight as the server sends it for a boss room, with extra_data added to;
	// extraBeforeStart are messages sent once the fighters stand, before the client starts round 1.
	static void Start(City city, string extraData, params string[] extraBeforeStart)
	{
		List<KeyValuePair<string, string>> start = new Server.Rules(city.Settings.Rules).Answer("CMD_PREPARE_FIGHT_BOSS", null);
		for (int i = 0; i < start.Count; i++)
		{
			if (i == start.Count - 1)
				for (int j = 0; j < extraBeforeStart.Length; j += 2)
					city.Send(extraBeforeStart[j], extraBeforeStart[j + 1]);
			city.Send(start[i].Key, start[i].Value.Replace("\"extra_data\":([", "\"extra_data\":([" + extraData));
		}
	}

	// The texts of the labels under path's children that are shown now.
	static List<string> Texts(string path, string label)
	{
		List<string> texts = new List<string>();
		GameObject parent = GameObject.Find(path);
		if (parent != null)
			foreach (Transform child in parent.transform)
			{
				Transform t = child.Find(label);
				if (child.gameObject.activeInHierarchy && t != null && t.gameObject.activeInHierarchy)
					texts.Add(t.GetComponent<UILabel>().text);
			}
		return texts;
	}

	[Fact]
	public void ABossFightPlaysItsRoundsAndGoesBackToTheCity()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Amy"))
			{
				Operation.CmdPrepareFightBoss.Go();
				City.RunUntil(() => GameObject.Find("/defenser/2/text_44(m900003)") != null);
				Assert.NotNull(GameObject.Find("/attacker/1/Amy(u100001)"));
				Assert.NotNull(GameObject.Find("/attacker/2/text_42(m900001)"));
				Assert.NotNull(GameObject.Find("/defenser/1/text_43(m900002)"));
				// auto combat answers the input; the damage and the cure of round 1 show their numbers
				City.RunUntil(() => Texts("/CloseUpCamera/bloods", "num").Contains("[97ff69]+15[-]"));
				Assert.Contains("[ffffff]45[-]", Texts("/CloseUpCamera/bloods", "num"));
				Assert.NotNull(GameObject.Find("/attacker/2/status_5"));
				City.RunUntil(() => GameObject.Find("/defenser/2/status_4") != null);
				City.RunUntil(() => Application.loadedLevelName == "Pathing" && Texts("/新界面", "reward/info").Count == 2);
				Assert.Contains("gs <- CMD_INPUT_COMMAND ([\"combat_rid\":\"c900001\",\"source_rid\":\"u100001\",\"target_rid\":\"u100001\",\"action\":150,", city.ServerLog);
				Assert.Contains("gs <- CMD_ANIMATE_END ([\"cookie\":1,", city.ServerLog);
				Assert.Contains("gs <- CMD_END_RESPONSE", city.ServerLog);
				Assert.Empty(city.Errors);
			}
		});
	}

	[Fact]
	public void ThePlayerCastsASkillOfTheSkillPanel()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Amy"))
			{
				Start(city, "\"enable_auto_combat\":0,");
				City.RunUntil(() => GameObject.Find("/UIRoot/CombatUI/ui/menu/Panel/skill") != null);
				Assert.NotNull(GameObject.Find("/UIRoot/CombatUI/ui/countDown/CountTime"));
				// speed-up is for level 20
				City.Click("UIRoot/CombatUI/ui/speedup");
				Assert.Equal("CombatSpeedup_1", City.Text(City.Message));
				City.Click("UIRoot/CombatUI/ui/menu/Panel/skill");
				City.RunUntil(() => GameObject.Find("/Model/baggage/physical/slot1/mask") != null);
				// the magic skill is cooling down: its slot can't be chosen
				City.Click("Model/baggage/magic/slot1");
				Assert.Null(GameObject.Find("/Model/baggage/magic/slot1/mask"));
				City.Click("Model/baggage/InfoPanel(Clone)/Buttons/Button1");
				city.Received("CMD_INPUT_COMMAND");
				Assert.Contains("\"source_rid\":\"u100001\",\"target_rid\":\"\",\"action\":23,\"para\":\"21\",", city.ServerLog);
				Assert.Empty(city.Errors);
			}
		});
	}

	// An aborted action (rc_action 129, AbortAction) shows its word over the fighter and ends at once:
	// the round's end is answered.
	[Fact]
	public void AnAbortedActionShowsItsWordAndEnds()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Amy"))
			{
				Start(city, "\"enable_auto_combat\":0,");
				City.RunUntil(() => GameObject.Find("/UIRoot/CombatUI/ui/menu/Panel/skill") != null);
				city.Send("msg_start_new_round", "([])");
				city.Send("msg_rc_action", "([\"action\":129,\"effect_id\":1,\"source_rid\":\"m900002\",\"target_rids\":({}),])");
				city.Send("msg_start_new_round", "([])");
				City.RunUntil(() => GameObject.Find("/defenser/1/text_43(m900002)/combat_abort(Clone)") != null);
				city.Send("msg_wait_animate_end", "([\"cookie\":1,])");
				city.Received("CMD_ANIMATE_END ([\"cookie\":1,");
				Assert.Empty(city.Errors);
			}
		});
	}

	[Fact]
	public void AWonFightShowsItsGainsAndALevelUp()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Amy"))
			{
				Start(city, "", "msg_object_updated", "([\"rid\":\"u100001\",\"dbase\":([\"exp\":40,\"money\":120,]),])");
				City.RunUntil(() => Application.loadedLevelName == "Pathing" && Texts("/新界面", "reward/info").Count == 4);
				Assert.Equal(new[] { "text_32 +120", "text_46 +40", "[d9d9d9]text_19 x2", "[d9d9d9]text_22" }, Texts("/新界面", "reward/info"));

				city.Send("msg_object_updated", "([\"rid\":\"u100001\",\"dbase\":([\"level\":2,]),])");
				city.Send("MSG_LEVEL_UP", "([\"attrib_addon\":([\"level\":1,]),])");
				City.RunUntil(() => GameObject.Find("/Model/LevelUp(Clone)/content(Clone)") != null);
				Assert.Equal("LevelUPCtrl_1  1", City.Text("Model/LevelUp(Clone)/content(Clone)/from"));
				Assert.Equal("2", City.Text("Model/LevelUp(Clone)/content(Clone)/to"));
				Assert.Empty(city.Errors);
			}
		});
	}
}
