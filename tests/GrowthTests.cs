/*
 * Drives the lineage, talent and reputation screens end to end inside City.Isolated: each test
 * enters with its own character name, clicks a city button, waits with RunUntil for the screen's
 * objects before reading them, then clicks an action and waits for the value that changes once the
 * server answers. Every test ends by asserting that city.Errors stayed empty.
 */
using UnityEngine;
using Xunit;

// Character growth (lineage, talents, reputation), with the growth character (stubs/Server/new_char_growth.txt):
// each screen opens from its city button with the rows and the character's data, and its action
// goes to the server, whose answer shows.
public class GrowthTests
{

	[Fact]
	public void LineageUpgradesItsStar()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Lina", "new_char_growth.txt"))
			{
				string ui = City.FullScreen + "ui_Lineage(Clone)/";
				City.Click("UIRoot/界面/RightMenu/xueTong");
				// Waiting on the first star means the chart exists before the list text is read.
				City.RunUntil(() => GameObject.Find("/" + ui + "stars/ui_Constellation_1(Clone)/Stars/1") != null);
				Assert.Equal("LineageItem_2 text_1 1 8", City.Text(ui + "list/Item0/text"));
				City.Click(ui + "InfoPanel(Clone)/Buttons/Button1");
				city.Received("CMD_UPGRADE_LINEAGE");
				// The upgrade shows as a second star appearing, after which the lineage points
				// read 200.
				City.RunUntil(() => GameObject.Find("/" + ui + "stars/ui_Constellation_1(Clone)/Stars/2") != null);
				Assert.Equal("200", City.Text(ui + "InfoPanel(Clone)/Attribs/lineage_point/Num"));
				City.Click(ui + "list/Item1");
				// Picking the second list item switches the info text to the second lineage, which
				// is awaited rather than read at once.
				City.RunUntil(() => City.Text(ui + "InfoPanel(Clone)/Text/Label").StartsWith("LineageUI_10 [ffc75a] text_2"));
				// the second lineage's chart (its row names the shipped chart's icon), with no star lit
				City.RunUntil(() => GameObject.Find("/" + ui + "stars/ui_Constellation_1(Clone)/Background") != null);
				Assert.Null(GameObject.Find("/" + ui + "stars/ui_Constellation_1(Clone)/Stars/1"));
				Assert.Empty(city.Errors);
			}
		});
	}

	[Fact]
	public void TalentAndTalentSkillUpgrade()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Tara", "new_char_growth.txt"))
			{
				string ui = City.FullScreen + "ui_TalentUI(Clone)/Panel/";
				City.Click(City.MainMenuPanel + "DownButtons/天赋");
				City.RunUntil(() => GameObject.Find("/" + ui + "skills/Skill1") != null);
				Assert.Equal("18", City.Text(ui + "talent1/level"));
				City.Click(ui + "upgrade");
				// The upgrade button raises the first talent from 18 to 19.
				City.RunUntil(() => City.Text(ui + "talent1/level") == "19");
				City.Click(ui + "skills/Skill0");
				City.Click(ui + "InfoPanel(Clone)/Buttons/Button1");
				// Choosing Skill0 and confirming with Button1 raises that skill to 17, leaving 7
				// points.
				City.RunUntil(() => City.Text(ui + "skills/Skill0/level") == "17");
				Assert.Equal("7", City.Text(ui + "points"));
				Assert.Empty(city.Errors);
			}
		});
	}

	[Fact]
	public void ReputationRanksUpAndPaysOnceADay()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Rena", "new_char_growth.txt"))
			{
				string ui = City.FullScreen + "ui_Reputation(Clone)/";
				City.Click(City.MainMenuPanel + "DownButtons/声望");
				// Waiting for exactly two children, not just the grid, keeps the assertion from
				// reading a grid whose rows are not all added yet.
				City.RunUntil(() => GameObject.Find("/" + ui + "Panel/grid") != null && GameObject.Find("/" + ui + "Panel/grid").transform.childCount == 2);
				Assert.Equal("[8e8e8e]2", City.Text(ui + "Panel/grid/item(Clone)#2/level"));
				City.Click(ui + "InfoPanel(Clone)/Buttons/Button1");
				City.RunUntil(() => City.Text(ui + "Panel/progress/level") == "LV.1");
				City.Click(ui + "Panel/salary");
				City.RunUntil(() => City.Find(ui + "Panel/salary").GetComponent<UISprite>().spriteName == "已领取");
				City.Click(ui + "Panel/salary");
				City.Wait(1);
				// The second salary click, after a one-second wait, must send nothing more: the
				// server log holds exactly one CMD_RECEIVE_SALARY request.
				Assert.Single(System.Text.RegularExpressions.Regex.Matches(city.ServerLog, "gs <- CMD_RECEIVE_SALARY"));
				Assert.Empty(city.Errors);
			}
		});
	}
}
