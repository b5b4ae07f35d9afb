using System;
using System.IO;
using System.Net;
using Client;
using Logic;
using Logic.LPC;
using UnityEngine;
using Xunit;

public class ManagersTests : IDisposable
{
	readonly string dir = Path.Combine(Path.GetTempPath(), "managerstests-" + Guid.NewGuid().ToString("N"));

	public ManagersTests()
	{
		Host.Reset();
		Host.ResourcesPath = dir;
		Directory.CreateDirectory(Path.Combine(dir, "etc", "Terrains"));
	}

	public void Dispose()
	{
		Host.Reset();
		Directory.Delete(dir, true);
	}

	// A terrain file as TerrainFile reads it: tag, then map id, width and height big-endian, then
	// the height layer and the surface layer row by row, 2 bytes a cell.
	void WriteTerrain(string name, ushort[,] heights)
	{
		int h = heights.GetLength(0), w = heights.GetLength(1);
		using (BinaryWriter bw = new BinaryWriter(File.Create(Path.Combine(dir, "etc", "Terrains", name + ".bytes"))))
		{
			bw.Write(0x494D5345u);
			bw.Write(IPAddress.HostToNetworkOrder(9));
			bw.Write(IPAddress.HostToNetworkOrder(w));
			bw.Write(IPAddress.HostToNetworkOrder(h));
			for (int y = 0; y < h; y++)
				for (int x = 0; x < w; x++)
					bw.Write(heights[y, x]);
			for (int i = 0; i < w * h; i++)
				bw.Write((ushort)0);
		}
	}

	// The path finder walks round what blocks (a non-zero height; 1000 counts as free), finds
	// nothing behind a closed wall, and finds the way once the gate value is replaced.
	[Fact]
	public void TerrainPathGoesRoundBlocksAndThroughAnOpenedGate()
	{
		WriteTerrain("t1", new ushort[,] {
			{ 0, 0, 5, 0, 0 },
			{ 0, 0, 5, 0, 0 },
			{ 0, 1000, 7, 0, 0 },
		});
		Bitmap map = Bitmap.LoadFromFile("etc/Terrains/t1");
		Assert.Equal(5, map.Width);
		Assert.Equal(3, map.Height);

		Assert.Empty(Bitmap.Find(map, new TPoint(0, 0), new TPoint(4, 0)));

		map.Replace(7, 0);
		TPoint[] path = Bitmap.Find(map, new TPoint(0, 0), new TPoint(4, 0));
		Assert.NotEmpty(path);
		Assert.Equal(new TPoint(4, 0), path[path.Length - 1]);
		TPoint prev = new TPoint(0, 0);
		foreach (TPoint p in path)
		{
			Assert.True(Math.Abs(p.x - prev.x) <= 1 && Math.Abs(p.y - prev.y) <= 1);
			Assert.Equal(0, map[(int)p.x, (int)p.y]);
			prev = p;
		}
		Assert.Contains(new TPoint(2, 2), path);
	}

	// msg_evocation_info keeps the summons of each kind made today, which decide whether the
	// evocation button hints (EvocationBtnHint, mode 0).
	[Fact]
	public void EvocationInfoCountsTodaysSummonsOfEachKind()
	{
		EvocationM.iEvoNum_SP = 0;
		EvocationM.iEvoNum_BSP = 0;
		new MsgEvocationInfo().Go(Operation.PackArgs("attrib", "bsp", "today_times", 2));
		Assert.Equal(0, EvocationM.iEvoNum_SP);
		Assert.Equal(2, EvocationM.iEvoNum_BSP);
		new MsgEvocationInfo().Go(Operation.PackArgs("attrib", "sp", "today_times", 1));
		Assert.Equal(1, EvocationM.iEvoNum_SP);
	}

	// Held back until ME, Operation and the user classes build (the managers below read ME.user).
	static User NewUser(LPCValue dbase)
	{
		User u = new User(Operation.PackArgs("rid", "u1", "dbase", dbase).AsMapping);
		ME.user = u;
		return u;
	}

	// The server menu of msg_menu_opened is what the dialogs read as CurrMenu; msg_menu_closed
	// clears it and tells MenuFactory to hide the dialog.
	[Fact]
	public void MenuOpenedIsTheCurrentMenuUntilClosed()
	{
		new MsgMenuOpened().Go(Operation.PackArgs("content", "hello", "name", "npc"));
		Assert.Equal("hello", MenuM.CurrMenu.AsMapping["content"].AsString);
		bool closed = false;
		MenuM.MenuClosed h = delegate() { closed = true; };
		MenuM.MenuClosedHandler += h;
		new MsgMenuClosed().Go(Operation.PackArgs());
		MenuM.MenuClosedHandler -= h;
		Assert.True(closed);
		Assert.Null(MenuM.CurrMenu);
	}

	// msg_enter_room stores the room that every screen reads the room number from; msg_exit_list
	// adds exits after the room's own.
	[Fact]
	public void EnteredRoomIsTheCurrentRoomWithItsExits()
	{
		NewUser(Operation.PackArgs());
		LPCValue exits = LPCValueFactory.CreateArray();
		exits.AsArray.Add(LPCValueFactory.Create("a"));
		ME.EnteredRoom("1,1", 2, Operation.PackArgs("rno", 980, "room", "city@980#1", "exit_list", exits));
		Assert.Equal(980, AroundM.dbase.Query("current_room/rno", 0));
		LPCValue more = LPCValueFactory.CreateArray();
		more.AsArray.Add(LPCValueFactory.Create("b"));
		new MsgExitList().Go(Operation.PackArgs("exit_list", more));
		Assert.Equal(2, ExitM.GetRoomExits(AroundM.dbase.Query("current_room")).AsArray.Count);
	}

	// Arena challenges left and the beaten targets come from the user's arena data.
	[Fact]
	public void ArenaRemainTimesAndResultsFromTheUsersData()
	{
		NewUser(Operation.PackArgs("arena", Operation.PackArgs("remain_times", 3, "reset_times", 1, "results", Operation.PackArgs("t1", 1))));
		Assert.Equal(3, ArenaM.GetRemainTimes());
		Assert.Equal(1, ArenaM.GetResetTimes());
		Assert.Equal(1, ArenaM.CheckResult("t1"));
		Assert.Equal(0, ArenaM.CheckResult("t2"));
	}

	// Equipping from the baggage: the hero's item goes to the position its type binds, a book to
	// the book slot; types are known by their aliases too.
	[Fact]
	public void EquipPositionOfTheHerosItemByItsType()
	{
		NewUser(Operation.PackArgs());
		Assert.Equal("0-0-0", EquipM.SelectEquipPos(AliasM.GetInt("SWORD"), ME.GetRid()));
		Assert.Equal("0-0-7", EquipM.SelectEquipPos(AliasM.GetInt("FINGER"), ME.GetRid()));
		Assert.Equal("BOOK", EquipM.GetStringEquipTypeName(42));
		Assert.Equal(EquipM.bookEquipPos, EquipM.GetBindInfo(42)[0]);
	}

	// A friend request is cached once per rid and marks a new record only the first time.
	[Fact]
	public void FriendRequestCachedOncePerRid()
	{
		NewUser(Operation.PackArgs());
		FriendM.Init();
		LPCValue list = LPCValueFactory.CreateArray();
		list.AsArray.Add(Operation.PackArgs("rid", "f1", "name", "a"));
		new MsgFriendRequest().Go(Operation.PackArgs("request_list", list));
		Assert.True(FriendM.HasNewRecord());
		FriendM.hasNewRecord = false;
		new MsgFriendRequest().Go(Operation.PackArgs("request_list", list));
		Assert.Single(FriendM.requestCache);
		Assert.False(FriendM.HasNewRecord());
	}

	// A container loaded again keeps the activation flags it is loaded with.
	[Fact]
	public void ReloadedContainerKeepsTheLoadedActivationFlags()
	{
		string text = "([\"type\":2,\"lazy_load\":1,\"dbase\":([\"rid\":\"k51\",\"activate_flags\":([\"1-0-0\":1,]),]),])";
		new MsgContainerLoaded().Go(LPCRestoreString.RestoreFromString(text));
		new MsgContainerLoaded().Go(LPCRestoreString.RestoreFromString(text));
		Container k = ContainerM.GetContainerByType(2);
		Assert.True(ContainerM.IsSlotActivated(k, "1-0-5"));
		ContainerM.ContainerClosed("k51");
	}

	// An equipment skill is listed while the equipment gives it, and not kept among the own skills.
	[Fact]
	public void EquipmentSkillListedOnlyWhileGiven()
	{
		User u = NewUser(Operation.PackArgs());
		u.dbase.Aborb(LPCRestoreString.RestoreFromString("([\"skills\":([21:1,]),\"improvement\":([\"purple_equip_skill\":([1:([\"skill_id\":9101,\"level\":2,]),]),]),])").AsMapping);
		Assert.True(u.skill.GetAllSkills().ContainsKey(9101));
		u.dbase.Delete("improvement/purple_equip_skill");
		Assert.Equal(new object[] { 21 }, u.skill.GetAllSkills().Keys);
	}
}
