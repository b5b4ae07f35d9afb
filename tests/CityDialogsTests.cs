using UnityEngine;
using Xunit;

// The city's server-driven dialogs, message boxes and reward pop-ups and the notice
// banner, each opened by a line the server sends, as in the city of the start program.
public class CityDialogsTests
{
	const string Dialog = "Model/dialog(Clone)";
	const string BoolDialog = "Model/boolDialog(Clone)";

	// A menu opens the talk dialog with its items and a click sends the item; a confirm menu
	// opens the yes/no dialog, whose cancel sends the second item; a sure_flag menu is answered yes
	// at once; msg_menu_closed closes the dialog.
	[Fact]
	public void ServerMenusOpenTheirDialogsAndSendTheChoice()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Dora"))
			{
				city.Send("msg_menu_opened", "([ \"content\": \"text_1\", \"items\": ({ ([ \"name\": \"text_2\", \"id\": 1, ]), ([ \"name\": \"text_3\", \"id\": 2, ]) }), ])");
				City.RunUntil(() => GameObject.Find("dialog(Clone)/content/grid/item(Clone)") != null);
				Assert.Equal("text_1", City.Text(Dialog + "/content/label"));
				Assert.Equal("text_3", City.Text(Dialog + "/content/grid/item(Clone)#2"));
				City.Click(Dialog + "/content/grid/item(Clone)#2");
				city.Received("CMD_SELECT_MENU_ITEM ([\"para\":([\"name\":\"text_3\",\"id\":2,]),])");
				Assert.Null(GameObject.Find("dialog(Clone)"));

				city.Send("msg_request_sure_menu_opened", "([ \"content\": \"text_4\", \"tip\": \"\", \"extend\": \"confirm_and_cancel\", \"items\": ({ ([ \"id\": 3, ]), ([ \"id\": 4, ]) }), ])");
				City.RunUntilText(BoolDialog + "/content", "text_4");
				City.Click(BoolDialog + "/cancelButton");
				city.Received("CMD_SELECT_MENU_ITEM ([\"para\":([\"id\":4,]),])");

				city.Send("msg_request_sure_menu_opened", "([ \"content\": \"text_5\", \"sure_flag\": 7, ])");
				city.Received("CMD_USER_SURE_RESULT ([\"result\":1,\"event_id\":7,])");
				city.Send("msg_menu_opened", "([ \"content\": \"text_6\", \"items\": ({ ([ \"id\": 5, ]), ([ \"id\": 6, ]) }), ])");
				City.RunUntil(() => GameObject.Find("dialog(Clone)") != null);
				city.Send("msg_menu_closed", "([ ])");
				City.RunUntil(() => GameObject.Find("dialog(Clone)") == null);
				Assert.Empty(city.Errors);

				// the sell-and-buy count opens its own dialog, not the talk dialog, and hands it to showDlg
				bool handed = false;
				MenuFactory.ShowSellAndBuyInputIntDialog("text_7", 50, 3, 10, d => handed = true);
				Assert.True(handed);
				Assert.Null(GameObject.Find("dialog(Clone)"));
			}
		});
	}

	// The server's message boxes show their text and a click closes the box; a reward result
	// shows an item a reward with the rewards' names, and OK closes it.
	[Fact]
	public void ServerMessagesShowTheMessageBoxAndTheRewardPopUp()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Dora"))
			{
				city.Send("msg_dialog_ok", "([ \"msg\": \"text_1\", ])");
				City.RunUntil(() => GameObject.Find("msgDialog(Clone)") != null);
				Assert.Equal("text_1", City.Text(City.Message));
				city.Send("msg_dialog_ok_ex", "([ \"msg\": \"text_2\", ])");
				City.RunUntilText(City.Message, "text_2");
				City.Click("Model/msgDialog(Clone)/bg");
				City.RunUntil(() => GameObject.Find("msgDialog(Clone)") == null);

				city.Send("msg_normal_bonus_result", "([ \"result\": ({ ([ \"bonus_type\": \"money\", \"amount\": 100, ]), ([ \"bonus_type\": \"gem\", \"amount\": 5, ]) }), ])");
				City.RunUntil(() => GameObject.Find("rewardDialog(Clone)/rewardDialogPanel") != null);
				string panel = "Model/rewardDialog(Clone)/rewardDialogPanel";
				Assert.Equal("[ffc75a]text_32 +100\n[ffc75a]text_33 +5\n", City.Text(panel + "/detail"));
				City.Find(panel + "/item(Clone)#2");
				City.Click(panel + "/confirm");
				City.RunUntil(() => GameObject.Find("rewardDialog(Clone)") == null);
				Assert.Empty(city.Errors);
			}
		});
	}

	// System notices of priority 1 scroll in turn, at the banner's speed, across one banner
	// under /新界面, which goes once they have passed; another priority does not open it.
	[Fact]
	public void PriorityOneNoticeScrollsTheBanner()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Dora"))
			{
				city.Send("msg_admin_sys_affiche", "([ \"msg\": \"text_1\", \"priority\": 2, ])");
				City.Wait(1);
				Assert.Null(GameObject.Find("NoticeMsgUI(Clone)"));
				city.Send("msg_admin_sys_affiche", "([ \"msg\": \"text_2\", \"priority\": 1, ])");
				city.Send("msg_admin_sys_affiche", "([ \"msg\": \"text_3\", \"priority\": 1, ])");
				City.RunUntilText("新界面/NoticeMsgUI(Clone)/cnt", "text_2");
				Assert.Single(UnityEngine.Object.FindObjectsOfType<NoticeMsgUI>());
				Transform cnt = GameObject.Find("/新界面/NoticeMsgUI(Clone)/cnt").transform;
				float x = cnt.localPosition.x;
				City.Wait(1);
				Assert.InRange(x - cnt.localPosition.x, 1, 40);
				City.RunUntilText("新界面/NoticeMsgUI(Clone)/cnt", "text_3");
				City.RunUntil(() => GameObject.Find("NoticeMsgUI(Clone)") == null);
				Assert.Empty(city.Errors);
			}
		});
	}

	// With a local announcement (StreamingAssets/Announcement.txt), the pop-up opens after the
	// login under the root Model with an item an element, and its button closes it.
	[Fact]
	public void LocalAnnouncementShowsAfterLoginAndCloses()
	{
		City.Isolated(() =>
		{
			string xml = "<Announcement><Item Type=\"Title\" Height=\"0\"><Label>text_1</Label></Item><Item Type=\"Content\" Height=\"40\"><Label>text_2</Label></Item></Announcement>";
			using (City city = City.Enter("Dora", null, dir => System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "Announcement.txt"), xml)))
			{
				City.RunUntil(() => GameObject.Find("/Model/Announcement(Clone)/panel/labels/Content(Clone)") != null);
				Assert.Equal("text_1", City.Text("Model/Announcement(Clone)/panel/labels/Title(Clone)"));
				Assert.Equal("text_2", City.Text("Model/Announcement(Clone)/panel/labels/Content(Clone)"));
				City.Click("Model/Announcement(Clone)/panel/button");
				City.RunUntil(() => GameObject.Find("/Model/Announcement(Clone)") == null);
				Assert.Empty(city.Errors);
			}
		});
	}
}
