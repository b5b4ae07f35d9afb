using System.Collections.Generic;
using System.IO;
using Logic;
using UnityEngine;
using Xunit;

// The tutorial from creation to its city guide, the QQ membership screen, the ad
// and analytics stand-ins, the links that reach Application.OpenURL, the auction and mail data.
public class TutorialTests
{
	const string City980 = "([ \"pos\": \"30-27-0\", \"direction\": 0, \"room\": ([ \"name\": \"city\", \"rid\": \"room980\", \"rno\": 980, \"room\": \"city/980\", \"objects\": ({ }), ]), ])";

	static string NewbieState(int state)
	{
		return "([ \"task_full_name\": \"newbie\", \"owner\": \"" + ME.GetRid() + "\", \"data\": ([ \"rid\": \"newbie\", \"state\": " + state + ", ]), ])";
	}

	// A new character below step 30 plays the opening in the Newbie scene, each page clicked on,
	// the server moving the step to 20 and 30 and the first fight asked for; at step 1000 in the
	// city the menus show and the guide's arrow points at the world map, whose click is recorded.
	[Fact]
	public void NewbieOpeningLeadsToTheFirstFightAndTheCityGuide()
	{
		City.Isolated(() =>
		{
			using (City city = new City("new_char_newbie.txt"))
			{
				city.ToLogin();
				City.LogIn("nia");
				City.RunUntil(() => Application.loadedLevelName == "CharCreate");
				UICamera.Type(City.Find("UIRoot/CharCreate/name"), "Nia");
				City.Click("UIRoot/CharCreate/Panel/InfoPanel(Clone)/Buttons/Button1");
				City.RunUntil(() => Application.loadedLevelName == "Newbie" && GameObject.Find("/Map/格子/格子元素/710003") != null);
				for (int i = 0; i < 200 && !city.ServerLog.Contains("CMD_TASKINSTANCE_FIGHT"); i++)
				{
					GameObject next = GameObject.Find("/Model/dialog(Clone)/content/next/bg");
					if (next != null)
						UICamera.Click(next);
					City.Wait(1);
				}
				Assert.Contains("CMD_NEWBIE_CHANGE_STATE ([\"state\":20,])", city.ServerLog);
				Assert.Contains("CMD_TASKINSTANCE_FIGHT ([\"rno\":710006,])", city.ServerLog);
				Assert.Equal(30, NewBie.Step);

				city.Send("msg_task_log_update", NewbieState(1000));
				city.Send("msg_enter_room", City980);
				City.RunUntil(() => GameObject.Find("/" + City.MainMenuPanel + "WorldMap/世界地图/ui_Guide(Clone)") != null);
				City.Click(City.MainMenuPanel + "WorldMap/世界地图");
				city.Received("CMD_RECORD_NEWBIE_OPER_STEP ([\"step\":\"1000\",\"op\":\"ClickBigWorldMap\"");
				Assert.Empty(city.Errors);
			}
		});
	}

	// The QQ membership screen, which only MainMenu's QQVip item opens (MainMenuItem keeps that
	// item hidden, so the test makes the item's call): the server's membership shows on the open and
	// renew buttons, the newcomer gift is claimed once and greys, opening the membership page needs
	// the QQ application, which the stand-in has not.
	[Fact]
	public void QQMembershipShowsTheServersInfoAndClaimsTheNewcomerGift()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Qin"))
			{
				const string Ui = City.FullScreen + "ui_QQVip(Clone)/";
				QQVipUI.Show();
				City.RunUntil(() => GameObject.Find("/" + Ui + "btn1") != null && City.Find(Ui + "btn1").GetComponent<UISprite>().spriteName == "open");
				city.Send("msg_qq_vip_info", "([ \"is_yellow_vip\": 1, \"is_yellow_year_vip\": 0, \"yellow_vip_level\": 3, ])");
				City.RunUntil(() => City.Find(Ui + "btn1").GetComponent<UISprite>().spriteName == "again");
				Assert.Equal("openY", City.Find(Ui + "btn2").GetComponent<UISprite>().spriteName);
				City.Click(Ui + "menus/1");
				City.Wait(0.5f);
				City.Click(Ui + "InfoPanel(Clone)/Buttons/Button1");
				city.Received("CMD_FETCH_QQ_BONUS ([\"type\":\"newbie\",])");
				City.RunUntil(() => GrayCtr.IsGray(City.Find(Ui + "InfoPanel(Clone)/Buttons/Button1")));
				List<string> urls = new List<string>();
				UnityEngine.Debug.Logged += (type, text) => urls.Add(text);
				City.Click(Ui + "btn1");
				Assert.Contains("Application.OpenURL: http://pay.qq.com/qzone/index.shtml?aid=game.op", urls);
				Assert.Empty(city.Errors);
			}
		});
	}

	// The ad and analytics calls of the login, the creation and the server's ad event reach
	// stand-ins that record nothing: the event's handler runs without a fault.
	[Fact]
	public void ServersAdEventReachesItsHandler()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Ada"))
			{
				bool done = false;
				MsgM.RegisterDoneHook("msg_ad_track_event", "test", (cmd, para) => done = true);
				city.Send("msg_ad_track_event", "([ \"event\": \"text_1\", \"value\": \"text_2\", ])");
				City.RunUntil(() => done);
				Assert.Empty(city.Errors);
			}
		});
	}

	// An announcement's image link and the full chat's forum button reach Application.OpenURL,
	// which only logs the address; WebUrlM reads the page parameters given to it (here none hides
	// the forum, armorgames does).
	[Fact]
	public void AnnouncementLinkReachesOpenUrlAndPageParametersAreRead()
	{
		City.Isolated(() =>
		{
			string xml = "<Announcement><Item Type=\"Image\" Height=\"0\"><Click>http://forum.example/notice</Click></Item></Announcement>";
			using (City city = City.Enter("Ann", null, dir => File.WriteAllText(Path.Combine(dir, "Announcement.txt"), xml)))
			{
				const string Image = "Model/Announcement(Clone)/panel/labels/Image(Clone)";
				City.RunUntil(() => GameObject.Find("/" + Image) != null);
				List<string> log = new List<string>();
				UnityEngine.Debug.Logged += (type, text) => log.Add(text);
				City.Click(Image);
				Assert.Contains("Application.OpenURL: http://forum.example/notice", log);

				Assert.True(ChatUIM.activeForum);
				City.Click("UIRoot/界面/PhoneChatUI/聊天栏/big");
				City.RunUntil(() => City.Shows(City.FullScreen + "FullChatUI(Clone)/forum"));
				City.Click(City.FullScreen + "FullChatUI(Clone)/forum");
				Assert.Contains("Application.OpenURL: https://community.example/groups/game-forum", log);
				WebUrlM.url = "ServerId=2&username=ann&platform2=armorgames&time=5";
				Assert.Equal("ann", WebUrlM.account);
				Assert.Equal(5, WebUrlM.time);
				Assert.False(ChatUIM.activeForum);
				Assert.Empty(city.Errors);
			}
		});
	}

	// The server's auction lines for the query the code made (its cookie) fill AuctionM.
	[Fact]
	public void AuctionLinesFillAuctionData()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Alf"))
			{
				Operation.CmdAuctionGetList.Go(0, 10, Logic.LPC.LPCValueFactory.CreateMapping(), Logic.LPC.LPCValueFactory.CreateArray());
				string cookie = "\"" + AuctionM.GetCookie() + "\"";
				city.Send("msg_auction_refresh_result", "([ \"cookie\": " + cookie + ", \"start\": 0, \"total_count\": 2, ])");
				city.Send("msg_auction_info", "([ \"cookie\": " + cookie + ", \"info\": ([ \"price\": 300, ]), \"goods_dbase\": ([ \"rid\": \"a1\", \"type\": 16, \"class_id\": 2001, \"amount\": 1, ]), ])");
				city.Send("msg_auction_info", "([ \"cookie\": " + cookie + ", \"info\": ([ \"price\": 500, ]), \"goods_dbase\": ([ \"rid\": \"a2\", \"type\": 16, \"class_id\": 2003, \"amount\": 2, ]), ])");
				city.Send("msg_auction_operate_done", "([ ])");
				City.RunUntil(() => AuctionM.GetAllAuctionGoods().Count == 2);
				Assert.Equal(2, AuctionM.GetTotalCount());
				Assert.Equal(new[] { 300, 500 }, AuctionM.GetAllAuctionGoods().ConvertAll(g => g.Query<int>("price")));
				Assert.Equal("text_24", AuctionM.GetAllAuctionGoods()[1].GetName());
				Assert.Contains("CMD_AUCTION_GET_LIST", city.ServerLog);
				Assert.Empty(city.Errors);
			}
		});
	}

	// The server's mail lines fill ExpressM: the counts, then each mail of the list.
	[Fact]
	public void ExpressLinesFillMailData()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Eve"))
			{
				city.Send("msg_express_refresh_result", "([ \"cookie\": \"\", \"start\": 0, \"total_count\": 2, \"recv\": 2, \"read\": 1, \"unread\": 1, \"unfetched\": 1, ])");
				city.Send("msg_express_desc", "([ \"cookie\": \"\", \"desc\": ([ \"rid\": \"e1\", \"title\": \"text_1\", ]), ])");
				city.Send("msg_express_desc", "([ \"cookie\": \"\", \"desc\": ([ \"rid\": \"e2\", \"title\": \"text_2\", ]), ])");
				city.Send("msg_express_operate_done", "([ ])");
				City.RunUntil(() => ExpressM.GetAllExpressDatas() != null && ExpressM.GetAllExpressDatas().Count == 2);
				Assert.Equal(new[] { 2, 1, 1, 1 }, new[] { ExpressM.GetTotalCount(), ExpressM.GetRead(), ExpressM.GetUnread(), ExpressM.GetUnfetched() });
				Assert.Equal("text_2", ExpressM.GetAllExpressDatas()[1]["title"].AsString);
				Assert.Empty(city.Errors);
			}
		});
	}
}
