using System;
using System.Globalization;
using System.Linq;
using Logic;
using Logic.LPC;
using UnityEngine;
using Xunit;

// The core helpers as the screens and modules call them: the string helpers on config text, the
// server-time rules of the daily and weekly resets, and the object-tree lookups.
public class CoreTests
{
	// Puts the server clock at a local date and time, as msg_login sets it.
	static void ServerClockAt(DateTime local)
	{
		Communicate.SetServerStartTime(new DateTimeOffset(local).ToUnixTimeSeconds().ToString(), 0);
	}

	static int At(DateTime local)
	{
		return (int)new DateTimeOffset(local).ToUnixTimeSeconds();
	}

	// A span read from the clock may be a second short if a second passed since it was set.
	static void AssertSpan(TimeSpan expected, TimeSpan actual)
	{
		Assert.InRange(actual.TotalSeconds, expected.TotalSeconds - 2, expected.TotalSeconds);
	}

	[Fact]
	public void AppStaticsAreReadyBeforeInit()
	{
		// GameInitCtr's Awake uses ver and the log before App.Init; ResourceM reads the version as
		// four numbers and GDLog casts the log to LogImpl.
		string[] parts = GameUtil.Explode(App.ver, ".");
		Assert.Equal(4, parts.Length);
		Assert.All(parts, p => Convert.ToInt32(p));
		Assert.IsType<LogImpl>(App.log);
		App.log.Print("a line with {braces} and no arguments");
		App.log.Trace("CoreTests.cs", "value {0}", 7);
		Assert.Equal("[CoreTests.cs] value 7", App.log.debugLogList.Last());
		Assert.Contains("a line with {braces} and no arguments", App.log.debugLogList);
		// WebUrlM reaches GameUtil through App.
		Assert.Equal(new[] { "a", "b" }, App.GameUtil.Explode("a&b", "&"));
	}

	[Fact]
	public void ExplodeAndImplodeOnConfigText()
	{
		// GameSetting reads "key=value" lines of config.txt and takes piece 1.
		Assert.Equal("Local 1", GameUtil.Explode("group=Local 1", "=")[1]);
		// Empty pieces between separators stay (AnimationPlay counts chain nodes by them) ...
		Assert.Equal(new[] { "stand", "", "run" }, GameUtil.Explode("stand^^run", "^"));
		// ... while an empty cell has no pieces (CloseUpM reads that as "no close-up").
		Assert.Empty(GameUtil.Explode(string.Empty, ","));
		Assert.Empty(GameUtil.Explode(null, ","));
		// CharModel joins the texture names back with the same separator.
		string[] textures = GameUtil.Explode("body_a,body_b", ",").Select(t => t + "G").ToArray();
		Assert.Equal("body_aG,body_bG", GameUtil.Implode(textures, ","));
		// ScriptM reads "min~max" ranges with atoi.
		string[] range = GameUtil.Explode("-5~10", "~");
		Assert.Equal(-5, GameUtil.atoi(range[0]));
		Assert.Equal(10, GameUtil.atoi(range[1]));
		Assert.Equal(12, GameUtil.atoi(" 12%"));
		Assert.Equal(0, GameUtil.atoi("?"));
	}

	[Fact]
	public void ConvertToCSFormatMakesTheTablesTemplatesUsable()
	{
		// The skill texts of the tables are C formats; the formulas fill them with string.Format.
		Assert.Equal("获得2000银两", string.Format(GameUtil.ConvertToCSFormat("获得%d银两"), 2000));
		string template = GameUtil.ConvertToCSFormat("%s hits for %.1f%% of {max_hp}, %d times");
		Assert.Equal("{0} hits for {1:F1}% of {{max_hp}}, {2} times", template);
		Assert.Equal("Fire hits for 12.5% of {max_hp}, 3 times",
			string.Format(CultureInfo.InvariantCulture, template, "Fire", 12.46f, 3));
		// A percent sign that starts no conversion stays text.
		Assert.Equal("100% sure", GameUtil.ConvertToCSFormat("100% sure"));
		Assert.Equal(string.Empty, GameUtil.ConvertToCSFormat(null));
	}

	[Fact]
	public void DailyResetAtFiveAcrossTheDayBoundary()
	{
		// Monday 04:50: the game day still began yesterday at 05:00.
		ServerClockAt(new DateTime(2026, 1, 12, 4, 50, 0));
		int todayFive = At(new DateTime(2026, 1, 12, 5, 0, 0));
		Assert.Equal(todayFive, GameUtil.GetTodayTime(5));
		Assert.Equal(todayFive - 86400, GameUtil.GetYestodayTime(5));
		AssertSpan(TimeSpan.FromMinutes(10), GameUtil.GetTimeSpan(GameUtil.GetTodayTime(5)));
		Assert.True(GameUtil.IsGetReward(At(new DateTime(2026, 1, 11, 5, 10, 0)), 5));
		Assert.False(GameUtil.IsGetReward(At(new DateTime(2026, 1, 11, 4, 59, 0)), 5));
		// GetTodayTime(hour + 1) is asked for 24 at 23 o'clock (TalentFarm).
		Assert.Equal(At(new DateTime(2026, 1, 13, 0, 0, 0)), GameUtil.GetTodayTime(24));

		// Monday 05:10: yesterday's claim is from the last game day, so the reward is open again.
		ServerClockAt(new DateTime(2026, 1, 12, 5, 10, 0));
		Assert.False(GameUtil.IsGetReward(At(new DateTime(2026, 1, 11, 5, 10, 0)), 5));
		Assert.True(GameUtil.IsGetReward(At(new DateTime(2026, 1, 12, 5, 1, 0)), 5));
		// Calendar days for the once-a-day bonuses.
		Assert.False(GameUtil.IsSameDay(Communicate.ServerTime, At(new DateTime(2026, 1, 11, 23, 59, 0))));
		Assert.True(GameUtil.IsSameDay(Communicate.ServerTime, At(new DateTime(2026, 1, 12, 0, 1, 0))));
		// The arena's next 20:00 is today's, and after 20:00 tomorrow's.
		AssertSpan(new TimeSpan(14, 50, 0), GameUtil.GetTimeSpanToHour(20));
		ServerClockAt(new DateTime(2026, 1, 12, 21, 0, 0));
		AssertSpan(new TimeSpan(23, 0, 0), GameUtil.GetTimeSpanToHour(20));
		// Server seconds and local time convert both ways.
		DateTime local = new DateTime(2026, 1, 12, 5, 0, 0);
		Assert.Equal(local, GameUtil.GetServerTime(GameUtil.GetSeconds(local)));
	}

	[Fact]
	public void WeeklyResetIsTheNextMondayAtFive()
	{
		ServerClockAt(new DateTime(2026, 1, 11, 23, 0, 0)); // Sunday
		AssertSpan(TimeSpan.FromHours(6), GameUtil.getNextMonday5TimeSpan());
		ServerClockAt(new DateTime(2026, 1, 12, 4, 0, 0)); // Monday before the reset
		AssertSpan(TimeSpan.FromHours(1), GameUtil.getNextMonday5TimeSpan());
		ServerClockAt(new DateTime(2026, 1, 12, 6, 0, 0)); // Monday after the reset
		AssertSpan(new TimeSpan(6, 23, 0, 0), GameUtil.getNextMonday5TimeSpan());
	}

	[Fact]
	public void FindChildByPathAndFindChildDeepAtAnyDepth()
	{
		GameObject root = new GameObject("Item");
		GameObject panel = Child(root, "Panel");
		GameObject icon = Child(panel, "Icon");
		GameObject head = Child(panel, "Head");
		GameObject userIcon = Child(head, "UserIcon");
		GameObject label = Child(root, "Label");

		Assert.Same(label, U3DUtil.FindChild(root, "Label"));
		Assert.Same(icon, U3DUtil.FindChild(root, "Panel/Icon"));
		// FindChild looks only at the path given from the object ...
		Assert.Null(U3DUtil.FindChild(root, "Icon"));
		Assert.Null(U3DUtil.FindChild(null, "Icon"));
		// ... FindChildDeep below every child, for a name or a path (WorldBossRewardItem).
		Assert.Same(icon, U3DUtil.FindChildDeep(root, "Icon"));
		Assert.Same(userIcon, U3DUtil.FindChildDeep(root, "UserIcon"));
		Assert.Same(userIcon, U3DUtil.FindChildDeep(root, "Head/UserIcon"));
		Assert.Null(U3DUtil.FindChildDeep(root, "RewardIcon1"));
	}

	internal static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	[Fact]
	public void LadderPagesArrivingOutOfOrderEndSorted()
	{
		// RankM appends each page and sorts the table with SortLPCArray, dropping its result: the
		// sort must be done on the array itself, and rows of equal rank keep their order.
		RankM.ladderRankData = null;
		RankM.UpdateData(LadderPage((3, "c"), (2, "b1")));
		RankM.UpdateData(LadderPage((2, "b2"), (1, "a")));
		Assert.Equal(new[] { "a", "b1", "b2", "c" }, RankM.ladderRankData.Values.Select(v => v.AsArray[1].AsString).ToArray());
	}

	static LPCValue LadderPage(params (int rank, string name)[] rows)
	{
		LPCValue page = LPCValueFactory.CreateMapping();
		page.AsMapping["type"] = LPCValueFactory.Create("ladder");
		page.AsMapping["data"] = LPCValueFactory.CreateArray();
		foreach (var (rank, name) in rows)
		{
			LPCValue row = LPCValueFactory.CreateArray();
			row.AsArray.Add(LPCValueFactory.Create(rank));
			row.AsArray.Add(LPCValueFactory.Create(name));
			page.AsMapping["data"].AsArray.Add(row);
		}
		return page;
	}

	[Fact]
	public void ContainerPositionsReadBackAsWritten()
	{
		// ContainerM writes slot i of page r as "r-0-i" and reads it back with ReadPos.
		Assert.Equal("1-0-47", GameUtil.MakePos(1, 47));
		int page = 0, slot = 0;
		Assert.True(GameUtil.ReadPos("1-0-47", ref page, ref slot));
		Assert.Equal((1, 47), (page, slot));
		Assert.False(GameUtil.ReadPos("1-0", ref page, ref slot));
		Assert.False(GameUtil.ReadPos(string.Empty, ref page, ref slot));
	}
}
