using System.Text.RegularExpressions;
using Logic;
using UnityEngine;
using Xunit;

// The social screens from the city (the character of stubs/Server/new_char_social.txt): chat,
// friends, the guild, its shop, donation wheel and training camp, its invasion
// event.
public class SocialTests
{
	const string Char = "new_char_social.txt";
	const string Chat = City.FullScreen + "FullChatUI(Clone)";
	const string Friends = City.FullScreen + "FriendsUI(Clone)";
	const string Guild = City.FullScreen + "Group(Clone)/Panel";

	// Opens the guild screen from its city button and creates the guild text_9.
	static void CreateGuild(City city)
	{
		City.Click("新界面/ui_PhoneNpcButton(Clone)/联盟");
		City.RunUntil(() => City.Shows(Guild + "/guilds/create"));
		City.Click(Guild + "/guilds/create");
		UICamera.Type(City.Find("Model/InputDialog(Clone)/input"), "text_9");
		City.Click("Model/InputDialog(Clone)/confirm");
		City.RunUntil(() => GroupM.IsInGroup() && GroupM.GetGroupLevel() == 1);
	}

	// The chat bar opens the full chat with the server's lines; a typed line goes out and comes
	// back with its speaker, a blank one is not sent, a second one within 10 s gets the code's
	// notice; the speaker's name link asks for its tag and opens InfoDialog.
	[Fact]
	public void ChatSaysTypedLinesAndNameLinksOpenInfo()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Amy", Char))
			{
				city.Send("msg_channel", "([ \"type\": 3, \"sender_name\": \"[url=Bob]Bob[/url]\", \"message\": \"text_1\", ])");
				city.Send("msg_channel", "([ \"type\": 6, \"sender_name\": \"\", \"message\": \"text_2\", ])");
				City.Click("UIRoot/界面/PhoneChatUI/聊天栏/big");
				City.RunUntil(() => City.Shows(Chat) && City.Text(Chat + "/content/label").Contains("text_2"));
				City.RunUntil(() => ChatUIM.canSay == null);
				UICamera.Type(City.Find(Chat + "/input"), "  ");
				UICamera.Type(City.Find(Chat + "/input"), "text_3");
				City.RunUntil(() => City.Text(Chat + "/content/label").Contains("Amy" + L.ChatUIM_9 + "[d9d9d9]text_3"));
				UICamera.Type(City.Find(Chat + "/input"), "text_4");
				Assert.EndsWith(L.ChatUIM_1, City.Text(Chat + "/content/label"));
				Assert.Single(Regex.Matches(city.ServerLog, "gs <- CMD_SAY"));
				City.Click(Chat + "/content");
				city.Received("CMD_GET_TAG_CONTENT ([\"tag\":\"Bob\",])");
				City.RunUntil(() => City.Shows("新界面/InfoDialog(Clone)/info/label"));
				Assert.Contains("Bob", City.Text("新界面/InfoDialog(Clone)/info/label"));
				Assert.Empty(city.Errors);
			}
		});
	}

	// 好友 opens the friends with the server's list; a private line left empty gets the code's
	// message; a removed friend leaves the page, which shows the rest, and an agreed request joins it
	// (friends on line first); a name searched shows the player found alone, who is sent a request.
	[Fact]
	public void FriendListFollowsRemoveAndAgree()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Amy", Char))
			{
				City.Click(City.MainMenuPanel + "UpButtons/好友");
				City.RunUntilText(Friends + "/Panel/friends/grid/1/name", "Cid");
				Assert.Equal("Bob", City.Text(Friends + "/Panel/friends/grid/0/name"));
				City.Click(Friends + "/Panel/friends/grid/0");
				City.Click(Friends + "/InfoPanel(Clone)/Buttons/Button2");
				City.Click("Model/ChatDialog(Clone)/confirm");
				City.RunUntilText(City.Message, L.FriendControl_5);
				City.Click(Friends + "/InfoPanel(Clone)/Buttons/Button1");
				City.Confirm();
				city.Received("CMD_FRIEND_REMOVE ([\"rid\":\"u200001\",])");
				City.RunUntilText(Friends + "/Panel/friends/grid/0/name", "Cid");
				City.Click(Friends + "/Panel/record");
				City.RunUntil(() => City.Shows(Friends + "/Panel/requests/grid/0"));
				City.Click(Friends + "/Panel/requests/grid/0");
				City.Click(Friends + "/InfoPanel(Clone)/Buttons/Button2");
				city.Received("CMD_FRIEND_REQUEST_AGREE ([\"rid\":\"u200003\",])");
				City.Click(Friends + "/Panel/friend");
				City.RunUntil(() => City.Shows(Friends + "/Panel/friends/grid/1") && City.Text(Friends + "/Panel/friends/grid/0/name") == "Dan");
				Assert.Equal("Cid", City.Text(Friends + "/Panel/friends/grid/1/name"));
				City.Click(Friends + "/Panel/query");
				City.RunUntilText(Friends + "/Panel/strangers/grid/0/name", "Fay");
				UICamera.Type(City.Find(Friends + "/Panel/strangers/input"), "Hal");
				City.RunUntil(() => !GrayCtr.IsGray(City.Find(Friends + "/Panel/strangers/search")));
				City.Click(Friends + "/Panel/strangers/search");
				City.RunUntilText(Friends + "/Panel/strangers/grid/0/name", "Hal");
				Assert.False(City.Shows(Friends + "/Panel/strangers/grid/1"));
				City.Click(Friends + "/Panel/strangers/grid/0");
				City.Click(Friends + "/InfoPanel(Clone)/Buttons/Button1");
				city.Received("CMD_FRIEND_SEND_REQUEST ([\"rid\":\"u200007\",])");
				Assert.Empty(city.Errors);
			}
		});
	}

	// The guild button opens the guild list (the other tabs wait for a guild), whose guild is
	// asked to join; an empty name gets the code's message; a created guild shows its level and
	// members; a join request accepted leaves the requests and joins the members, a member removed
	// leaves them; disbanding the guild returns to the list.
	[Fact]
	public void GuildIsCreatedShowsMembersAndIsDisbanded()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Amy", Char))
			{
				City.Click("新界面/ui_PhoneNpcButton(Clone)/联盟");
				City.RunUntil(() => City.Shows(Guild + "/guilds/items/0") && City.Text(Guild + "/guilds/items/0/Desc").Contains("text_11"));
				Assert.True(GrayCtr.IsGray(City.Find(Guild + "/tabs/1")));
				City.Click(Guild + "/guilds/items/0");
				City.Click(Guild + "/InfoPanel(Clone)/Buttons/Button1");
				city.Received("CMD_REQUEST_JOIN_GROUP ([\"group_name\":\"text_11\",])");
				City.RunUntilText(City.Message, "text_14");
				City.Click("Model/msgDialog(Clone)/bg");
				City.RunUntil(() => !City.Shows("Model/msgDialog(Clone)"));
				City.Click(Guild + "/guilds/create");
				City.Click("Model/InputDialog(Clone)/confirm");
				City.RunUntilText(City.Message, L.AllGroupPanel_12);
				City.Click("Model/msgDialog(Clone)/bg");
				City.Click(Guild + "/InfoPanel(Clone)/Buttons/Button0");
				City.RunUntil(() => !City.Shows(Guild));
				CreateGuild(city);
				City.RunUntilText(Guild + "/info/level", "1");
				City.Click(Guild + "/tabs/1");
				// A member slot's text ("" while the page hides it).
				System.Func<int, string> member = i => City.Shows(Guild + "/members/items/" + i + "/Desc") ? City.Text(Guild + "/members/items/" + i + "/Desc") : "";
				City.RunUntil(() => member(1).Contains("Cid"));
				const string Buttons = Guild + "/InfoPanel(Clone)/Buttons/Button";
				City.Click(Buttons + "1");
				City.RunUntil(() => member(1).Contains("Eve"));
				City.Click(Guild + "/members/items/0");
				City.Click(Buttons + "1");
				city.Received("CMD_ACCEPT_GROUP_JOIN_REQUEST ([\"target_address\":\"u200003@gs\",])");
				City.RunUntil(() => member(1) == "");
				City.Click(Buttons + "0");
				City.RunUntil(() => member(1).Contains("Dan"));
				City.Click(Guild + "/members/items/1");
				City.Click(Buttons + "2");
				City.Confirm();
				City.RunUntil(() => member(1).Contains("Cid") && member(2) == "");
				City.Click(Guild + "/members/create");
				City.Confirm();
				city.Received("CMD_DISMISS_GANG");
				City.RunUntil(() => City.Shows(Guild + "/guilds") && !GroupM.IsInGroup());
				Assert.Empty(city.Errors);
			}
		});
	}

	// From the guild's activities, the shop sells its goods (the count follows gang_stall), the
	// wheel refuses a donation above the money, takes one and spins to the server's slot (a second
	// tap before the result sends nothing), and the training camp shows the guild skills with the
	// learn cost, refuses it above the guild money and learns the skill (its level follows
	// camp_skills).
	[Fact]
	public void GuildShopWheelAndCampShowTheirResults()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Amy", Char))
			{
				CreateGuild(city);
				City.Click(Guild + "/tabs/0");
				City.Click(Guild + "/activities/Buttons/商店");
				City.RunUntil(() => City.Shows("新界面/GroupShop(Clone)/grid/item(Clone)/goods/buy"));
				City.Click("新界面/GroupShop(Clone)/grid/item(Clone)/goods/buy");
				City.Confirm();
				City.RunUntil(() => City.Text("新界面/GroupShop(Clone)/InfoPanel(Clone)/Text/Label").EndsWith(" 1 5"));
				City.Click("新界面/GroupShop(Clone)/InfoPanel(Clone)/Buttons/Button0");
				City.Click(Guild + "/activities/Buttons/教会捐赠");
				City.RunUntil(() => City.Shows("新界面/AlliesGambleUI(Clone)/wheel/7"));
				City.Click("新界面/AlliesGambleUI(Clone)/advance");
				City.RunUntilText(City.Message, L.AlliesGambleUI_3);
				City.Click("新界面/AlliesGambleUI(Clone)/normal");
				City.RunUntil(() => ME.user.Query<int>("gang_gamble") == 1);
				City.Click("新界面/AlliesGambleUI(Clone)/start");
				City.Click("新界面/AlliesGambleUI(Clone)/start");
				City.RunUntil(() => City.Shows("Model/rewardDialog(Clone)/rewardDialogPanel"));
				Assert.Single(Regex.Matches(city.ServerLog, "gs <- CMD_GANG_GAMBLE"));
				Assert.Equal("[ffc75a]text_32 +200000\n", City.Text("Model/rewardDialog(Clone)/rewardDialogPanel/detail"));
				City.Click("新界面/AlliesGambleUI(Clone)/InfoPanel(Clone)/Buttons/Button0");
				City.Click(Guild + "/activities/Buttons/训练营");
				const string Learn = "新界面/TrainingCampUI(Clone)/InfoPanel(Clone)/Buttons/Button1";
				City.RunUntil(() => City.Shows(Learn + "/cost"));
				Assert.Equal("1000", City.Text(Learn + "/cost/Num"));
				City.Click(Learn);
				City.RunUntilText(City.Message, L.TrainingCampUI_1);
				city.Send("msg_object_updated", "([ \"rid\": \"u100001\", \"dbase\": ([ \"gang_money\": 5000, ]), ])");
				City.RunUntil(() => ME.user.QueryAttrib("gang_money") == 5000);
				City.Click(Learn);
				City.Confirm();
				City.RunUntilText("新界面/TrainingCampUI(Clone)/Panel/skills/1/Level", "1");
				Assert.Empty(city.Errors);
			}
		});
	}

	// While the invasion runs, its entry opens HumanInvade with the guilds' ranking; a stage
	// resisted today is refused with the code's message, another is resisted and the score follows.
	[Fact]
	public void InvasionStageIsResistedAndTheScoreFollows()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Amy", Char))
			{
				CreateGuild(city);
				City.Click(Guild + "/tabs/0");
				int now = Communicate.ServerTime;
				city.Send("msg_notify_activity_time", string.Format("([ \"task_name\": \"human_invade\", \"start_time\": {0}, \"end_time\": {1}, \"extra_info\": ([ \"step\": 1, \"resist_record\": ({{ 1, }}), ]), ])", now - 10, now + 3650));
				City.RunUntil(() => HumanInvade.isInTime);
				City.Click(Guild + "/activities/Buttons/人族入侵");
				City.RunUntil(() => City.Shows("新界面/HumanInvade(Clone)/items/0") && City.Text("新界面/HumanInvade(Clone)/score").EndsWith(" 120"));
				string invade = "新界面/HumanInvade(Clone)";
				City.Click(invade + "/items/0/bg");
				City.Click(invade + "/InfoPanel(Clone)/Buttons/Button2");
				City.RunUntilText(City.Message, L.HumanInvade_3);
				City.Click(invade + "/items/1/bg");
				City.Click(invade + "/InfoPanel(Clone)/Buttons/Button2");
				city.Received("CMD_RESIST_HUMAN_INVADER ([\"step\":2,])");
				City.RunUntil(() => City.Text(invade + "/score").EndsWith(" 160"));
				Assert.Empty(city.Errors);
			}
		});
	}
}
