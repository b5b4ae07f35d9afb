/*
 * Drives the world map's instance screens with one character file. Most tests go through Enter,
 * which opens the world map on its main tab, while tests whose server data must arrive first call
 * City.Enter themselves, send messages with city.Send and wait for the client's state before
 * opening the map. Small helpers wrap the common waits: Tab clicks a world map tab and then an
 * item inside it once it exists, Until waits for any path, Message waits for a message dialog and
 * closes it, and OpenSite walks the moor search to a site's panel. Each test checks the commands
 * the client sends and ends with no recorded errors.
 */
using Logic;
using UnityEngine;
using Xunit;

// The moor, the task instances, the abyss tower, the demon city, the weekend and festival
// instances and the jigsaw, from the world map of the city's door, with a level-60 character whose
// moor's first site is open (new_char_instances.txt).
public class InstancesTests
{
	/// <summary>
	/// Root path of the panel that the moor site, the chapter treasure and the weekend and festival
	/// stages open in.
	/// </summary>
	const string Panel = City.FullScreen + "ui_InstancePanel2(Clone)/";
	/// <summary>
	/// The reward choice dialog, shown both after a moor search and for a pending moor bonus.
	/// </summary>
	const string Rewards = "Model/ui_SelectRewards(Clone)/";

	/// <summary>
	/// The world map opens on the main tab's mask, so tests entering here start from the world map
	/// with no server state sent beforehand.
	/// </summary>
	static City Enter()
	{
		City city = City.Enter("Ina", "new_char_instances.txt");
		City.OpenWorldMap("Tabs/Main/Mask");
		return city;
	}

	/// <summary>
	/// The item is awaited before it is clicked because it appears only after the tab switches;
	/// both paths are relative to City.WorldMap.
	/// </summary>
	static void Tab(string tab, string item)
	{
		City.Click(City.WorldMap + "Tabs/" + tab);
		City.RunUntil(() => GameObject.Find("/" + City.WorldMap + item) != null);
		City.Click(City.WorldMap + item);
	}

	static void Until(string path)
	{
		City.RunUntil(() => GameObject.Find("/" + path) != null);
	}

	static void Message(string text)
	{
		City.RunUntilText(City.Message, text);
		// Clicking the dialog's background closes it before the test goes on.
		City.Click("Model/msgDialog(Clone)/bg");
	}

	// The search opens the second site, which opens as a wilderness panel with its function buttons.
	static void OpenSite(City city)
	{
		Tab("Moor", "MoorMap/搜索按钮");
		// The search must have reached the server, and its result's site name, text_2201, shows on
		// the reward dialog's map.
		city.Received("CMD_MOOR_EXPLORE");
		Until(Rewards + "map");
		Assert.Equal("text_2201", City.Text(Rewards + "map/Label"));
		City.Click(Rewards + "confirm");
		Until(City.WorldMap + "MoorMap/Wild");
		City.Click(City.WorldMap + "MoorMap/Wild");
		// Waiting for the first option means the panel's function buttons exist before a test
		// clicks one.
		Until(Panel + "Options/Option(Clone)");
	}

	[Fact]
	public void AMoorSearchOpensASiteWhoseButtonsOpenTheirScreens()
	{
		City.Isolated(() =>
		{
			using (City city = Enter())
			{
				OpenSite(city);
				// The second site carries eight function buttons; option 1 opens the site's hero.
				Assert.Equal(8, City.Find(Panel + "Options").transform.childCount);
				Assert.Equal("[ffc75a]text_2204", City.Text(Panel + "Items/1/name"));
				City.Click(Panel + "Options/Option(Clone)#1");
				city.Received("CMD_FETCH_PET_DATA ([\"id\":5101,])");
				// The site's hero (ios_pet 5101, locked in the character's recruits) is subdued
				string hero = City.FullScreen + "HeroRecruitUI/";
				City.RunUntilText(hero + "InfoPanel(Clone)/Text/Label", "text_2628");
				Assert.Equal("[d9d9d9]text_2625", City.Text(hero + "slot/name"));
				City.Click(hero + "InfoPanel(Clone)/Buttons/Button1");
				// Subduing asks for confirmation with this dialog before the activate command is
				// sent.
				City.RunUntilText("Model/boolDialog(Clone)/content", "RecruitedHeroUI_7 10 text_2625 [d9d9d9] [8e8e8e] RecruitedHeroUI_4");
				City.Confirm();
				city.Received("CMD_ACTIVATE_MOOR_PET ([\"pet_id\":5101,])");
				// The info text moves from text_2628 to text_2626 once the activation is answered.
				City.RunUntilText(hero + "InfoPanel(Clone)/Text/Label", "text_2626");
				Assert.Empty(city.Errors);
			}
		});
	}

	[Fact]
	public void APendingMoorBonusIsChosenAndAFullBagStopsTheSearch()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Ina", "new_char_instances.txt"))
			{
				// The update gives a pending bonus list of two entries and a container_size of
				// 1:0, before any map is open.
				city.Send("msg_object_updated", "([\"rid\":\"" + ME.GetRid() + "\",\"dbase\":([\"moor_bonus\":({\"vigor\",\"bind_gem\",}),\"container_size\":([1:0,]),]),])");
				// The world map is opened only after the bonus has reached ME.user, since the
				// reward dialog shows on opening it.
				City.RunUntil(() => ME.user.Query("moor_bonus") != null);
				City.Click(City.MainMenuPanel + "WorldMap/世界地图");
				Until(Rewards + "normal/0");
				Assert.Equal("+5", City.Text(Rewards + "normal/0/数量"));
				City.Click(Rewards + "confirm");
				// Confirming with no item chosen gives message SelectRewards_1.
				Message("SelectRewards_1");
				City.Click(Rewards + "normal/0");
				City.Click(Rewards + "confirm");
				// The first item, normal/0, is sent as index 1, so the index counts from one.
				city.Received("CMD_FETCH_MOOR_BONUS ([\"index\":1,])");

				City.Wait(2);
				Tab("Moor", "MoorMap/搜索按钮");
				// With the full container the search stops at message WorldMapMoor_1 and no
				// CMD_MOOR_EXPLORE is logged.
				Message("WorldMapMoor_1");
				Assert.DoesNotContain("CMD_MOOR_EXPLORE", city.ServerLog);
				Assert.Empty(city.Errors);
			}
		});
	}

	[Fact]
	public void AChapterTreasureIsWalkedToItsMonster()
	{
		City.Isolated(() =>
		{
			using (City city = Enter())
			{
				City.Click(City.WorldMap + "MainMap/StormPlain");
				Until(Panel + "Treasure/bg");
				City.Wait(0.5f);
				City.Click(Panel + "Treasure/bg");
				City.Click(Panel + "InfoPanel(Clone)/Buttons/Button1");
				city.Received("CMD_ENTER_TASK_INSTANCE ([\"type\":\"treasure\",\"step\":1,])");
				Until("模型/怪物模型/text_2803");
				// The ground is clicked only once the player can move again, checked with
				// CheckMove(false).
				City.RunUntil(() => TaskInstanceUserMoveController.CheckMove(false));
				City.Click("Map/格子/格子元素/601002/ground");
				city.Received("CMD_TASKINSTANCE_FIGHT ([\"rno\":601002,])");
				// A lost treasure fight of AmazonCanyon offers the first top-up, whose button opens the top-up
				city.Send("msg_treasure_combat_faild", "([\"chapter_name\":\"AmazonCanyon\",])");
				City.RunUntilText("Model/ui_ChargeBefore(Clone)/label4", "ChargeBefore_4");
				City.Click("Model/ui_ChargeBefore(Clone)/charge");
				Until("Model/ui_appstore(Clone)/rmb6");
				City.RunUntil(() => Application.loadedLevelName == "TaskInstance" && TaskInstanceUserMoveController.CheckMove(false));
				// the first monster beaten, the walk to the second fights it (the fight's marker shown)
				city.Send("msg_taskinstance_monsters", "([ \"monster_info\": ([ 601002: ([ \"rno\": 601002, \"class_id\": 7101, \"name\": \"text_2802\", \"fighted\": 1, ]), 601003: ([ \"rno\": 601003, \"class_id\": 7102, \"name\": \"text_2803\", \"fighted\": 0, \"pre_rno\": 601002, ]), ]), ])");
				City.Wait(0.5f);
				City.Click("Map/格子/格子元素/601003/ground");
				city.Received("CMD_TASKINSTANCE_FIGHT ([\"rno\":601003,])");
				City.RunUntil(() => Application.loadedLevelName == "Combat");
				// The fight loads the Combat scene and returns to TaskInstance; the next message
				// is sent only once the player can move.
				City.RunUntil(() => Application.loadedLevelName == "TaskInstance" && TaskInstanceUserMoveController.CheckMove(false));
				// the monsters beaten, a walk to the exit point leaves onto the world map (no finish message needed)
				city.Send("msg_taskinstance_monsters", "([ \"monster_info\": ([ 601002: ([ \"rno\": 601002, \"class_id\": 7101, \"name\": \"text_2802\", \"fighted\": 1, ]), ]), ])");
				City.Wait(0.5f);
				City.Click("Map/格子/格子元素/601001/ground");
				city.Received("CMD_LEAVE_INSTANCE");
				// Leaving is confirmed by the current room's rno, read from AroundM's dbase with 0
				// as default, being a world map.
				City.RunUntil(() => RoomM.IsWorldMap(AroundM.dbase.Query("current_room/rno", 0)));
				// one combat a fight: the second walk's fight sent again by its stop handler starts none,
				// and no loading screen stays
				Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(city.ServerLog, "gs -> msg_start_combat").Count);
				Assert.Null(GameObject.Find("/combatLoading(Clone)"));
				Assert.Empty(city.Errors);
			}
		});
	}

	[Fact]
	public void TheAbyssTowerShowsItsRoundsAndEntersOne()
	{
		City.Isolated(() =>
		{
			using (City city = Enter())
			{
				city.Send("msg_task_log_update", "([\"task_full_name\":\"abyss_instance\",\"owner\":\"" + ME.GetRid() + "\",\"data\":([\"rid\":\"t1\",\"step\":2,\"cur_step\":1,]),])");
				// The abyss task log at step 2 and cur_step 1 turns AbyssM.Enable on, which is
				// awaited before the Hell tab is opened.
				City.RunUntil(() => AbyssM.Enable);
				Tab("Hell", "HellMap/Abyss");
				Until(City.FullScreen + "ui_AbyssAdventure(Clone)/Items/1/selected");
				Assert.Equal("[ffc75a]text_2303", City.Text(City.FullScreen + "ui_AbyssAdventure(Clone)/Items/0/name"));
				City.Click(City.FullScreen + "ui_AbyssAdventure(Clone)/InfoPanel(Clone)/Buttons/Button1");
				city.Received("CMD_ENTER_TASK_INSTANCE ([\"type\":\"abyss\",\"step\":2,])");
				Assert.Empty(city.Errors);
			}
		});
	}

	[Fact]
	public void TheDemonCityShowsAFloorAndEntersAStage()
	{
		City.Isolated(() =>
		{
			using (City city = Enter())
			{
				const string Demon = City.FullScreen + "ui_DemonCity(Clone)/";
				city.Send("msg_task_log_update", "([\"task_full_name\":\"devil\",\"owner\":\"" + ME.GetRid() + "\",\"data\":([\"rid\":\"t2\",\"step\":2,]),])");
				// The devil task log at step 2 is awaited through DemonCityM.MaxLayer before the
				// floor is opened.
				City.RunUntil(() => DemonCityM.MaxLayer == "text_2401");
				Tab("Hell", "HellMap/DemonCity");
				Until(Demon + "page0/treasure");
				Assert.Equal("[8e8e8e]text_2410", City.Text(Demon + "page0/2/name"));
				// Stage 2's name shows grey and the treasure counts 1/3; clicking it gives message
				// DemonTreasureItem_2 with the floor name, and Button1 enters stage 2.
				Assert.Equal("1/3", City.Text(Demon + "page0/treasure/progress"));
				City.Click(Demon + "page0/treasure/bg");
				Message("DemonTreasureItem_2 text_2401");
				City.Click(Demon + "InfoPanel(Clone)/Buttons/Button1");
				city.Received("CMD_ENTER_TASK_INSTANCE ([\"type\":\"devil\",\"step\":2,])");
				Assert.Empty(city.Errors);
			}
		});
	}

	// The floor's three stages cleared (their instance_final_bonus rows in ins_bonus), the treasure
	// opens and enters its treasure_instance step.
	[Fact]
	public void TheDemonCityTreasureOpensOnceItsStagesAreCleared()
	{
		City.Isolated(() =>
		{
			using (City city = Enter())
			{
				const string Demon = City.FullScreen + "ui_DemonCity(Clone)/";
				city.Send("msg_task_log_update", "([\"task_full_name\":\"devil\",\"owner\":\"" + ME.GetRid() + "\",\"data\":([\"rid\":\"t2\",\"step\":2,]),])");
				city.Send("msg_notify_set_ins_bonus", "([\"id\":({36,37,}),\"status\":({3,3,}),])");
				// The wait checks index 36 of ins_bonus, one of the two ids set to status 3 above,
				// before the floor is opened.
				City.RunUntil(() => DemonCityM.MaxLayer == "text_2401" && ME.user.Query("ins_bonus").AsArray[36].AsInt == 3);
				Tab("Hell", "HellMap/DemonCity");
				Until(Demon + "page0/treasure");
				// With both stages set, the treasure counts 3/3 and its button enters the treasure
				// at step 3.
				Assert.Equal("3/3", City.Text(Demon + "page0/treasure/progress"));
				City.Click(Demon + "page0/treasure/bg");
				City.Click(Demon + "InfoPanel(Clone)/Buttons/Button1");
				city.Received("CMD_ENTER_TASK_INSTANCE ([\"type\":\"treasure\",\"step\":3,])");
				Assert.Empty(city.Errors);
			}
		});
	}

	[Fact]
	public void TheActivityTabOpensTheWeekendAndFestivalStagesAndTheDuel()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Ina", "new_char_instances.txt"))
			{
				city.Send("msg_notify_activity_time", "([\"task_name\":\"weekend\",\"start_time\":1700000000,\"end_time\":1900000000,\"extra_info\":([]),])");
				city.Send("msg_notify_activity_time", "([\"task_name\":\"national_day@common_instance\",\"start_time\":1700000000,\"end_time\":1900000000,\"extra_info\":([]),])");
				// Both activity notices must be absorbed, weekendEnable and isFestivalActivity
				// true, before the activity tab is opened.
				City.RunUntil(() => ActivitySceneM.weekendEnable && InstanceM.isFestivalActivity());
				City.OpenWorldMap("Tabs/Activity");
				Tab("Activity", "ActivityMap/Weekend");
				Until(Panel + "Weekend/3");
				Assert.Equal("[ffc75a]text_2502", City.Text(Panel + "Items/1/name"));

				// Button0 leaves the stage panel for the world map, where the next item is awaited
				// before it is clicked.
				City.Click(Panel + "InfoPanel(Clone)/Buttons/Button0");
				Until(City.WorldMap + "ActivityMap/Festival");
				City.Click(City.WorldMap + "ActivityMap/Festival");
				Until(Panel + "Festival/1");
				Assert.Equal("[ffc75a]text_2504", City.Text(Panel + "Items/1/name"));

				City.Click(Panel + "InfoPanel(Clone)/Buttons/Button0");
				Until(City.WorldMap + "ActivityMap/Duel");
				City.Click(City.WorldMap + "ActivityMap/Duel");
				city.Received("CMD_DUEL_QUERY_BONUS");
				Assert.Empty(city.Errors);
			}
		});
	}

	[Fact]
	public void AJigsawChipIsPickedAndTheFullSuitsRewardTaken()
	{
		City.Isolated(() =>
		{
			using (City city = Enter())
			{
				const string Jigsaw = City.FullScreen + "ui_Jigsaw(Clone)/";
				// Chip info is sent before the site opens so the jigsaw has it when it is built.
				city.Send("MSG_JIGSAW_CHIP_INFO", "([\"data\"::C00000:,])");
				OpenSite(city);
				City.Click(Panel + "Options/Option(Clone)#2");
				Until(Jigsaw + "Grid/Grid-2-2");
				Assert.Equal("3Light", City.Find(Jigsaw + "Grid/Grid-0-1").GetComponent<UISprite>().spriteName);
				// Grid-0-1 shows lit and the reward button's collider is off while the suit is
				// incomplete.
				Assert.False(City.Find(Jigsaw + "Panel/InfoPanel(Clone)/Buttons/Button1").GetComponent<BoxCollider>().enabled);

				City.Click(Jigsaw + "btn1");
				city.Received("CMD_PICK_JIGSAW_CHIP ([\"suit_id\":1,\"gem_mode\":0,])");
				// Picking with btn1 sends suit 1 with gem_mode 0 and lights Grid-0-2.
				City.RunUntil(() => City.Find(Jigsaw + "Grid/Grid-0-2").GetComponent<UISprite>().spriteName == "3Light");

				city.Send("MSG_JIGSAW_CHIP_UPDATE", "([\"sub_id\":0,\"len\":9,\"digical\":1,])");
				// The reward button is clicked only after the chip update leaves suit 1 with no
				// disabled chips.
				City.RunUntil(() => JigsawM.GetDisableChipList(1).Count == 0);
				City.Click(Jigsaw + "Panel/InfoPanel(Clone)/Buttons/Button1");
				city.Received("CMD_DO_JIGSAW_BONUS ([\"suit_id\":1,])");
				City.RunUntil(() => City.Text(Jigsaw + "info") == "JigsawUI_26 text_2701 [ffc75a] JigsawUI_27");

				// the festival suit's (bit 9) chip picked lights in its own grid
				city.Send("msg_notify_activity_time", "([\"task_name\":\"national_day@common_instance\",\"start_time\":1700000000,\"end_time\":1900000000,\"extra_info\":([]),])");
				City.RunUntil(() => InstanceM.isFestivalActivity());
				City.OpenWorldMap("Tabs/Activity");
				Tab("Activity", "ActivityMap/Festival");
				Until(Panel + "Festival/1");
				City.Click(Panel + "Festival/1");
				Until(Jigsaw + "Grid/Grid-2-2");
				City.Click(Jigsaw + "btn1");
				// The festival stage opens the jigsaw again, and btn1 there lights Grid-0-2 in
				// that grid.
				City.RunUntil(() => City.Find(Jigsaw + "Grid/Grid-0-2").GetComponent<UISprite>().spriteName == "3Light");
				Assert.Empty(city.Errors);
			}
		});
	}
}
