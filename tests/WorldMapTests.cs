/*
 * Plays the world-map character through a City session. It covers the world map's tabs and chapter
 * maps, a chapter's stage panel and its sweep, walking an instance's rooms, and the report with
 * its raffle. Enter opens the world map on the main tab, and OpenChapter opens the StormPlain
 * panel and waits until its seventh stage row exists. Panel and Raffle are the roots most clicked
 * paths hang off. Server state is changed mid-test with msg_object_updated and other
 * notifications. Every test except the last ends by asserting that no errors were logged.
 */
using Logic;
using UnityEngine;
using Xunit;

// The world map from the city's door, a chapter's stages, the instance map and the
// report with its raffle, with a character past the main line's first chapter (new_char_worldmap.txt).
public class WorldMapTests
{
	/// <summary>
	/// Root of the chapter panel; item rows, the pass box and the info buttons sit under it.
	/// </summary>
	const string Panel = City.FullScreen + "ui_InstancePanel2(Clone)/";
	const string Raffle = City.FullScreen + "InstanceRaffle/InstanceRaffleUI/";

	static City Enter()
	{
		// The caller owns the returned City and disposes it through using.
		City city = City.Enter("Wanda", "new_char_worldmap.txt");
		City.OpenWorldMap("Tabs/Main/Mask");
		return city;
	}

	static void OpenChapter()
	{
		City.Click(City.WorldMap + "MainMap/StormPlain");
		// Row 6 is the seventh stage, so its presence marks the panel as filled, in line with the
		// 7/7 progress.
		City.RunUntil(() => GameObject.Find("/" + Panel + "Items/6") != null);
	}

	[Fact]
	public void TheDoorOpensTheWorldMapAndBackToTownLeavesIt()
	{
		City.Isolated(() =>
		{
			using (City city = Enter())
			{
				Assert.Equal("text_35", City.Text(City.WorldMap + "MainMap/亚马逊峡谷/name"));
				Assert.NotNull(City.Find(City.WorldMap + "Tabs/Moor"));
				// This character reaches the Moor tab but not Planes, and only StormPlain among
				// the elite chapters.
				Assert.Null(GameObject.Find("/" + City.WorldMap + "Tabs/Planes"));
				City.Click(City.WorldMap + "Tabs/Elite");
				City.RunUntil(() => GameObject.Find("/" + City.WorldMap + "EliteMap/StormPlainElite") != null);
				Assert.Null(GameObject.Find("/" + City.WorldMap + "EliteMap/AmazonCanyonElite"));

				// Entering the worldmap room loads the WorldMap level with a Return button. Return
				// sends CMD_BACK_TOWN and leads to the Pathing level.
				city.Send("msg_enter_room", "([\"pos\":\"0-0-0\",\"direction\":0,\"room\":([\"name\":\"worldmap\",\"rid\":\"room990\",\"rno\":990,\"objects\":({}),]),])");
				City.RunUntil(() => Application.loadedLevelName == "WorldMap" && GameObject.Find("/" + City.WorldMap + "Return") != null);
				City.Click(City.WorldMap + "Return");
				city.Received("CMD_BACK_TOWN");
				City.RunUntil(() => Application.loadedLevelName == "Pathing");
				Assert.Empty(city.Errors);
			}
		});
	}

	[Fact]
	public void AChapterShowsItsStagesAndSweepsOne()
	{
		City.Isolated(() =>
		{
			using (City city = Enter())
			{
				OpenChapter();
				Assert.Equal("[ffc75a]WorldMapMoor_3", City.Text(Panel + "Items/6/name"));
				Assert.Equal("7/7", City.Text(Panel + "Pass/progress"));
				Assert.Equal("text_2InstancePanel2_3 60 100", City.Text(Panel + "Title(Clone)/title"));
				// After the pass box is clicked, Button1 claims the chapter's final bonus:
				// StormPlain at step InstancePass_5.
				City.Click(Panel + "Pass");
				City.Click(Panel + "InfoPanel(Clone)/Buttons/Button1");
				city.Received("CMD_FETCH_INSTANCE_GROUP_FINAL_BONUS ([\"group_name\":\"StormPlain\",\"step\":\"InstancePass_5\",])");

				// the elite chapter finished: its stages' rows 15-18 and their box rows 38-41 at 3
				city.Send("msg_object_updated", "([\"rid\":\"" + ME.GetRid() + "\",\"dbase\":([\"ins_bonus\":({0,3,3,3,3,3,3,3,0,0,0,0,0,0,3,3,3,3,0,0,0,0,0,0,0,0,0,3,3,3,3,3,3,3,0,0,0,3,3,3,3,}),\"elite_chapter\":([\"text_2115\":4,]),]),])");
				// Button0 closes the panel. The elite tab is waited for because the map comes back
				// over frames.
				City.Click(Panel + "InfoPanel(Clone)/Buttons/Button0");
				City.RunUntil(() => GameObject.Find("/" + City.WorldMap + "Tabs/Elite") != null);
				City.Click(City.WorldMap + "Tabs/Elite");
				City.RunUntil(() => GameObject.Find("/" + City.WorldMap + "EliteMap/StormPlainElite") != null);
				City.Click(City.WorldMap + "EliteMap/StormPlainElite");
				City.RunUntilText(Panel + "Pass/progress", "4/4");
				City.Click(Panel + "Pass");
				City.Click(Panel + "InfoPanel(Clone)/Buttons/Button1");
				city.Received("CMD_FETCH_INSTANCE_GROUP_FINAL_BONUS ([\"group_name\":\"StormPlainElite\",\"step\":\"InstancePass_5\",])");
				City.Click(Panel + "InfoPanel(Clone)/Buttons/Button0");
				City.RunUntil(() => GameObject.Find("/" + City.WorldMap + "Tabs/Main") != null);
				City.Click(City.WorldMap + "Tabs/Main");
				OpenChapter();
				City.Click(Panel + "Items/6/bg");
				// Button2 on stage 6 sweeps it, and the raffle screen then shows a reward of 300.
				City.Click(Panel + "InfoPanel(Clone)/Buttons/Button2");
				city.Received("CMD_INSTANCE_MOP_UP ([\"instance_name\":\"WorldMapMoor_3\",])");
				City.RunUntil(() => GameObject.Find("/" + Raffle + "MopReward/item(Clone)") != null);
				Assert.Equal("[ffc75a]300", City.Text(Raffle + "MopReward/item(Clone)/label"));

				// With vigor dropped to 3, Button1 on the raffle opens the message dialog whose
				// text is checked.
				city.Send("msg_object_updated", "([\"rid\":\"" + ME.GetRid() + "\",\"dbase\":([\"vigor\":3,]),])");
				City.RunUntil(() => ME.user.QueryAttrib("vigor") == 3);
				City.Click(Raffle + "InfoPanel(Clone)/Buttons/Button1");
				City.RunUntil(() => GameObject.Find("/Model/msgDialog(Clone)") != null);
				Assert.Equal("[d9d9d9]InstancePanel_Item_34[b6ff83]InstancePanel_Item_35", City.Text(City.Message));
				Assert.Empty(city.Errors);
			}
		});
	}

	[Fact]
	public void AStageIsWalkedRoomByRoomToTheBossAndLeft()
	{
		City.Isolated(() =>
		{
			using (City city = Enter())
			{
				OpenChapter();
				City.Click(Panel + "InfoPanel(Clone)/Buttons/Button1");
				// CheckMove(false) returning true is taken as the instance being ready for moves.
				City.RunUntil(() => InstanceUserMoveController.CheckMove(false));
				// the auto-explore switch walks on to the nearest room (not the boss's), then is off again
				City.Click("新界面/自动探索/clue");
				city.Received("CMD_ENTER_ROOM ([\"exit_tag\":\"instance(101002)\",])");
				City.RunUntil(() => GameObject.Find("/Map/格子/格子元素/101003") != null);
				City.Click("新界面/自动探索/clue");
				// the boss room asks for its fight once it is open (the second walk into it)
				ModelMoveCtr walk = InstanceUserMoveController.instance.transform.parent.GetComponent<ModelMoveCtr>();
				City.Click("Map/格子/格子元素/101003/ground");
				// The second click is only made once room 101003 is open and the walk has stopped.
				City.RunUntil(() => InstanceM.IsOpen(101003) && !walk.isMoving);
				City.Click("Map/格子/格子元素/101003/ground");
				city.Received("CMD_PREPARE_FIGHT_BOSS");
				// the boss fight plays and ends back in the instance
				City.RunUntil(() => city.ServerLog.Contains("gs <- CMD_END_RESPONSE") && SceneM.CurrScene == "Instance" && InstanceUserMoveController.CheckMove(false));

				// Walking back to room 101001 brings up a confirm dialog. Confirming and picking
				// the second item returns to the WorldMap level.
				City.Click("Map/格子/格子元素/101001/ground");
				City.RunUntil(() => GameObject.Find("/Model/boolDialog(Clone)") != null && City.Text("Model/boolDialog(Clone)/tip") != "");
				City.Click("Model/boolDialog(Clone)/confirmButton");
				City.RunUntil(() => GameObject.Find("/Model/dialog(Clone)/content/grid/item(Clone)") != null);
				City.Click("Model/dialog(Clone)/content/grid/item(Clone)#1");
				City.RunUntil(() => Application.loadedLevelName == "WorldMap");
				Assert.Empty(city.Errors);
			}
		});
	}

	[Fact]
	public void TheReportLeadsToTheRaffleAndADrawWinsItsSlot()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Wanda", "new_char_worldmap.txt"))
			{
				// Star InstanceReport_5 going from 0 to 1 changes the normal star's sprite. The
				// score table's exp of 120 is the report's second reward.
				city.Send("msg_instance_final_bonus_change", "([\"instance\":\"text_2\",\"old_value\":([\"InstanceReport_5\":0,\"InstanceReport_6\":0,\"InstanceReport_7\":0,]),\"new_value\":([\"InstanceReport_5\":1,\"InstanceReport_6\":0,\"InstanceReport_7\":0,]),])");
				city.Send("msg_query_instance_score", "([\"score_table\":([\"attrib_bonus\":({([\"bonus_type\":\"money\",\"amount\":500,]),([\"bonus_type\":\"exp\",\"amount\":120,]),}),]),])");
				City.RunUntil(() => GameObject.Find("/" + City.FullScreen + "InstanceReport/stars/normal") != null && City.Find(City.FullScreen + "InstanceReport/stars/normal").GetComponent<UISprite>().spriteName == "蓝");
				Assert.Equal("[ffc75a]120", City.Text(City.FullScreen + "InstanceReport/rewards/item(Clone)#2/label"));

				City.Click(City.FullScreen + "InstanceReport/confirm");
				// Wheel slot 9 shows 450 before the draw. The draw puts 150 into Temp slot 0 and
				// into the won slot.
				City.RunUntilText(Raffle + "Wheel/9/count", "450");
				City.Click(Raffle + "raffleBtn");
				city.Received("CMD_GAMBLE_CHOOSE");
				City.RunUntil(() => City.Text(Raffle + "Temp/0/count") == "150");
				Assert.Equal("150", City.Text(Raffle + "Wheel/won/count"));
				City.Click(Raffle + "InfoPanel(Clone)/Buttons/Button0");
				city.Received("CMD_GAMBLE_FINISH");

				// a pending raffle (LOTTERY) opens again by itself
				city.Send("msg_notify_status_updated", "([\"rid\":\"" + ME.GetRid() + "\",\"dimension\":1,\"new_status\":({2101,}),])");
				City.RunUntil(() => GameObject.Find("/" + Raffle + "Wheel") != null);
				Assert.Empty(city.Errors);
			}
		});
	}

	// A room opened in a stage keeps the clothes textures of the rooms not yet open in the
	// instance cache (a monster model whose row names one, its bundle beside the program).
	[Fact]
	public void AnOpenedRoomCachesTheClothesOfTheMonstersAhead()
	{
		City.Isolated(() =>
		{
			// The setup action runs on the session's directory before entering, placing a bundle
			// named cloth_1 beside the program.
			using (City city = City.Enter("Wanda", "new_char_worldmap.txt", dir => System.IO.File.Copy(dir + "/temp_model.assetbundle", dir + "/cloth_1.assetbundle")))
			{
				City.OpenWorldMap("Tabs/Main/Mask");
				OpenChapter();
				City.Click(Panel + "InfoPanel(Clone)/Buttons/Button1");
				City.RunUntil(() => InstanceUserMoveController.CheckMove(false));
				// Field 5 of model row 7100 is set to cloth_1 at run time, so that row names the
				// texture.
				GameConfig_model.instance.FindByKey("model_id", 7100).Set(5, Logic.LPC.LPCValueFactory.Create("cloth_1"));
				city.Send("msg_notify_instance_visible", "([\"visible_data\":({([\"rno\":101002,\"class_id\":7101,]),}),])");
				city.Send("msg_notify_room_opened", "([\"opened_rooms\":({101001,}),])");
				// Opening 101001 leaves 101002 visible but not open. The test passes once the
				// cache holds cloth_1, with no error check afterwards.
				City.RunUntil(() => PhoneCache.instancesResourceName.ContainsKey("cloth_1"));
			}
		});
	}
}
