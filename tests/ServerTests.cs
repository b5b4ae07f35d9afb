/*
 * Runs the StandIn server from its default settings with all three ports set to 0 and a temporary
 * rules file, then drives the client's login commands against it and checks the replies. Every
 * message the client receives is caught by a filter hook and queued in got; Expect pumps both
 * connectors and MsgM until a named message is queued, then takes it off the queue. AuthAccount
 * must come before LoginToGame's later steps, and CreateChar needs the game connection that
 * LoginToGame opens.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Threading;
using Logic;
using Logic.LPC;
using Server;
using Xunit;

// The server stand-in (stubs/Server) on free loopback ports, reached through the client's own
// Communicate/MsgM with the commands the login code sends (src/Logic/Operation.cs CmdLoginAAA,
// CmdLogin, CmdSelectLoginThread, CmdCreateNewChar, CmdLoadExistedChar).
public class ServerTests : IDisposable
{
	private StandIn server;
	/// <summary>
	/// Temporary file holding the reply rules; Dispose deletes it after the server stops.
	/// </summary>
	private string rulesFile;
	// Every message that arrived, in order (upper-case names).
	private List<KeyValuePair<string, LPCValue>> got = new List<KeyValuePair<string, LPCValue>>();

	public ServerTests()
	{
		Settings s = Server.Program.Defaults();
		// the client loads the same files (src/Resources/etc/game), as App.Init does
		NetTests.LoadShippedTables();
		// the messages are taken here: the client's own handlers (registered by other tests) do not run
		MsgM.RegisterFilterHook("ServerTests", (cmd, para) => { got.Add(new KeyValuePair<string, LPCValue>(cmd, para)); return true; });
		rulesFile = Path.GetTempFileName();
		// The one rule answers CMD_QUERY_CY_COIN with msg_miracle_bless_bonus and fills $what from
		// the command's "what" argument; the rules test checks that asked[1] comes back as 2.
		File.WriteAllText(rulesFile, "# test rules\nCMD_QUERY_CY_COIN msg_miracle_bless_bonus ([ \"asked\": $what, \"coin\": 3, ])\n");
		// Port 0 lets the server take free ports; the tests read the ports it got back from
		// server.HttpPort, AccountPort and the switch message.
		s.HttpPort = 0;
		s.AccountPort = 0;
		s.GamePort = 0;
		s.Rules = rulesFile;
		server = new StandIn(s, TextWriter.Null);
		server.Start();
	}

	public void Dispose()
	{
		// Both connections are closed before the server stops, and the hook is replaced by one
		// returning false so later tests' handlers run again.
		Communicate.AAAConnector.Close();
		Communicate.GSConnector.Close();
		MsgM.RegisterFilterHook("ServerTests", (cmd, para) => false);
		server.Stop();
		File.Delete(rulesFile);
	}

	// Runs the client's frame work (Scheduler's order) until msg has arrived (at most 5 s).
	private LPCMapping Expect(string msg)
	{
		Stopwatch sw = Stopwatch.StartNew();
		while (sw.Elapsed.TotalSeconds < 5)
		{
			Communicate.AAAConnector.Update(0.01f);
			Communicate.GSConnector.Update(0.01f);
			MsgM.Update();
			// Names are compared in upper case because got stores them that way; if nothing
			// matches, Find returns a default pair whose Key is null.
			KeyValuePair<string, LPCValue> m = got.Find(e => e.Key == msg.ToUpper());
			if (m.Key != null)
			{
				// Removing the match means a second Expect for the same name waits for a new
				// message, as SecondCharacterOfTheSameNameFails does three times with
				// msg_existed_char_list.
				got.Remove(m);
				return m.Value.AsMapping;
			}
			Thread.Sleep(5);
		}
		// The failure lists the names still queued, which shows what arrived instead.
		throw new Xunit.Sdk.XunitException(msg + " did not arrive; got " + string.Join(", ", got.ConvertAll(e => e.Key)));
	}

	private static LPCValue Args(string lpcText)
	{
		return LPCRestoreString.RestoreFromString(lpcText);
	}

	private void Connect(Connector c, string connectMsg, bool aaa, int port)
	{
		bool up = false;
		// The wait is registered before connecting so the connect message cannot arrive unwatched.
		c.WaitMsgArrival(connectMsg, 5f, new Task((p, l) => up = true), null);
		if (aaa)
			Communicate.Connect2AAA("127.0.0.1", port);
		else
			Communicate.Connect2GS("127.0.0.1", port);
		NetTests.Pump(c, () => up);
	}

	// CmdLoginAAA.OnConnect: internal auth, then the account; the result decides.
	private LPCMapping AuthAccount(string account, string password)
	{
		Connect(Communicate.AAAConnector, "connect_to_aaa", true, server.AccountPort);
		Communicate.Send2AAA("CMD_INTERNAL_AUTH", Args("([\"server_type\":6,\"server_name\":\"" + account + "\",\"request_service\":\"aaa_login\",\"cookie\":17,])"));
		Communicate.Send2AAA("CMD_AUTH_ACCOUNT", Args("([\"account\":\"" + account + "\",\"password\":\"" + password
			+ "\",\"version\":\"\",\"extra_para\":([\"client\":\"android\",\"3rdplatform\":\"vellano\",\"device\":\"PC\",]),\"client_data\":\"\",])"));
		return Expect("msg_auth_account_result");
	}

	// From the server list to the game server with the key the account server handed over.
	private void LoginToGame(string account)
	{
		// GameInitCtr.LoadServerList: the list at config.txt's serverlist URL (on the test's port)
		UriBuilder url = new UriBuilder(GameSetting.ServerlistFilePath) { Port = server.HttpPort };
		using (HttpClient http = new HttpClient())
		{
			// The list is fetched from the test's HTTP port, so GameSetting then points the
			// account server at loopback and the test's account port.
			ServerListM.Set(http.GetStringAsync(url.Uri + "?ver=1.0.0.0").Result);
		}
		// VellaNo.Login: where the chosen entry points
		Assert.Equal("127.0.0.1", GameSetting.GetAAAIp());
		Assert.Equal(server.AccountPort, GameSetting.GetAAAPort());
		// A result of 1 is a good login; the server then sends the server list and the switch to
		// the game server.
		Assert.Equal(1, AuthAccount(account, "secret")["account_result"].AsInt);
		Communicate.Send2AAA("CMD_L_GET_SERVER_LIST", Args("([])"));
		Expect("msg_l_server_list");
		LPCMapping sw = Expect("msg_switch_server");

		Connect(Communicate.GSConnector, "connect_to_gs", false, sw["gs_port"].AsInt);
		Communicate.Send2GS("CMD_INTERNAL_AUTH", Args("([\"server_type\":6,\"server_name\":\"unknown\",\"request_service\":\"gs\",\"cookie\":5,])"));
		LPCValue login = LPCValueFactory.CreateMapping();
		login.AsMapping["account"] = LPCValueFactory.Create(account);
		// The key and seed from msg_switch_server are passed on unchanged; CMD_LOGIN succeeds only
		// with them.
		login.AsMapping["auth_key"] = sw["auth_key"];
		login.AsMapping["seed"] = sw["seed"];
		Communicate.Send2GS("CMD_LOGIN", login);
		Assert.Equal(1, Expect("msg_login")["succ"].AsInt);
		Communicate.Send2GS("CMD_SELECT_LOGIN_THREAD", Args("([\"thread\":1,])"));
		// A new account starts with no characters, so later counts start from zero.
		Assert.Equal(0, Expect("msg_existed_char_list")["char_list"].AsArray.Count);
	}

	private void CreateChar(string name)
	{
		Communicate.Send2GS("CMD_CREATE_NEW_CHAR", Args("([\"char_name\":\"" + name + "\",\"gender\":1,\"extra_info\":([\"model\":2,\"style\":3,]),])"));
	}

	[Fact]
	public void LoginCreatesThePlayerAndPutsItInTheCity()
	{
		LoginToGame("tester");
		CreateChar("Hero");
		LPCArray chars = Expect("msg_existed_char_list")["char_list"].AsArray;
		// The new character is read from the end of the list the server sends after creation.
		Assert.Equal("Hero", chars[chars.Count - 1].AsMapping["name"].AsString);
		string rid = chars[chars.Count - 1].AsMapping["rid"].AsString;

		Communicate.Send2GS("CMD_LOAD_EXISTED_CHAR", Args("([\"char_rid\":\"" + rid + "\",\"extra_info\":([\"client_os\":\"\",]),])"));
		Expect("msg_start_game");
		LPCMapping me = Expect("msg_me_updated");
		LPCMapping room = Expect("msg_enter_room");
		Expect("msg_login_notify_ok");

		Assert.Equal(rid, me["rid"].AsString);
		Assert.Equal("Hero", me["dbase"].AsMapping["name"].AsString);
		Assert.Equal(3, me["dbase"].AsMapping["style"].AsInt);
		Assert.Equal(me["domain_address"].AsString, me["dbase"].AsMapping["domain_address"].AsString);
		Assert.Equal(980, room["room"].AsMapping["rno"].AsInt);
	}

	[Fact]
	public void EmptyPasswordIsRefused()
	{
		// An empty password gives 0.
		Assert.Equal(0, AuthAccount("tester", "")["account_result"].AsInt);
		// the account info that precedes a good result is not sent
		Assert.DoesNotContain(got, e => e.Key == "MSG_VELLANO_ACCOUNT_INFO");
	}

	[Fact]
	public void SecondCharacterOfTheSameNameFails()
	{
		LoginToGame("tester");
		CreateChar("Twin");
		Expect("msg_existed_char_list");

		CreateChar("Twin");
		Expect("msg_create_new_char_failure");
		Communicate.Send2GS("CMD_SHOW_CHAR_LIST", Args("([])"));
		// After the failed second creation, the list still holds only the first Twin.
		Assert.Equal(1, Expect("msg_existed_char_list")["char_list"].AsArray.Count);
	}

	[Fact]
	public void OtherCommandsAreAnsweredFromTheRulesAndConsoleMessagesReachTheClient()
	{
		LoginToGame("tester");

		Communicate.Send2GS("CMD_QUERY_CY_COIN", Args("([\"what\":({ \"coin\", 2, }),])"));
		LPCMapping reply = Expect("msg_miracle_bless_bonus");
		Assert.Equal(3, reply["coin"].AsInt);
		Assert.Equal(2, reply["asked"].AsArray[1].AsInt);

		// SendToClients returns 1 here because the single logged-in client is the only one
		// connected.
		Assert.Equal(1, server.SendToClients("msg_friend_requset", "([\"name\":\"x\",])"));
		Assert.Equal("x", Expect("msg_friend_requset")["name"].AsString);
	}
}
