/*
 * Drives the client through its event screens inside an isolated City session. Each test enters
 * the character from new_char_events.txt, pushes server messages with city.Send, clicks UI paths
 * under the activity hub or the main menu, and waits with City.RunUntil until the screens or
 * ActivityM reflect them. city.Received checks the command the client sent, and every test ends by
 * asserting that city.Errors is empty. Tests that depend on activity notices send them and wait
 * for ActivityM to hold them before calling OpenHub.
 */
using System.IO;
using Logic;
using UnityEngine;
using Xunit;

// The events: the activities screen and its tabs, sign-in and the online reward, the
// top-up and spending tabs, operator events, phone binding and review, seven-day and daily tasks;
// each from its MainMenu button, with the character of new_char_events.txt.
public class EventsTests
{
	/// <summary>
	/// Path prefix of the activity hub's panel. Every hub tab, menu entry and InfoPanel button in
	/// these tests is addressed under it.
	/// </summary>
	const string Hub = City.FullScreen + "ui_ActivityUI(Clone)/Panel/";
	/// <summary>
	/// End time for activities that stay open. Tests move an end time to 1700000001, just after the
	/// 1700000000 start, to have the activity count as ended, then back to Far to reopen it.
	/// </summary>
	const string Far = "1900000000";

	static City Enter()
	{
		// Every test signs in as Eve with the same character file, so each assertion starts from
		// the same state.
		return City.Enter("Eve", "new_char_events.txt");
	}

	static void Update(City city, string dbase)
	{
		// Wraps dbase in a msg_object_updated for the player's own rid. dbase is pasted into the
		// mapping as it stands, so it must be key: value pairs in the server's mapping syntax; for
		// example "\"mobile_auth\": 1," gives ([ "mobile_auth": 1, ]).
		city.Send("msg_object_updated", "([ \"rid\": \"" + ME.GetRid() + "\", \"dbase\": ([ " + dbase + " ]), ])");
	}

	static void OpenHub()
	{
		// Opens the hub from the main menu's upper button and waits for its tab menu. The extra
		// City.Wait(1) gives the menu one more step before callers click or assert on its entries.
		City.Click(City.MainMenuPanel + "UpButtons/活动");
		City.RunUntil(() => City.Shows(Hub + "Menu"));
		City.Wait(1);
	}

	static void Claim(string screen)
	{
		// Button1 of the InfoPanel that a screen spawns is the claim button on every screen used
		// here. screen is a path prefix ending in a slash, such as Hub or the daily and seven-day
		// panel paths.
		City.Click(screen + "InfoPanel(Clone)/Buttons/Button1");
	}

	// A screen that another test covers, opened through the path the code names.
	static void Stub(string bundle)
	{
		// Writes a bundle file holding only a name and a layer, so that a jump can load a screen
		// by that name. Tests then only wait for its clone to appear or for the previous screen to
		// leave.
		File.WriteAllText(Path.Combine(Application.streamingAssetsPath, bundle + ".assetbundle"), "{ \"name\": \"" + bundle + "\", \"layer\": \"newUI\" }");
	}

	[Fact]
	public void ActivityTabsFollowTheScheduleAndQuickItemsOpenTheirTab()
	{
		// The using block disposes the session even when an assertion throws.
		City.Isolated(() =>
		{
			using (City city = Enter())
			{
				city.Send("msg_notify_activity_time", "([ \"task_name\": \"crystal_gift\", \"start_time\": 1700000000, \"end_time\": " + Far + ", ])");
				city.Send("msg_notify_activity_status", "([ \"task_name\": \"midautumn\", \"end_time\": " + Far + ", \"status\": ([ \"status\": 0, ]), ])");
				// Waiting on both ActivityM values makes sure both notices were handled before the
				// hub builds its menu.
				City.RunUntil(() => ActivityM.GetMidAutumnStatus() == 0 && ActivityM.CrystalGiftFinishTime > 0);
				OpenHub();
				Assert.True(City.Shows(Hub + "Menu/CrystalGift") && City.Shows(Hub + "Menu/MidAutumnActivity"));
				// WantedReward received no notice, so it has no menu entry.
				Assert.False(City.Shows(Hub + "Menu/WantedReward"));
				City.Click(Hub + "Menu/MidAutumnActivity");
				City.RunUntil(() => City.Shows(Hub + "MidAutumnActivity/Grid/Item(Clone)") && !City.Shows(Hub + "ChargeReward"));

				// the first-charge gift taken: ChargeReward goes, InvestGem comes and opens on its tab
				City.Click(Hub + "InfoPanel(Clone)/Buttons/Button0");
				// The update sets only fc_bonus inside charge_vip. The wait then checks both
				// halves of the swap on the main menu grid.
				Update(city, "\"charge_vip\": ([ \"fc_bonus\": 1, ])");
				City.RunUntil(() => City.Shows(City.MainMenuPanel + "grid/InvestGem") && !City.Shows(City.MainMenuPanel + "grid/ChargeReward"));
				// The player panel is collapsed and expanded, then the test waits one step before
				// clicking the grid's new InvestGem button.
				City.Click("UIRoot/界面/Player/ani/right/narrow");
				City.Click("UIRoot/界面/Player/ani/expand");
				City.Wait(1);
				City.Click(City.MainMenuPanel + "grid/InvestGem");
				// InvestGem opens the hub directly on its own tab, where L1 shows, and the hub
				// menu no longer lists ChargeReward.
				City.RunUntil(() => City.Shows(Hub + "InvestGem/L1"));
				Assert.False(City.Shows(Hub + "Menu/ChargeReward"));
				Assert.Empty(city.Errors);
			}
		});
	}

	[Fact]
	public void SignInOnlineRewardAndOneKeyClaim()
	{
		City.Isolated(() =>
		{
			using (City city = Enter())
			{
				string register = City.FullScreen + "ui_Register(Clone)/Panel/";
				City.Click(City.MainMenuPanel + "grid/Register");
				City.RunUntil(() => City.Shows(register + "Days/Day3/Check"));
				// Day3 is checked and Day4 is not, so the click on Day4 is the one that signs.
				Assert.False(City.Shows(register + "Days/Day4/Check"));
				City.Click(register + "Days/Day4");
				city.Received("CMD_DO_SIGN_IN_BONUS ([\"type\":\"newbie\",])");
				// The server's answer raises sign_in to 4, and only after that does Day4 show its
				// check.
				City.RunUntil(() => ME.user.QueryAttrib("sign_in") == 4);
				Assert.True(City.Shows(register + "Days/Day4/Check"));

				// the first stage is due: claimed at once; the next one counts down on the menu item
				City.Click(register + "Online");
				city.Received("CMD_GET_ONLINE_BONUS");
				// The label gains a full-width colon once the next stage's countdown starts.
				City.RunUntil(() => City.Text(City.MainMenuPanel + "grid/Register/Label").Contains("："));
				// A second click, with the next stage not yet due, shows a dialog listing its
				// reward: 800 of text_32.
				City.Click(register + "Online");
				City.RunUntil(() => City.Shows("Model/OnlineRewardDialog(Clone)/Content/Item(Clone)"));
				Assert.Equal("[ffc75a]text_32 +800", City.Text("Model/OnlineRewardDialog(Clone)/Content/Item(Clone)/Info"));

				City.Wait(1);
				// The one-key claim button is clicked twice. The first click sends
				// CMD_FETCH_DAILY_ONEKEY_BONUS, and the second ends in the L.MainMenu_2 message.
				City.Click(City.MainMenuPanel + "grid/领奖");
				city.Received("CMD_FETCH_DAILY_ONEKEY_BONUS");
				City.Wait(1);
				City.Click(City.MainMenuPanel + "grid/领奖");
				City.RunUntilText(City.Message, L.MainMenu_2);
				Assert.Empty(city.Errors);
			}
		});
	}

	[Fact]
	public void CrystalGiftIsClaimedAndInvestingAsksForACharge()
	{
		City.Isolated(() =>
		{
			using (City city = Enter())
			{
				city.Send("msg_notify_activity_time", "([ \"task_name\": \"crystal_gift\", \"start_time\": 1700000000, \"end_time\": " + Far + ", ])");
				City.RunUntil(() => ActivityM.CrystalGiftFinishTime > 0);
				OpenHub();
				City.Click(Hub + "Menu/CrystalGift");
				City.RunUntil(() => City.Shows(Hub + "CrystalGift/Grid/Item(Clone)"));
				// The first crystal gift item shows 50, and its claim sends id 1.
				Assert.Equal("50", City.Text(Hub + "CrystalGift/Grid/Item(Clone)/Num"));
				Claim(Hub);
				city.Received("CMD_FETCH_CRYSTAL_GIFT ([\"id\":1,])");
				City.RunUntil(() => City.Shows(Hub + "CrystalGift/Grid/Item(Clone)/Completed"));

				City.Click(Hub + "Menu/InvestGem");
				// Button2 on the InvestGem tab asks for a charge with L.InvestGem_16, and
				// CMD_INVEST_GEM never reaches the server log.
				City.Click(Hub + "InfoPanel(Clone)/Buttons/Button2");
				City.RunUntilText(City.Message, L.InvestGem_16);
				Assert.DoesNotContain("CMD_INVEST_GEM", city.ServerLog);
				Assert.Empty(city.Errors);
			}
		});
	}

	[Fact]
	public void SpendRankAndValentinePacksAreClaimed()
	{
		City.Isolated(() =>
		{
			using (City city = Enter())
			{
				// {0} is the end time, so the same notice can end the activity (1700000001) or
				// reopen it (Far). Its status 0 is what GetValentineStatus returns until the claim
				// below.
				const string valentine = "([ \"task_name\": \"valentine\", \"start_time\": 1700000000, \"end_time\": {0}, \"extra_info\": ([ \"status\": 0, ]), ])";
				city.Send("msg_notify_activity_time", string.Format(valentine, Far));
				city.Send("msg_notify_activity_status", "([ \"task_name\": \"midautumn\", \"end_time\": " + Far + ", \"status\": ([ \"status\": 0, ]), ])");
				City.RunUntil(() => ActivityM.GetValentineStatus() == 0 && ActivityM.GetMidAutumnStatus() == 0);
				OpenHub();
				// the spend rank: six packets, none earned (no claim); the one earned alone, claimed
				City.Click(Hub + "Menu/RankReward");
				// Item(Clone)#6 is the sixth copy, so six packets are listed. With none earned,
				// the claim button's collider is disabled.
				City.RunUntil(() => City.Shows(Hub + "RankReward/Grid/Item(Clone)#6"));
				Assert.False(City.Find(Hub + "InfoPanel(Clone)/Buttons/Button1").GetComponent<BoxCollider>().enabled);
				// The 2: 1 entry under cost_top_bonus marks bonus 2 as earned. L2 then switches to
				// L.RankReward_5 in the [ffc75a] colour, and the claim sends bonus_id 2.
				Update(city, "\"cost_top_bonus\": ([ \"attrib_name\": \"gem\", 2: 1, ])");
				City.RunUntilText(Hub + "RankReward/L2", string.Format(L.RankReward_5, "[ffc75a]"));
				Claim(Hub);
				city.Received("CMD_GET_COST_TOP_BONUS ([\"bonus_id\":2,])");
				// After the claim GetRankRewardCount drops to 0, while the six packets stay
				// listed.
				City.RunUntil(() => ActivityM.GetRankRewardCount() == 0 && City.Shows(Hub + "RankReward/Grid/Item(Clone)#6"));

				// the valentine pack: ended, the code's message; bought, then claimed
				City.Click(Hub + "Menu/ValentineActivity");
				city.Send("msg_notify_activity_time", string.Format(valentine, 1700000001));
				// Waiting on GetValentineEndTime makes sure the Buy click sees the ended activity.
				City.RunUntil(() => ActivityM.GetValentineEndTime() == 1700000001);
				City.Click(Hub + "ValentineActivity/Buy");
				City.RunUntilText(City.Message, string.Format(L.ValentineActivity_10, "[d9d9d9]"));
				city.Send("msg_notify_activity_time", string.Format(valentine, Far));
				City.RunUntil(() => ActivityM.GetValentineEndTime() > 1700000001);
				City.Click(Hub + "ValentineActivity/Buy");
				// City.Confirm answers the purchase dialog. The Buy label then reads
				// L.ValentineActivity_4, and the claim sends step 1.
				City.Confirm();
				City.RunUntilText(Hub + "ValentineActivity/Buy/Label", L.ValentineActivity_4);
				Claim(Hub);
				city.Received("CMD_FETCH_VALENTINE_BONUS ([\"step\":1,])");

				// the mid-autumn pack bought
				City.RunUntil(() => ActivityM.GetValentineStatus() == 2);
				City.Click(Hub + "Menu/MidAutumnActivity");
				City.Wait(1);
				City.Click(Hub + "MidAutumnActivity/Buy");
				City.Confirm();
				City.RunUntilText(Hub + "MidAutumnActivity/Buy/Label", L.MidAutumnActivity_4);
				Assert.Empty(city.Errors);
			}
		});
	}

	[Fact]
	public void AnOperatorEventGetsItsTabAndItsRewardUntilItEnds()
	{
		City.Isolated(() =>
		{
			using (City city = Enter())
			{
				// Defines one operator event, id 1, titled text_1, with two detail rows: level 20
				// for 100 money and level 50 for 10 gem. The claim's detail_id 0 is the first row.
				city.Send("msg_op_activity_time", "([ \"event_id\": 1, \"start_time\": 1700000000, \"end_time\": " + Far + ", \"event_info\": ([ \"title\": \"text_1\", \"detail\": ({ "
					+ "([ \"desc\": \"text_3\", \"cond\": ({ ([ \"type\": \"level\", \"p1\": 20, ]), }), \"bonus\": ([ \"money\": 100, ]), ]), "
					+ "([ \"desc\": \"text_4\", \"cond\": ({ ([ \"type\": \"level\", \"p1\": 50, ]), }), \"bonus\": ([ \"gem\": 10, ]), ]), }), ]), ])");
				// A count of 1 in OpActivitysPanel shows that the event was stored.
				City.RunUntil(() => ActivityM.OpActivitysPanel.AsMapping.Count == 1);
				OpenHub();
				Assert.Equal("text_1", City.Text(Hub + "Menu/OpActivity(Clone)/Label"));
				City.Click(Hub + "Menu/OpActivity(Clone)");
				City.RunUntil(() => City.Shows(Hub + "OpActivity(Clone)/Grid/Item(Clone)"));
				// The same id with the short end time and no event_info ends the event. L3 changes
				// to L.OpActivityPanel_92, and a claim only gives the _94 message.
				city.Send("msg_op_activity_time", "([ \"event_id\": 1, \"start_time\": 1700000000, \"end_time\": 1700000001, ])");
				City.RunUntil(() => City.Text(Hub + "OpActivity(Clone)/L3") == L.OpActivityPanel_92);
				Claim(Hub);
				City.RunUntilText(City.Message, L.OpActivityPanel_94);
				// Reopening with Far restores L3 and lets the claim through to the server.
				city.Send("msg_op_activity_time", "([ \"event_id\": 1, \"start_time\": 1700000000, \"end_time\": " + Far + ", ])");
				City.RunUntil(() => City.Text(Hub + "OpActivity(Clone)/L3") != L.OpActivityPanel_92);
				Claim(Hub);
				city.Received("CMD_OP_ACTIVITY_FETCH_BONUS ([\"event_id\":1,\"detail_id\":0,])");
				City.RunUntil(() => City.Shows(Hub + "OpActivity(Clone)/Grid/Item(Clone)/Completed"));
				Assert.Empty(city.Errors);
			}
		});
	}

	[Fact]
	public void PhoneBindingAndReviewRunToTheirCommands()
	{
		City.Isolated(() =>
		{
			using (City city = Enter())
			{
				OpenHub();
				City.Click(Hub + "Menu/BindingPhone");
				// both checks (on enable and on start) answered, the phone is bound
				City.RunUntil(() => city.ServerLog.Split("\"mobile_auth\":0").Length == 3);
				City.Wait(1);
				// Setting mobile_auth to 1 shows the entry's hint, and the claim sends the binding
				// bonus command.
				Update(city, "\"mobile_auth\": 1,");
				City.RunUntil(() => City.Shows(Hub + "Menu/BindingPhone/Hint"));
				Claim(Hub);
				city.Received("CMD_DO_MOBILE_AUTH_BONUS");

				City.Click(Hub + "Menu/IOSComment");
				City.Click(Hub + "IOSComment/Comment");
				city.Received("CMD_DO_COMMENT");
				// msg_disable_comment clears ActivityM.commentEnable. After the hub is closed with
				// Button0 and reopened, neither the review entry nor the binding entry is listed.
				city.Send("msg_disable_comment", "([ ])");
				City.RunUntil(() => !ActivityM.commentEnable);
				City.Click(Hub + "InfoPanel(Clone)/Buttons/Button0");
				City.Wait(1);
				OpenHub();
				Assert.False(City.Shows(Hub + "Menu/IOSComment") || City.Shows(Hub + "Menu/BindingPhone"));
				Assert.Empty(city.Errors);
			}
		});
	}

	[Fact]
	public void SevenDayTaskJumpsAndTheFinishedDayIsClaimed()
	{
		City.Isolated(() =>
		{
			using (City city = Enter())
			{
				string days = City.FullScreen + "ui_SevenDaysTask(Clone)/Panel/";
				// The second group's Go button opens ui_Baggage, so its stub must exist before the
				// click.
				Stub("ui_Baggage");
				City.Click(City.MainMenuPanel + "grid/SevenDaysTask");
				City.RunUntil(() => City.Shows(days + "Groups/Group(Clone)#2/Go"));
				// the jump loads the baggage screen, which takes the seven-day screen's place
				City.Click(days + "Groups/Group(Clone)#2/Go");
				City.RunUntil(() => !City.Shows(City.FullScreen + "ui_SevenDaysTask(Clone)"));

				// A seven_days_task_data value of 9 makes ActivityM report task 4 as finished.
				// Reopening then shows the reward item and hides the second group's Go button.
				Update(city, "\"seven_days_task_data\": 9,");
				City.RunUntil(() => ActivityM.IsTheTaskFinish(4));
				City.Wait(1);
				City.Click(City.MainMenuPanel + "grid/SevenDaysTask");
				City.RunUntil(() => City.Shows(days + "Rewards/Item(Clone)"));
				Assert.False(City.Shows(days + "Groups/Group(Clone)#2/Go"));
				Claim(days);
				city.Received("CMD_GET_SEVEN_DAYS_TASK_BONUS");
				City.RunUntil(() => City.Shows(days + "Rewards/Item(Clone)/Completed"));
				Assert.Empty(city.Errors);
			}
		});
	}

	// The first day clicked again refills its reward tiles: each keeps one selection handler.
	[Fact]
	public void SevenDayTaskDayClickedAgainKeepsOneHandlerATile()
	{
		City.Isolated(() =>
		{
			using (City city = Enter())
			{
				string days = City.FullScreen + "ui_SevenDaysTask(Clone)/Panel/";
				City.Click(City.MainMenuPanel + "grid/SevenDaysTask");
				City.RunUntil(() => City.Shows(days + "Rewards/Item(Clone)"));
				City.Click(days + "Day1");
				// Assert.Single fails if the day click added the handler to the tile a second
				// time.
				Assert.Single(City.Find(days + "Rewards/Item(Clone)").GetComponent<ActivityItem>().itemSelected.GetInvocationList());
				Assert.Empty(city.Errors);
			}
		});
	}

	[Fact]
	public void DailyTaskAndPointsAreClaimedAndATaskGoesToItsScreen()
	{
		City.Isolated(() =>
		{
			using (City city = Enter())
			{
				string daily = City.FullScreen + "ui_DailyTask(Clone)/Panel/";
				// The stub lets the daily task's Button2 jump open ui_EvocationUI. The menu hint
				// shows because something is already claimable.
				Stub("ui_EvocationUI");
				City.RunUntil(() => City.Shows(City.MainMenuPanel + "UpButtons/日常/Hint"));
				City.Click(City.MainMenuPanel + "UpButtons/日常");
				City.RunUntil(() => City.Shows(daily + "Tasks/Task(Clone)/Completed"));
				// Tier1 shows 30 points, and the first task is already complete, so its claim
				// sends type task, id 1.
				Assert.Equal("30", City.Text(daily + "Tier1/Points"));
				Claim(daily);
				city.Received("CMD_FETCH_DAILY_TASK_BONUS ([\"type\":\"task\",\"id\":1,])");
				// daily_task/bonus appearing in the user's data marks the answer to the task
				// claim. After it, the Tier1 claim sends type activity, id 1.
				City.RunUntil(() => ME.user.Query<Logic.LPC.LPCValue>("daily_task/bonus") != null);
				City.Click(daily + "Tier1");
				Assert.False(City.Shows(daily + "Tier1/Completed"));
				Claim(daily);
				city.Received("CMD_FETCH_DAILY_TASK_BONUS ([\"type\":\"activity\",\"id\":1,])");
				// With both rewards claimed, the hint goes away and Tier1 shows Completed.
				City.RunUntil(() => !City.Shows(City.MainMenuPanel + "UpButtons/日常/Hint") && City.Shows(daily + "Tier1/Completed"));

				Assert.Equal("text_3", City.Text(daily + "Tasks/Task(Clone)/Desc"));
				// Selecting the task and pressing Button2 jumps to the task's screen, which here
				// is the stubbed ui_EvocationUI.
				City.Click(daily + "Tasks/Task(Clone)");
				City.Click(daily + "InfoPanel(Clone)/Buttons/Button2");
				City.RunUntil(() => City.Shows(City.FullScreen + "ui_EvocationUI(Clone)"));
				Assert.Empty(city.Errors);
			}
		});
	}
}
