/*
 * Plays each player-versus-player feature from the city as a user would, with the character of
 * new_char_pvp.txt and a scripted server: clicks go through City, server traffic is checked with
 * Received and pushed with Send, and RunUntil waits for the screen to catch up. The arena and the
 * cross-server war start from their buttons and end with a return to the Pathing level; the duel
 * tower and the tournament start from activity notices carrying the shared time window. Each test
 * runs Isolated and ends by asserting that no errors were logged.
 */
using Logic;
using UnityEngine;
using Xunit;

// The arena, the duel tower, the tournament and the cross-server war, each from its button in
// the city, with the character of new_char_pvp.txt (level 30 with its arena records); their
// statuses load the Arena scene's screens (TournamentScene), and leaving takes the player back.
public class PvpTests
{
	/// <summary>
	/// Spliced into every msg_notify_activity_time below as the activity's start and end.
	/// </summary>
	const string Times = "\"start_time\":1700000000,\"end_time\":2000000000,";

	static City Enter()
	{
		// Enters the city as Amy with the pvp character file.
		return City.Enter("Amy", "new_char_pvp.txt");
	}

	// The world map from the city's door on the tab named (shown once its gate is passed).
	static void OpenMap(string tab)
	{
		// OpenWorldMap waits until the named tab shows; the click then selects it.
		City.OpenWorldMap("Tabs/" + tab);
		City.Click(City.WorldMap + "Tabs/" + tab);
	}

	[Fact]
	public void TheArenaShowsTheLadderChallengesAndIsLeft()
	{
		City.Isolated(() =>
		{
			using (City city = Enter())
			{
				const string Arena = "新界面/ui_ArenaUI(Clone)/";
				City.Click(City.MainMenuPanel + "grid/竞技");
				city.Received("CMD_START_ARENA");
				// The ladder lists Amy in row 1 and the player Eve in row 2, names colored by
				// side.
				City.RunUntilText(Arena + "Ladder/2/name", "[b6ff83]Eve");
				Assert.Equal("[ffc75a]Amy", City.Text(Arena + "Ladder/1/name"));
				City.Click(Arena + "Tabs/Challenge");
				City.RunUntilText(Arena + "Challenge/T1/1/l", "Lv.26");
				City.Click(Arena + "Challenge/T1/0");
				City.Click(Arena + "InfoPanel(Clone)/Buttons/Button2");
				// u300006 is the rid of the first challenge target, the same rid Bob carries in
				// the tournament and the cross war.
				city.Received("CMD_ARENA_CHALLENGE ([\"rid\":\"u300006\",])");
				City.Click(Arena + "InfoPanel(Clone)/Buttons/Button0");
				city.Received("CMD_LEAVE_ARENA");
				// Leaving is done only when the Pathing level is loaded and its main interface
				// exists again.
				City.RunUntil(() => Application.loadedLevelName == "Pathing" && GameObject.Find("/新界面/主界面") != null);
				Assert.Empty(city.Errors);
			}
		});
	}

	[Fact]
	public void TheDuelTowerIsEnteredAndItsChestOpensBeforeTheFight()
	{
		City.Isolated(() =>
		{
			using (City city = Enter())
			{
				const string Fight = "新界面/ui_DuelFight(Clone)/Panel/";
				// The weekend activity is announced first, with an empty extra_info, before the
				// map is opened.
				city.Send("msg_notify_activity_time", "([\"task_name\":\"weekend\"," + Times + "\"extra_info\":([]),])");
				OpenMap("Activity");
				City.Click(City.WorldMap + "ActivityMap/Duel");
				city.Received("CMD_DUEL_QUERY_BONUS");
				City.RunUntilText("新界面/ui_DuelTowerUI(Clone)/Panel/title1", "[ffc75a]DuelTower_7");
				City.Click("新界面/ui_DuelTowerUI(Clone)/Panel/join");
				city.Received("CMD_DUEL_ENTER");
				City.RunUntilText(Fight + "fighters/grid/item(Clone)#2/Name", "[b6ff83]Cid");
				City.Click(Fight + "InfoPanel(Clone)/Buttons/Button1");
				// Asking to fight before the chest is opened gives the DuelFightUI_2 message; the
				// same button sends CMD_DUEL_FIGHT only after the box has been opened.
				City.RunUntilText(City.Message, "DuelFightUI_2");
				City.Click(Fight + "info/box");
				city.Received("CMD_DUEL_OPEN_BOX");
				City.RunUntilText(Fight + "info/boxLabel", "DuelInfo_5 3");
				City.Click(Fight + "InfoPanel(Clone)/Buttons/Button1");
				city.Received("CMD_DUEL_FIGHT ([\"assure\":0,])");
				Assert.Empty(city.Errors);
			}
		});
	}

	// An opponent that one msg_duel_info leaves out shows again when a later one brings it back.
	[Fact]
	public void TheDuelTowerShowsAnOpponentAgainAfterAListWithoutIt()
	{
		City.Isolated(() =>
		{
			using (City city = Enter())
			{
				const string Fight = "新界面/ui_DuelFight(Clone)/Panel/";
				// In string.Format, "{{" and "}}" become literal braces around {0}, so Info with
				// Bob gives targets ({([...Bob...]),}).
				const string Info = "([\"step\":1,\"bonused\":1,\"win\":3,\"lose\":1,\"targets\":({{{0}}}),])";
				const string Bob = "([\"name\":\"Bob\",\"level\":28,\"win\":5,\"lose\":2,\"style\":4,]),";
				const string Cid = "([\"name\":\"Cid\",\"level\":26,\"win\":2,\"lose\":4,\"style\":1,]),";
				city.Send("msg_notify_activity_time", "([\"task_name\":\"weekend\"," + Times + "\"extra_info\":([]),])");
				OpenMap("Activity");
				City.Click(City.WorldMap + "ActivityMap/Duel");
				City.RunUntilText("新界面/ui_DuelTowerUI(Clone)/Panel/title1", "[ffc75a]DuelTower_7");
				City.Click("新界面/ui_DuelTowerUI(Clone)/Panel/join");
				City.RunUntilText(Fight + "fighters/grid/item(Clone)#2/Name", "[b6ff83]Cid");
				city.Send("msg_duel_info", string.Format(Info, Bob));
				// A list without Cid leaves no second row.
				City.RunUntil(() => !City.Shows(Fight + "fighters/grid/item(Clone)#2"));
				city.Send("msg_duel_info", string.Format(Info, Bob + Cid));
				City.RunUntilText(Fight + "fighters/grid/item(Clone)#2/Name", "[b6ff83]Cid");
				Assert.Empty(city.Errors);
			}
		});
	}

	[Fact]
	public void TheTournamentIsJoinedAndItsRoundWatchedWithTheStandings()
	{
		City.Isolated(() =>
		{
			using (City city = Enter())
			{
				const string Ui = City.FullScreen + "ui_TournamentUI(Clone)/Panel/";
				const string Fight = "新界面/ui_TournamentFightUI(Clone)/Panel/";
				// Step 0 with apply 0 offers Join (Tournament_9); applying turns the label to
				// Tournament_11.
				city.Send("msg_notify_activity_time", "([\"task_name\":\"tournament\"," + Times + "\"extra_info\":([\"step\":0,\"apply\":0,\"pre_apply\":0,\"type\":0,\"fetch_version\":\"pre_apply\",\"fetched\":0,]),])");
				City.Click("新界面/ui_PhoneNpcButton(Clone)/暗黑武道会");
				City.RunUntilText(Ui + "join/Label", "Tournament_9");
				City.Click(Ui + "join");
				city.Received("CMD_APPLY_TOURNAMENT ([\"is_auto\":0,])");
				City.RunUntilText(Ui + "join/Label", "Tournament_11");
				// Before the first step (no step yet) but in the event's time window, Join is offered and applies.
				city.Send("msg_notify_activity_time", "([\"task_name\":\"tournament\"," + Times + "\"extra_info\":([\"apply\":0,\"pre_apply\":0,\"type\":0,\"fetch_version\":\"pre_apply\",\"fetched\":0,]),])");
				City.RunUntilText(Ui + "join/Label", "Tournament_9");
				City.Click(Ui + "join");
				// The log holds both applies, so the count reaches 2 only once the second
				// CMD_APPLY_TOURNAMENT has gone out.
				City.RunUntil(() => System.Text.RegularExpressions.Regex.Matches(city.ServerLog, "gs <- CMD_APPLY_TOURNAMENT").Count == 2);
				City.RunUntilText(Ui + "join/Label", "Tournament_11");

				// Amy and Bob form the one pair that pair_info carries below.
				string me = "([\"rid\":\"" + ME.GetRid() + "\",\"name\":\"Amy\",\"level\":30,\"style\":4,\"ranking\":3,\"won_count\":1,\"lost_count\":0,\"chop_count\":1,\"remain_hp_per\":80,\"combat_result\":1,\"burst\":0,\"burst_count\":0,\"pray_count\":0,])";
				string bob = "([\"rid\":\"u300006\",\"name\":\"Bob\",\"level\":28,\"style\":4,\"ranking\":5,\"won_count\":0,\"lost_count\":1,\"chop_count\":0,\"remain_hp_per\":100,\"combat_result\":0,\"burst\":0,])";
				city.Send("msg_notify_activity_time", "([\"task_name\":\"tournament\"," + Times + "\"extra_info\":([\"step\":1,\"apply\":1,\"pre_apply\":1,\"type\":0,\"fetch_version\":\"pre_apply\",\"fetched\":0,\"next_step_start_time\":2000000000,\"pair_info\":({({" + me + "," + bob + ",}),}),]),])");
				// With step 1, apply 1 and a pair, the button turns to Tournament_10 and watches
				// the round: focus 1 on entering, focus 0 on leaving.
				City.RunUntilText(Ui + "join/Label", "Tournament_10");
				City.Click(Ui + "join");
				city.Received("CMD_CHANGE_TOURNAMENT_FOCUS_STATUS ([\"focus\":1,])");
				City.RunUntilText(Fight + "side2/player(Clone)#1/Name", "[b6ff83]Bob");
				City.Click(Fight + "report");
				city.Received("CMD_QUERY_TOURNAMENT_TOP");
				// The standings come back from CMD_QUERY_TOURNAMENT_TOP with Dan at the top row.
				City.RunUntilText(Fight + "top/grid/item1/Name", "Dan");
				City.Click(Fight + "InfoPanel(Clone)/Buttons/Button0");
				city.Received("CMD_CHANGE_TOURNAMENT_FOCUS_STATUS ([\"focus\":0,])");
				City.RunUntil(() => Application.loadedLevelName == "Pathing" && GameObject.Find("/新界面/主界面") != null);
				// The round's screen opened before its pairs came shows them when they come.
				city.Send("msg_notify_activity_time", "([\"task_name\":\"tournament\"," + Times + "\"extra_info\":([\"step\":1,\"apply\":1,\"pre_apply\":1,\"type\":0,\"fetch_version\":\"pre_apply\",\"fetched\":0,\"next_step_start_time\":2000000000,]),])");
				// Back in Pathing, the round is announced without its pairs, and the phone button
				// reopens the tournament.
				City.RunUntil(() => City.Shows("新界面/ui_PhoneNpcButton(Clone)/暗黑武道会"));
				City.Click("新界面/ui_PhoneNpcButton(Clone)/暗黑武道会");
				City.RunUntilText(Ui + "join/Label", "Tournament_10");
				City.Click(Ui + "join");
				City.RunUntil(() => City.Shows(Fight + "report"));
				city.Send("msg_notify_activity_time", "([\"task_name\":\"tournament\"," + Times + "\"extra_info\":([\"step\":1,\"apply\":1,\"pre_apply\":1,\"type\":0,\"fetch_version\":\"pre_apply\",\"fetched\":0,\"next_step_start_time\":2000000000,\"pair_info\":({({" + me + "," + bob + ",}),}),]),])");
				City.RunUntilText(Fight + "side2/player(Clone)#1/Name", "[b6ff83]Bob");
				Assert.Empty(city.Errors);
			}
		});
	}

	[Fact]
	public void TheCrossWarIsJoinedFromThePlanesTabAndItsTeamArranged()
	{
		City.Isolated(() =>
		{
			using (City city = Enter())
			{
				const string War = "新界面/ui_CrossWar(Clone)/";
				// The group stage notice, with its timeout list, lets the Planes tab show the
				// war's title PlanesWar_2.
				city.Send("MSG_CROSS_STAGE_TYPE", "([\"stage\":\"group\",\"timeout\":({2000000000,1700000000,1700000000,}),])");
				OpenMap("Planes");
				City.RunUntilText(City.WorldMap + "PlanesMap/ui_PlanesWar(Clone)/title", "PlanesWar_2");
				City.Click(City.WorldMap + "PlanesMap/ui_PlanesWar(Clone)/join");
				city.Received("CMD_CROSS_OPEN_SCENE");
				City.RunUntilText(War + "Team/1/Name", "[b6ff83]Bob");
				// the start program's drag line
				new Start.Commands(System.IO.TextWriter.Null).Run("drag " + War + "Team/0 " + War + "Team/1");
				city.Received("CMD_CROSS_ARRANGE_TEAM ([\"arrange\":({\"u300006\",\"" + ME.GetRid() + "\",}),])");
				City.Click(War + "Menu/Match");
				City.RunUntilText(War + "Match/Group/grid/1/NameLabel", "text_2152");
				// the chat opens on the team channel in a team, and on the chat channel in none (as after
				// a join that brings no team; the stand-in's join always brings one)
				const string Chat = "Model/TypeChatDialog(Clone)/";
				City.Click(War + "InfoPanel(Clone)/Buttons/Button1");
				// The chat type sprite names the channel the dialog opened on.
				Assert.Equal("队伍-跨服频道", City.Find(Chat + "type").GetComponent<UISprite>().spriteName);
				City.Click(Chat + "cancel");
				City.RunUntil(() => !City.Shows(Chat + "type"));
				// Set directly to reach the no-team case.
				CrossWar.inTeam = false;
				City.Click(War + "InfoPanel(Clone)/Buttons/Button1");
				Assert.Equal("聊天-跨服频道", City.Find(Chat + "type").GetComponent<UISprite>().spriteName);
				City.Click(Chat + "cancel");
				City.Click(War + "InfoPanel(Clone)/Buttons/Button0");
				city.Received("CMD_CROSS_CLOSE_SCENE");
				// Closing sends CMD_CROSS_CLOSE_SCENE and loads Pathing again.
				City.RunUntil(() => Application.loadedLevelName == "Pathing");
				Assert.Empty(city.Errors);
			}
		});
	}
}
