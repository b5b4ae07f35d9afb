/*
 * Tests the loaded tables through their lookups. Single-row finds work by an int or a string key
 * and give null when nothing matches. A find by a repeated key gives every matching row, or none.
 * Cells read back with their stored types, and a row built by the table can be filled by column
 * position.
 */
using System.Linq;
using Logic.LPC;
using UnityEngine;
using Xunit;

// The config tables as GameInitCtr loads them: the etc/GameConfig prefab instantiated, each
// table's rows read from its Base64 resource in etc/game/temp.
public class TablesTests
{
	static void LoadConfig()
	{
		// Resetting first keeps objects left by an earlier test out of the instantiated tables.
		Host.Reset();
		Object.Instantiate(Resources.Load("etc/GameConfig") as GameObject);
	}

	[Fact]
	public void ShippedTablesFindRowsByIntAndStringKey()
	{
		LoadConfig();
		Assert.Equal("RoomM_1", GameConfig_room.instance.FindByKey("rno", 980).Query<string>("room_type"));
		Assert.Null(GameConfig_room.instance.FindByKey("rno", 981));
		Assert.Equal(5, GameConfig_instance.FindByName("text_3").Query<int>("request_level"));
		// A name with no row gives null and does not throw.
		Assert.Null(GameConfig_instance.FindByName("无"));
		Assert.Equal(5, GameConfig_new_char.instance.Values.Count());
		Assert.Equal(new[] { "StormPlain", "AmazonCanyon" }, GameConfig_instance.instance.GetMainLineBelongs());
	}

	[Fact]
	public void RepeatedKeyGivesAllItsRows()
	{
		LoadConfig();
		// The IDs are sorted, so the check does not depend on the order the rows come back in.
		int[] skills = GameConfig_skill_pos.FindByDepartment("VampirePhyical").Select(r => r.Query<int>("skill_id")).OrderBy(s => s).ToArray();
		Assert.Equal(new[] { 11, 13 }, skills);
		Assert.Single(GameConfig_skill_pos.FindByDepartment("WitchMagic"));
		Assert.Empty(GameConfig_skill_pos.FindByDepartment("MummyMagic"));
	}

	[Fact]
	public void CellsReadBackWithTheirTypes()
	{
		LoadConfig();
		IRow row = GameConfig_item.FindByClassId(2003);
		// Query<object> gives the cell as stored: an int for class_id and a string for name.
		Assert.Equal(2003, row.Query<object>("class_id"));
		Assert.Equal("text_24", row.Query<object>("name"));
		Assert.Equal(99, row.Query<int>("max_amount"));
		// buy_price is held as LPC text and is parsed back here into a mapping.
		Assert.Equal(500, LPCRestoreString.RestoreFromString(row.Query<string>("buy_price")).AsMapping["money"].AsInt);
		Assert.True(row.Contains("dbase"));
		Assert.False(row.Contains("price"));
		// A column the row lacks reads as 0 when asked for an int.
		Assert.Equal(0, row.Query<int>("price"));
		Assert.Equal(0, row.Query<int>("step"));

		// A row made by the table and set by position, as PortraitM.GetMyPorRow does.
		IRow made = GameConfig_portrait.instance.NewRow();
		// Position 3 is the color column and position 5 is price, which reads back as the string
		// "0".
		made.Set(3, LPCValueFactory.Create(193));
		made.Set(5, LPCValueFactory.Create(0));
		Assert.Equal(193, made.Query<int>("color"));
		Assert.Equal("0", made.Query<string>("price"));
	}
}
