/*
 * Plays the world-events character through a City session, driving screens by their hierarchy
 * paths. It checks both the commands the client sends and the text of the screens' labels. Each
 * test runs inside City.Isolated with a City that is disposed at the end, and injects server
 * messages with city.Send. It waits with RunUntil or RunUntilText, and ends by asserting that no
 * errors were logged. OpenActivity and Confirm hold the shared steps: an activity is only reached
 * once both the weekend window and the event's own window have been sent, and a confirmed click is
 * checked by the command the server receives.
 */
using Logic;
using UnityEngine;
using Xunit;

// The world map's activity tab (world cup, world boss), the NPC button 神国 and
// the NPC button 排行榜, with the world-events character (stubs/Server/new_char_worldevents.txt).
public class WorldEventsTests
{
	/// <summary>
	/// Character file loaded by every City.Enter in this class.
	/// </summary>
	const string Char = "new_char_worldevents.txt";

	// The activity tab shows while the weekend runs; the item (WorldBoss, WorldCup) of the running
	// event opens it.
	static void OpenActivity(City city, string task, string item)
	{
		// The weekend window is sent first. A start of 1 and an end of 2000000000 keep both
		// windows open for the whole test.
		city.Send("msg_notify_activity_time", "([\"task_name\":\"weekend\",\"start_time\":1,\"end_time\":2000000000,])");
		city.Send("msg_notify_activity_time", "([\"task_name\":\"" + task + "\",\"start_time\":1,\"end_time\":2000000000,])");
		// The half-second wait lets the client take in both notifications before the world map is
		// opened.
		City.Wait(0.5f);
		City.OpenWorldMap("Tabs/Activity");
		City.Click(City.WorldMap + "Tabs/Activity");
		// The activity map fills in over frames, so the item is only clicked once it exists.
		City.RunUntil(() => GameObject.Find("/" + City.WorldMap + "ActivityMap/" + item) != null);
		City.Click(City.WorldMap + "ActivityMap/" + item);
	}

	// Clicks the button, confirms the dialog it opens and waits for the command.
	static void Confirm(City city, string button, string cmd)
	{
		City.Click(button);
		City.Confirm();
		// Received waits for the command, so the caller only continues after the server has seen
		// it.
		city.Received(cmd);
	}

	[Fact]
	public void TheWorldCupGivesItsRewardsAndTakesABetInGroupA()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Cuby", Char))
			{
				string ui = City.FullScreen + "ui_WorldCupUI(Clone)/";
				string fight = "新界面/ui_WorldCupFightUI(Clone)/";
				// the fight screen opened before the schedule has come: the results tab shows no row
				WorldCupFightUI.Show();
				City.RunUntil(() => GameObject.Find("/" + fight + "Menus/1") != null);
				City.Click(fight + "Menus/1");
				City.RunUntilText(fight + "Record/page", "WorldCupRecord_3 1 1");
				Assert.Null(GameObject.Find("/" + fight + "Record/0"));
				// The fight screen is destroyed and waited out, so the later join opens a fresh
				// one under the same path.
				GameObject.Destroy(City.Find(fight));
				City.RunUntil(() => GameObject.Find("/" + fight) == null);
				// The bonus info is sent ahead so that Button2 has a reward to fetch.
				city.Send("MSG_WORLD_CUP_BONUS_INFO", "([\"bonus_info\":([\"money\":5000,\"world_cup_chip\":3,]),])");
				OpenActivity(city, "world_cup", "WorldCup");
				City.RunUntilText(ui + "title2", "[df624d]WorldCup_5");
				// The jigsaw button lists the world cup's two suits
				City.Click(ui + "Panel/InfoPanel(Clone)/Buttons/Button1");
				City.RunUntilText("Model/ui_JigsawActivityDialog(Clone)/panel/item(Clone)#2/Name", "text_2704");
				City.Click(ui + "Panel/InfoPanel(Clone)/Buttons/Button2");
				city.Received("CMD_GET_WORLD_CUP_BONUS");
				City.Click(ui + "join");
				City.RunUntil(() => GameObject.Find("/" + fight + "Group/grid/1") != null);
				Assert.Equal("[ffc75a]text_3502", City.Text(fight + "Group/grid/1/NameLabel"));
				City.Click(fight + "Group/grid/0");
				// Clicking group row 0 selects team 1 of schedule 2. The bet icon on that row only
				// appears after the command.
				Confirm(city, fight + "InfoPanel/InfoPanel(Clone)/Buttons/Button1", "CMD_WORLD_CUP_BET ([\"schedule_id\":2,\"team_id\":1,])");
				City.RunUntil(() => GameObject.Find("/" + fight + "Group/grid/0/betIcon") != null);
				Assert.Empty(city.Errors);
			}
		});
	}

	[Fact]
	public void TheWorldBossShowsTheBossInspiresAndSendsTheFight()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Bossy", Char))
			{
				string ui = City.FullScreen + "ui_WorldBoss(Clone)/Panel/";
				OpenActivity(city, "world_boss", "WorldBoss");
				city.Received("CMD_GET_WORLD_BOSS_BONUS ([\"boss_id\":1,])");
				// The name label exists before it is filled, so the wait also needs non-empty
				// text.
				City.RunUntil(() => GameObject.Find("/" + ui + "Boss/name") != null && City.Text(ui + "Boss/name") != "");
				// The hp label joins its key with the current and maximum hp, 75000 of 100000.
				Assert.Equal("WorldBoss_6 75000 100000", City.Text(ui + "Boss/blood/hp"));
				// Button1 inspires after a confirm dialog. Button2 then starts the fight with
				// is_cost_gem at 0.
				Confirm(city, ui + "InfoPanel(Clone)/Buttons/Button1", "CMD_HEARTEN");
				City.RunUntil(() => GameObject.Find("/" + ui + "Boss/hearten") != null);
				City.Click(ui + "InfoPanel(Clone)/Buttons/Button2");
				city.Received("CMD_START_WORLD_BOSS_COMBAT ([\"is_cost_gem\":0,])");
				Assert.Empty(city.Errors);
			}
		});
	}

	[Fact]
	public void TheGodKingdomLightsTheFireWorshipsChallengesAndTakesATitle()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Goda", Char))
			{
				string ui = City.FullScreen + "ui_GodKingdomUI(Clone)/";
				city.Send("MSG_NOTIFY_CAN_WORSHIP", "([\"can_worship\":1,])");
				City.Click("新界面/ui_PhoneNpcButton(Clone)/神国");
				City.RunUntil(() => GameObject.Find("/" + ui + "Kingdom/Items/0") != null);
				Assert.Equal("GodKingdomUI_5 [d9d9d9] GodKingdomM_28 text_3001", City.Text(ui + "Kingdom/name"));
				City.Click(ui + "Kingdom/Items/0");
				Confirm(city, ui + "InfoPanel(Clone)/Buttons/Button1", "CMD_LIGHT_USER_GOD_FIRE");
				// The fire only counts as lit once the user's god_fire attribute reads 1, after
				// the server's update.
				City.RunUntil(() => ME.user.QueryAttrib("god_fire") == 1);
				// The character has worshipped twice today; the fourth worship is the day's last.
				City.Click(ui + "InfoPanel(Clone)/Buttons/Button1");
				// Each worship raises worship_times by one, from 2 to 3 here.
				City.RunUntil(() => ME.user.QueryAttrib("worship_times") == 3);
				City.Click(ui + "InfoPanel(Clone)/Buttons/Button1");
				// On the fourth worship the info text turns to the GodKingdomM_51 message.
				City.RunUntil(() => City.Text(ui + "InfoPanel(Clone)/Text/Label").StartsWith("GodKingdomM_51"));
				// On item 1, Button1 starts the god combat. The empty rank choice then opens the
				// rank dialog.
				City.Click(ui + "Kingdom/Items/1");
				City.Click(ui + "InfoPanel(Clone)/Buttons/Button1");
				city.Received("CMD_START_GOD_COMBAT");
				city.Send("msg_notify_choice_god_rank", "([])");
				City.RunUntil(() => GameObject.Find("/Model/ui_GodRankDialog(Clone)/confirm") != null);
				// The short wait follows the dialog's appearance before its confirm button is
				// clicked.
				City.Wait(0.1f);
				City.Click("Model/ui_GodRankDialog(Clone)/confirm");
				city.Received("CMD_CHOICE_GOD_RANK");
				Assert.Empty(city.Errors);
			}
		});
	}

	// The fire lit from the view the screen opens on, before any item is picked, refreshes the
	// screen.
	[Fact]
	public void TheGodKingdomFireLitBeforeAnItemIsPickedRefreshesTheScreen()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Goda", Char))
			{
				string ui = City.FullScreen + "ui_GodKingdomUI(Clone)/";
				city.Send("MSG_NOTIFY_CAN_WORSHIP", "([\"can_worship\":1,])");
				City.Click("新界面/ui_PhoneNpcButton(Clone)/神国");
				City.RunUntil(() => GameObject.Find("/" + ui + "InfoPanel(Clone)/Buttons/Button1") != null);
				// Button1 exists from the screen's first view, so this lights the fire with no
				// item picked.
				Confirm(city, ui + "InfoPanel(Clone)/Buttons/Button1", "CMD_LIGHT_USER_GOD_FIRE");
				City.RunUntil(() => ME.user.QueryAttrib("god_fire") == 1);
				Assert.Empty(city.Errors);
			}
		});
	}

	// The rank button shows once the server has reported ranks (MSG_TOP_REFRESH) and the city is
	// entered again; the attributes open over the right menu's FunctionSelect.
	[Fact]
	public void TheRankListsShowTwoPlayersAndOneOpensTheirAttributes()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Ranka", Char))
			{
				string ui = City.FullScreen + "ui_Rank(Clone)/";
				city.Send("MSG_TOP_REFRESH", "([\"self_rank\":({15,20,}),\"top_count\":({2,2,2,}),])");
				// Entering the worldmap room and pressing Return brings the city back, where the
				// rank button then shows.
				city.Send("msg_enter_room", "([\"pos\":\"0-0-0\",\"direction\":0,\"room\":([\"name\":\"worldmap\",\"rid\":\"room990\",\"rno\":990,\"objects\":({}),]),])");
				City.RunUntil(() => GameObject.Find("/" + City.WorldMap + "Return") != null);
				City.Click(City.WorldMap + "Return");
				City.RunUntil(() => GameObject.Find("/新界面/ui_PhoneNpcButton(Clone)/排行榜") != null);
				// The attribute menu is opened first, so the rank screen opens over
				// FunctionSelect.
				City.Click("UIRoot/界面/RightMenu/attrib");
				City.RunUntil(() => FunctionSelect.singleton != null);
				City.Click("新界面/ui_PhoneNpcButton(Clone)/排行榜");
				// Waits for both the first row's icon and its filled name: rank key, colour and
				// name.
				City.RunUntil(() => GameObject.Find("/" + ui + "Row1/Icon") != null && City.Text(ui + "Row1/Name") == "PropertyDescM_78 [ffc75a] text_3402");
				City.Click(ui + "Row1");
				city.Received("CMD_GET_TOP_TARGET_INFO ([\"rid\":\"u900002\",\"type\":\"ladder\",])");
				string attr = City.FullScreen + "ui_RankAttribute(Clone)/";
				City.RunUntil(() => GameObject.Find("/" + attr + "level") != null);
				// the ranked player's team, values and equipment (an item's text on a click), the totems, the pet's values
				Assert.Equal("u900002", City.Find(attr + "PlayerSelector/first/1").GetComponent<PlayerSelectorIcon>().rid);
				Assert.Equal("m900101", City.Find(attr + "PlayerSelector/first/2").GetComponent<PlayerSelectorIcon>().rid);
				Assert.Equal("35", City.Text(attr + "level/value"));
				Assert.Equal("i900102", City.Find(attr + "Equip/Player/devil").GetComponent<BaggageEquipItem>().rid);
				City.Wait(0.5f);
				City.Click(attr + "Equip/Player/weapon");
				Assert.StartsWith("PropertyDescM_42 [46bfb8] text_2401", City.Text(attr + "Panel/InfoPanel(Clone)/Text/Label"));
				// The switch shows the totem slots, where the weapon's totem is at +12.
				City.Click(attr + "Equip/switch");
				Assert.Equal("[ffc75a]+12", City.Text(attr + "Equip/Totem/weapon/level"));
				City.Click(attr + "PlayerSelector/first/2");
				Assert.Equal("20", City.Text(attr + "level/value"));
				Assert.Empty(city.Errors);
			}
		});
	}
}
