using UnityEngine;
using Xunit;

// Character growth (the skill library and book levels, devil blood and devil equipment, the talent
// farm, the miracle), with the character of
// stubs/Server/new_char_growth2.txt: each screen opens through the call of its button with the rows
// and the character's data, and its action goes to the server, whose answer shows.
public class GrowthMoreTests
{

	// The wilderness site of the moor (the world map's Moor tab, a search, the site) and its
	// function button n (InstancePanel2: 4 the skill library, 6 the talent farm, 7 the devil blood).
	static void SiteButton(int n)
	{
		City.OpenWorldMap("Tabs/Moor");
		foreach (string path in new[] { City.WorldMap + "Tabs/Moor", City.WorldMap + "MoorMap/搜索按钮",
			"Model/ui_SelectRewards(Clone)/confirm", City.WorldMap + "MoorMap/Wild", City.FullScreen + "ui_InstancePanel2(Clone)/Options/Option(Clone)#" + n })
		{
			City.RunUntil(() => GameObject.Find("/" + path.Split('#')[0]) != null);
			City.Click(path);
		}
	}

	[Fact]
	public void MiracleDeepensFaithShowsGraceAndArrangesASkill()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Mira", "new_char_growth2.txt"))
			{
				string ui = City.FullScreen + "ui_Miracle2(Clone)/";
				City.Click(City.MainMenuPanel + "DownButtons/神迹");
				City.RunUntilText(ui + "内容/progress/label", "30/60");
				city.Received("CMD_MIRACLE_FAITH_BONUS ([\"rank\":1,])");
				Assert.Equal("Lv.5", City.Text(ui + "内容/8个头像/1/level"));
				City.Click(ui + "InfoPanel(Clone)/Buttons/Button1");
				City.RunUntil(() => City.Text(ui + "内容/8个头像/1/level") == "Lv.6");
				city.Send("msg_miracle_bless_bonus", "({ ([ \"exp\": 100, ]), })");
				City.RunUntilText("Main Camera/ui_MiracleGraceClue(Clone)/count", "MiracleGraceClue_1 x 100");
				City.Click(ui + "神器与设置/技能设置/button");
				City.RunUntil(() => GameObject.Find("/" + ui + "内容/设置界面/frame/9101/icon") != null);
				UICamera.Drag(City.Find(ui + "内容/设置界面/frame/9101/icon"), new Vector2(0, 100), City.Find(ui + "内容/设置界面/setting/1/frame"));
				city.Received("CMD_ARRANGE_MIRACLE_SKILL");
				Assert.Equal("右上角图标框", City.Find(ui + "内容/设置界面/setting/1/frame").GetComponent<UISprite>().spriteName);
				Assert.Empty(city.Errors);
			}
		});
	}

	[Fact]
	public void SkillLibraryBuysDrawsAndExtends()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Sage", "new_char_growth2.txt"))
			{
				string ui = City.FullScreen + "ui_SkillBookUI(Clone)/";
				SiteButton(4);
				City.RunUntil(() => GameObject.Find("/" + ui + "Shop/grid/1/Panel/Name") != null);
				Assert.Equal("text_3130", City.Text(ui + "Shop/grid/0/Panel/Name"));
				City.Click(ui + "Shop/grid/0/Panel/buy");
				city.Received("CMD_BUY_SKILL_BOOK ([\"group_name\":\"text_3130 text_3131\",])");
				City.RunUntil(() => City.Text(ui + "Shop/Panel/InfoPanel(Clone)/Attribs/skill_learn_point/Num") == "200");
				City.Click(ui + "Shop/grid/0/Panel/buy");
				City.RunUntilText(City.Message, "SkillBookShop_2");
				City.Click(ui + "Tabs/lottery");
				City.Click(ui + "Lottery/money");
				City.RunUntil(() => GameObject.Find("/" + ui + "Lottery/book2/Level") != null);
				City.Click(ui + "Tabs/expand");
				// library floor item n takes the ios_skill_books rows of floor n + 2 (item 1 has none)
				Assert.Equal(0, City.Find(ui + "Expand/books/0").GetComponent<SkillBookExpandItem>().skillId);
				City.Click(ui + "Expand/floors/0");
				Assert.Equal(21, City.Find(ui + "Expand/books/0").GetComponent<SkillBookExpandItem>().skillId);
				City.Click(ui + "Expand/floors/1");
				City.Click(ui + "Expand/Panel/InfoPanel(Clone)/Buttons/Button1");
				City.Confirm();
				City.RunUntil(() => City.Find(ui + "Expand/floors/1/Icon").GetComponent<UISprite>().spriteName == "tower");
				City.Click(ui + "Expand/reward");
				City.RunUntil(() => GameObject.Find("/" + ui + "Expand/floors/1/IsGet") != null);
				Assert.Empty(city.Errors);
			}
		});
	}

	// The baggage's devil slot (shown from level 58) opens the devil equipment; a part may not pass
	// the main part's level.
	[Fact]
	public void DevilEquipmentUpgradesAPart()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Dave", "new_char_growth2.txt"))
			{
				string ui = City.FullScreen + "ui_DevilEquip(Clone)/";
				City.Click("UIRoot/界面/RightMenu/equip");
				City.RunUntil(() => GameObject.Find("/" + City.FullScreen + "ui_Baggage(Clone)/Equip/Player/devil") != null);
				City.Wait(1);
				City.Click(City.FullScreen + "ui_Baggage(Clone)/Equip/Player/devil");
				City.Click(City.FullScreen + "ui_Baggage(Clone)/InfoPanel(Clone)/Buttons/Button2");
				City.RunUntil(() => GameObject.Find("/" + ui + "equip6/Part6") != null);
				City.Click(ui + "equip6/Part1");
				City.Click(ui + "InfoPanel(Clone)/Buttons/Button1");
				City.RunUntilText(City.Message, "DevilEquip_2");
				City.Click(ui + "equip6/Part2");
				City.Click(ui + "InfoPanel(Clone)/Buttons/Button1");
				City.RunUntil(() => City.Text(ui + "equip6/Part2/Level") == "1");
				Assert.Empty(city.Errors);
			}
		});
	}

	[Fact]
	public void TalentFarmGivesAFruit()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Faye", "new_char_growth2.txt"))
			{
				string ui = City.FullScreen + "ui_TalentFarm(Clone)/";
				SiteButton(6);
				City.RunUntil(() => GameObject.Find("/" + ui + "2") != null);
				Assert.Equal("果实（白）", City.Find(ui + "1/FruitOb").GetComponent<UISprite>().spriteName);
				Assert.Null(GameObject.Find("/" + ui + "3"));
				City.Click(ui + "1");
				city.Received("CMD_TAKE_TALENT_FRUIT ([\"index\":1,])");
				City.RunUntil(() => City.Text(ui + "Panel/InfoPanel(Clone)/Attribs/talent/Num") == "5100");
				Assert.Null(GameObject.Find("/" + ui + "1"));
				Assert.Empty(city.Errors);
			}
		});
	}

	// The devil blood opens by itself on entering the city when the character has rob_lineage_show
	// (WorldMapAutoOpen), here after a trip through the world map.
	[Fact]
	public void DevilBloodRobsATarget()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Dora", "new_char_growth2.txt"))
			{
				string ui = City.FullScreen + "ui_DevilBlood(Clone)/";
				city.Send("msg_update_rob_lineage_targets", "([ \"rob_count\": 0, \"target_list\": ({ ({ \"u200001\", \"Bob\", \"88\", 4, 0, \"15000\", 0, 72, 0, }), ({ \"u200002\", \"Cid\", \"86\", 1, 0, \"14000\", 0, 73, 1, }), }), ])");
				city.Send("msg_object_updated", "([ \"rid\": \"u100001\", \"dbase\": ([ \"rob_lineage_show\": 1, ]), ])");
				city.Send("msg_enter_room", "([ \"pos\": \"0-0-0\", \"direction\": 0, \"room\": ([ \"name\": \"worldmap\", \"rid\": \"room990\", \"rno\": 990, \"objects\": ({ }), ]), ])");
				City.RunUntil(() => Application.loadedLevelName == "WorldMap");
				city.Send("msg_enter_room", "([ \"pos\": \"30-27-0\", \"direction\": 0, \"room\": ([ \"name\": \"city\", \"rid\": \"room980\", \"rno\": 980, \"objects\": ({ }), ]), ])");
				City.RunUntil(() => GameObject.Find("/" + ui + "Rob/2") != null);
				Assert.Equal("Cid", City.Text(ui + "Rob/2/Name"));
				Assert.False(City.Shows(ui + "Rob/1/Clicked"));
				City.Click(ui + "Rob/2");
				Assert.True(City.Shows(ui + "Rob/2/Clicked") && !City.Shows(ui + "Rob/1/Clicked"));
				City.Click(ui + "Panel/InfoPanel(Clone)/Buttons/Button2");
				city.Received("CMD_ROB_LINEAGE");
				City.RunUntil(() => GameObject.Find("/" + ui + "Rob/2/Killed") != null);
				Assert.Equal("RobLineage_8 4", City.Text(ui + "Rob/times"));
				// the combine tab's second devil blood, lineage 73, by its name
				City.Click(ui + "Tabs/combine");
				City.RunUntilText(ui + "Combine/page", "1/4");
				City.Click(ui + "Combine/2");
				City.RunUntil(() => City.Text(ui + "Panel/InfoPanel(Clone)/Text/Label").StartsWith("CombineLineage_1 [ffc75a] text_3121\n"));
				Assert.Empty(city.Errors);
			}
		});
	}
}
