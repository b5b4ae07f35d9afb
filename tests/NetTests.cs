/*
 * Drives the client's game-server connection end to end against a real TCP listener on a loopback
 * port the system picks. The constructor loads the shipped send and communicate tables, registers
 * the commands, connects and pumps until the "connect_to_gs" wait fires, so every test starts
 * connected with a server-side socket in hand. Tests write framed packets from that socket with
 * ServerSends and read what the client sent with ReadFull and BigEndian, while Pump runs the
 * connector and MsgM until a condition holds. Tests that swap tables or filters restore them,
 * since MsgM and Communicate are static and shared.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Logic;
using Logic.LPC;
using Xunit;

// The wire: Communicate's game server connection against a listener on a free loopback port,
// and MsgM's dispatch of what arrives.
public class NetTests : IDisposable
{
	private TcpListener listener;
	private TcpClient server;

	public NetTests()
	{
		LoadShippedTables();
		RegisterCmds.Init();
		// Port 0 lets the system choose a free port, read back from LocalEndpoint when connecting.
		listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		bool up = false;
		// The wait is in place before Connect2GS, and Pump below asserts it fired, so a connection
		// that never comes up fails the test here.
		Communicate.GSConnector.WaitMsgArrival("connect_to_gs", 5f, new Task((p, l) => up = true), null);
		Communicate.Connect2GS("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
		// Blocks until the client's connect lands; this socket plays the game server for the rest
		// of the test.
		server = listener.AcceptTcpClient();
		Pump(() => up);
	}

	// as App.Init does
	internal static void LoadShippedTables()
	{
		// src/Resources again, wherever an earlier test pointed the engine stand-in
		UnityEngine.Host.ResourcesPath = null;
		MsgM.LoadMessageFile("send", FileUtil2.ReadResourceLines("etc/game/send"));
		PktAnalyser.LoadCommDescFile("communicate", FileUtil2.ReadResourceFile("etc/game/communicate"), PktAnalyser.EncapType.ET_MAPPING);
	}

	public void Dispose()
	{
		// The connector goes first, then the server side, then the listener.
		Communicate.GSConnector.Close();
		server.Close();
		listener.Stop();
	}

	// Runs the network work of Scheduler's frame until cond holds (at most 5 s).
	private static void Pump(Func<bool> cond)
	{
		Pump(Communicate.GSConnector, cond);
	}

	internal static void Pump(Connector connector, Func<bool> cond)
	{
		Stopwatch sw = Stopwatch.StartNew();
		while (!cond() && sw.Elapsed.TotalSeconds < 5)
		{
			// Each pass feeds the connector a fixed 0.01 s rather than the real time elapsed, so
			// wait timers advance by pass count; MsgM.Update then dispatches whatever arrived.
			connector.Update(0.01f);
			MsgM.Update();
			Thread.Sleep(5);
		}
		// After 5 s the loop gives up and this assert fails the test instead of letting it hang.
		Assert.True(cond());
	}

	private static byte[] ReadFull(NetworkStream s, int n)
	{
		byte[] buf = new byte[n];
		for (int got = 0; got < n; )
		{
			// Read can return fewer bytes than asked for, so this loops until all n have arrived.
			got += s.Read(buf, got, n - got);
		}
		return buf;
	}

	private static int BigEndian(byte[] b, int at)
	{
		// Most significant byte first: bytes 0, 0, 0, 12 give 12.
		return (b[at] << 24) | (b[at + 1] << 16) | (b[at + 2] << 8) | b[at + 3];
	}

	private void ServerSends(string msg, string lpcText)
	{
		ServerSends(server, msg, lpcText);
	}

	// One packet as the game's servers frame it: length and message id (big-endian), then the
	// LPC text.
	internal static void ServerSends(TcpClient server, string msg, string lpcText)
	{
		byte[] payload = Encoding.UTF8.GetBytes(lpcText);
		byte[] packet = new byte[8 + payload.Length];
		// The length counts the 4-byte id and the payload but not itself: for "([])" the payload
		// is 4 bytes, so the length is 8 and the packet 12 bytes.
		int length = 4 + payload.Length;
		int id = MsgM.MsgID(msg);
		for (int i = 0; i < 4; i++)
		{
			// Shifts of 24, 16, 8 and 0 write both ints most significant byte first.
			packet[i] = (byte)(length >> (24 - 8 * i));
			packet[4 + i] = (byte)(id >> (24 - 8 * i));
		}
		Array.Copy(payload, 0, packet, 8, payload.Length);
		server.GetStream().Write(packet, 0, packet.Length);
	}

	[Fact]
	public void SentCommandArrivesAsIdAndPayload()
	{
		Assert.True(Communicate.IsConnectedGS());
		LPCValue args = LPCValueFactory.CreateMapping();
		args.AsMapping.Add("account", LPCValueFactory.Create("名字"));
		args.AsMapping.Add("seed", LPCValueFactory.Create(7));

		Assert.True(Communicate.Send2GS("cmd_login", args));

		NetworkStream s = server.GetStream();
		byte[] head = ReadFull(s, 8);
		// The length field includes the 4-byte id, so 4 is taken off to get the payload alone.
		byte[] payload = ReadFull(s, BigEndian(head, 0) - 4);
		// the id of the shipped send table, not one made up on the way
		Assert.Contains(BigEndian(head, 4) + " CMD_LOGIN", FileUtil2.ReadResourceLines("etc/game/send"));
		Assert.True(args.Equals(LPCRestoreString.RestoreFromString(Encoding.UTF8.GetString(payload))));
		// A name absent from the send table is refused with false.
		Assert.False(Communicate.Send2GS("CMD_NOT_IN_THE_TABLE", args));
	}

	[Fact]
	public void ArrivedPacketRunsRecvHookHandlerThenDoneHook()
	{
		List<string> order = new List<string>();
		MsgM.DisconnectHook hook = () => order.Add("handler disconnected");
		MsgM.eventDisconnect += hook;
		// The hook receives the name in capitals though it was registered and sent in lower case.
		MsgM.RegisterRecvHook("msg_disconnect", "NetTests", (cmd, para) => order.Add("recv " + cmd + " " + Communicate.IsConnectedGS()));
		MsgM.RegisterDoneHook("msg_disconnect", "NetTests", (cmd, para) => order.Add("done " + Communicate.IsConnectedGS()));

		// src/Logic/MsgDisconnect.cs closes the connection
		ServerSends("msg_disconnect", "");
		Pump(() => order.Count == 3);
		MsgM.eventDisconnect -= hook;
		MsgM.RemoveDoneHook("MSG_DISCONNECT", "NetTests");

		// The recv hook runs while still connected, the handler raises the disconnect event, and
		// the done hook sees the connection already closed.
		Assert.Equal(new[] { "recv MSG_DISCONNECT True", "handler disconnected", "done False" }, order);
	}

	[Fact]
	public void WaitFiresAfterTheDoneHooksWithThePayload()
	{
		List<string> order = new List<string>();
		MsgM.RegisterDoneHook("MSG_TAG_CONTENT", "NetTests", (cmd, para) => order.Add("done"));
		Communicate.GSConnector.WaitMsgArrival("msg_tag_content", 5f,
			new Task((p, l) => order.Add("wait " + (l[1] as LPCValue).AsMapping["tag"].AsString)), null);

		ServerSends("MSG_TAG_CONTENT", "([\"tag\":\"t1\",])");
		Pump(() => order.Count == 2);
		MsgM.RemoveDoneHook("MSG_TAG_CONTENT", "NetTests");

		// Done hooks run before the wait's task, and the task's second argument carries the
		// payload mapping.
		Assert.Equal(new[] { "done", "wait t1" }, order);
	}

	[Fact]
	public void FilterHoldsMessageUntilExecuteReplaysIt()
	{
		List<LPCValue> held = new List<LPCValue>();
		MsgM.RegisterFilterHook("NetTests", (cmd, para) =>
		{
			if (cmd != "MSG_DISCONNECT")
				return false;
			held.Add(para);
			return true;
		});
		try
		{
			ServerSends("msg_disconnect", "([])");
			Pump(() => held.Count == 1);
			// A filter returning true holds the message, so its handler has not run and the
			// connection stays up.
			Assert.True(Communicate.IsConnectedGS());

			// replayed without the filters, so it is not held again and its handler runs
			MsgM.Execute("MSG_DISCONNECT", held[0]);
			Assert.Single(held);
			Assert.False(Communicate.IsConnectedGS());
		}
		finally
		{
			// Registered again under the same name with a filter that returns false for every
			// message.
			MsgM.RegisterFilterHook("NetTests", (cmd, para) => false);
		}
	}

	[Fact]
	public void TablesFromTheServerReplaceTheIdsAndKeepTheHandlers()
	{
		try
		{
			// what src/Logic/MsgCommunicateFile.cs loads
			MsgM.LoadMessageFile("send", new[] { "9 CMD_LOGIN", "" });
			PktAnalyser.LoadCommDescFile("communicate", "5 msg_disconnect\n", PktAnalyser.EncapType.ET_MAPPING);

			Assert.True(Communicate.Send2GS("CMD_LOGIN", LPCValueFactory.CreateMapping()));
			byte[] head = ReadFull(server.GetStream(), 8);
			// 9 is the id the replacement send table gives CMD_LOGIN, not the shipped one.
			Assert.Equal(9, BigEndian(head, 4));

			ServerSends("MSG_DISCONNECT", "");
			// ServerSends takes the id from MsgM.MsgID after the swap, and the disconnect handler
			// still running shows the handlers stayed bound.
			Pump(() => !Communicate.IsConnectedGS());
		}
		finally
		{
			// Reloads the shipped tables so the replaced ids do not carry into later tests.
			LoadShippedTables();
		}
	}

	[Fact]
	public void WaitThatNeverArrivesRunsItsTimeoutOnce()
	{
		int timeouts = 0;
		Communicate.GSConnector.WaitMsgArrival("MSG_LOGIN", 1f, null, new Task((p, l) => timeouts++));

		// 0.6 s is short of the 1 s wait; the second call reaches 1.2 s and fires the timeout, and
		// the third, at 1.8 s, shows it fires only once.
		Communicate.GSConnector.Update(0.6f);
		Assert.Equal(0, timeouts);
		Communicate.GSConnector.Update(0.6f);
		Communicate.GSConnector.Update(0.6f);
		Assert.Equal(1, timeouts);
	}

	[Fact]
	public void ServerClosingRaisesDisconnectAndDropsWaits()
	{
		int disconnects = 0;
		int timeouts = 0;
		MsgM.DisconnectHook hook = () => disconnects++;
		MsgM.eventDisconnect += hook;
		Communicate.GSConnector.WaitMsgArrival("MSG_LOGIN", 0.5f, null, new Task((p, l) => timeouts++));

		server.Close();
		Pump(() => disconnects == 1);
		MsgM.eventDisconnect -= hook;

		Assert.False(Communicate.IsConnectedGS());
		Assert.False(Communicate.Send2GS("CMD_LOGIN", LPCValueFactory.CreateMapping()));
		// 1 s passes the wait's 0.5 s, yet no timeout runs, because the disconnect dropped the
		// pending wait.
		Communicate.GSConnector.Update(1f);
		Assert.Equal(0, timeouts);
	}
}
