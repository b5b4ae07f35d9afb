/*
 * Three tests, each run in its own process through City.Isolated, enter the city with a chosen
 * new-character file, then drive the HUD with clicks and server lines and read the result back.
 * The first opens one screen from each kind of button. The second collapses the bar and checks
 * that a level update leaves it collapsed. The third moves the newbie step and the level and
 * checks which MainMenu gates show and what the bar reads.
 */
using System.IO;
using Logic;
using UnityEngine;
using Xunit;

// The city's main HUD: the MainMenu, the NPC buttons and RightMenu open their screens in the
// layer the code reads; the MainMenu's gates and the Player bar follow the user.
public class CityHudTests
{

	/// <summary>
	/// The veteran's file starts the character past the daily and friend gates, so both buttons
	/// show at once.
	/// </summary>
	[Fact]
	public void EachKindOfButtonOpensItsScreen()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Veteran", "new_char_veteran.txt"))
			{
				// the veteran's level and chapter meet the gates of daily and friend
				Assert.NotNull(GameObject.Find("/" + City.MainMenuPanel + "UpButtons/日常"));
				Assert.NotNull(GameObject.Find("/" + City.MainMenuPanel + "UpButtons/好友"));

				// Before any click, a bundle file for each screen is written into the copied
				// StreamingAssets folder, naming the screen and the layer newUI; the waits below
				// look for the screens under FullScreen, that layer's hard point.
				string[] screens = { "ui_Vip", "ui_BankUI", "ui_Attribute" };
				foreach (string s in screens)
					File.WriteAllText(Path.Combine(Application.streamingAssetsPath, s + ".assetbundle"), "{ \"name\": \"" + s + "\", \"layer\": \"newUI\" }");
				City.Click(City.MainMenuPanel + "UpButtons/VIP");
				City.RunUntil(() => GameObject.Find("/" + City.FullScreen + "ui_Vip(Clone)") != null);
				City.Click("新界面/ui_PhoneNpcButton(Clone)/银行");
				City.RunUntil(() => GameObject.Find("/" + City.FullScreen + "ui_BankUI(Clone)") != null);
				City.Click("UIRoot/界面/RightMenu/attrib");
				City.RunUntil(() => GameObject.Find("/" + City.FullScreen + "ui_Attribute(Clone)") != null);
				Assert.NotNull(GameObject.Find("界面（上层）/Anchor/Panel/ui_RightMenu(Clone)"));
				Assert.NotNull(GameObject.Find("界面（上层）/Anchor/Panel/PlayerSelector"));
				Assert.Empty(city.Errors);
			}
		});
	}

	[Fact]
	public void AnUpdateKeepsTheMenuTheUserCollapsed()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Veteran", "new_char_veteran.txt"))
			{
				// narrow hides the upper buttons, and the wait confirms 好友 is gone before the
				// update arrives.
				City.Click("UIRoot/界面/Player/ani/right/narrow");
				City.RunUntil(() => GameObject.Find("/" + City.MainMenuPanel + "UpButtons/好友") == null);
				city.Send("msg_object_updated", "([\"rid\":\"" + ME.GetRid() + "\",\"dbase\":([\"level\":31,]),])");
				City.RunUntil(() => ME.user.QueryAttrib("level") == 31);
				// A second of frames after level 31 arrives gives the HUD time to redraw, so the
				// asserts see what the update left.
				City.Wait(1);
				Assert.False(Player.expand);
				Assert.Null(GameObject.Find("/" + City.MainMenuPanel + "UpButtons/日常"));
				Assert.Null(GameObject.Find("/" + City.MainMenuPanel + "UpButtons/好友"));
				Assert.Empty(city.Errors);
			}
		});
	}

	[Fact]
	public void GatesAndPlayerBarFollowTheUser()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Rookie"))
			{
				string rid = "\"" + ME.GetRid() + "\"";
				// State 1400 in the newbie task log sets NewBie.Step; at that step, 神迹 shows while
				// 声望, 天赋, 日常 and 好友 stay hidden.
				city.Send("msg_task_log_update", "([\"task_full_name\":\"newbie\",\"owner\":" + rid + ",\"data\":([\"rid\":" + rid + ",\"state\":1400,]),])");
				City.RunUntil(() => NewBie.Step == 1400);
				City.Click("UIRoot/界面/Player/ani/right/narrow");
				City.Click("UIRoot/界面/Player/ani/expand");
				City.RunUntil(() => GameObject.Find("/" + City.MainMenuPanel + "DownButtons/神迹") != null);
				Assert.Null(GameObject.Find("/" + City.MainMenuPanel + "DownButtons/声望"));
				Assert.Null(GameObject.Find("/" + City.MainMenuPanel + "DownButtons/天赋"));
				Assert.Null(GameObject.Find("/" + City.MainMenuPanel + "UpButtons/日常"));
				Assert.Null(GameObject.Find("/" + City.MainMenuPanel + "UpButtons/好友"));

				// At level 20, 日常 appears, and the bar labels take colour tags, for example 555
				// shown as [b6ff83]555[-].
				city.Send("msg_object_updated", "([\"rid\":" + rid + ",\"dbase\":([\"level\":20,\"money\":555,]),])");
				City.RunUntil(() => GameObject.Find("/" + City.MainMenuPanel + "UpButtons/日常") != null);
				Assert.Equal("[e4751b]20[-]", City.Text("UIRoot/界面/Player/ani/level"));
				Assert.Equal("[b6ff83]555[-]", City.Text("UIRoot/界面/Player/ani/money"));

				Assert.Empty(city.Errors);
			}
		});
	}
}
