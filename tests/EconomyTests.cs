/*
 * Each test enters the city in isolation with a character file, clicks through a screen by object
 * paths, and waits with RunUntil until the labels show the server's answer. It then checks the
 * request log and that no errors were recorded. City.Click and City.Text take paths without a
 * leading slash, while GameObject.Find is given "/" plus the same path. Money is always read from
 * the player bar's label, colour markup included.
 */
using System.Collections.Generic;
using Logic;
using UnityEngine;
using Xunit;

// The economy: the shop's purchases and the bank's exchange change the money the server
// answers, the VIP gift and rebate are claimed once, a top-up from its screen ends unpaid.
public class EconomyTests
{
	const string Shop = City.FullScreen + "ui_MysticalShop(Clone)/";
	/// <summary>
	/// The tests compare this label's whole text, for example "[b6ff83]7000[-]", not just the
	/// number.
	/// </summary>
	const string Money = "UIRoot/界面/Player/ani/money";
	/// <summary>
	/// Prefix of the yes/no dialog; its "tip" label holds the prompt that the gem-short purchase
	/// waits for.
	/// </summary>
	const string Dialog = "Model/boolDialog(Clone)/";

	[Fact]
	public void ShopSellsForTheServersMoneyAndSendsTooLittleGemToTopUp()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Amy", "new_char_economy.txt"))
			{
				City.Click(City.MainMenuPanel + "grid/商城");
				City.RunUntil(() => GameObject.Find("/" + Shop + "grid/item(Clone)/goods") != null);
				Assert.Equal("[d9d9d9]5000", City.Text(Shop + "grid/item(Clone)#1/goods/price2/money"));
				City.Click(Shop + "grid/item(Clone)#1/buy");
				City.Confirm();
				// Waits both for the new money and for the dialog to close, so the following steps
				// start with no dialog open.
				City.RunUntil(() => City.Text(Money) == "[b6ff83]7000[-]" && GameObject.Find("boolDialog(Clone)") == null);
				// The first item of the attrib list is sent as index 0, while its path uses the #1
				// suffix.
				Assert.Contains("CMD_BUY_ITEM ([\"cookie\":1,\"type\":\"attrib\",\"index\":0,])", city.ServerLog);

				// the activity goods: a good's info names its item type; one bought takes its price and one
				// of the five left
				city.Send("msg_notify_activity_shop", "([\"activity_info\":([\"sale\":([\"start_time\":0,\"end_time\":0,]),]),])");
				City.RunUntil(() => City.Shows(Shop + "按钮/活动按钮"));
				City.Click(Shop + "按钮/活动按钮");
				// The amount label starts at 5, the stock left of this activity good.
				City.RunUntilText(Shop + "grid/item(Clone)#1/goods/amount", "[46bfb8]5");
				City.Click(Shop + "grid/item(Clone)#1");
				// The info text is compared with its line breaks removed, and only by its start.
				City.RunUntil(() => City.Text(Shop + "InfoPanel(Clone)/Text/Label").Replace("\n", "").StartsWith("PropertyDescM_26 [d9d9d9] text_19 text_38PropertyDescM_34"));
				City.Click(Shop + "grid/item(Clone)#1/buy");
				City.Confirm();
				// Money falls from 7000 to 5000 here, so the activity good costs 2000.
				City.RunUntil(() => City.Text(Money) == "[b6ff83]5000[-]" && GameObject.Find("boolDialog(Clone)") == null);
				City.RunUntilText(Shop + "grid/item(Clone)#1/goods/amount", "[46bfb8]4");
				// the server's refresh: the shop fetches its lists again
				city.Send("msg_notify_shop_refreshed", "([\"refresh_time\":2,\"new_flag\":1,])");
				// Split gives one piece more than there are matches, so a Length of 5 means four
				// CMD_FETCH_SHOP_LIST requests in the log so far, counting those sent before the
				// refresh.
				City.RunUntil(() => city.ServerLog.Split("gs <- CMD_FETCH_SHOP_LIST").Length == 5);
				City.Wait(1);

				// 500 gems: the code's top-up prompt, whose confirm opens the top-up screen
				City.Click(Shop + "按钮/属性按钮");
				City.Click(Shop + "grid/item(Clone)#2/buy");
				City.Confirm();
				// The first Confirm accepts the purchase; the second prompt's tip reads
				// "MenuFactory_1", and its Confirm opens the top-up screen instead of buying.
				City.RunUntil(() => GameObject.Find("/" + Dialog + "tip") != null && City.Text(Dialog + "tip") == "MenuFactory_1");
				City.Confirm();
				City.RunUntil(() => GameObject.Find("/Model/ui_appstore(Clone)") != null);
				// Length - 1 counts the matches: with only the attrib purchase's CMD_BUY_ITEM in
				// the log, neither the activity purchase nor the gem-short one sent this command.
				Assert.Equal(1, city.ServerLog.Split("CMD_BUY_ITEM").Length - 1);
				Assert.Empty(city.Errors);
			}
		});
	}

	[Fact]
	public void BankExchangesGemsForMoneyOnceADayAtRankZero()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Amy", "new_char_veteran.txt"))
			{
				City.Click("新界面/ui_PhoneNpcButton(Clone)/银行");
				City.RunUntil(() => GameObject.Find("/" + City.FullScreen + "ui_BankUI(Clone)") != null);
				// Before exchanging, the screen offers 42900 money with 1 exchange left for the
				// day.
				Assert.Equal("42900", City.Text(City.FullScreen + "ui_BankUI(Clone)/get"));
				Assert.Equal("1", City.Text(City.FullScreen + "ui_BankUI(Clone)/times"));
				City.Click(City.FullScreen + "ui_BankUI(Clone)/exchange");
				City.RunUntil(() => City.Text(Money) == "[b6ff83]54900[-]");
				Assert.Equal("0", City.Text(City.FullScreen + "ui_BankUI(Clone)/times"));
				// A second click with 0 exchanges left must send nothing; the count below stays at
				// one request.
				City.Click(City.FullScreen + "ui_BankUI(Clone)/exchange");
				City.Wait(1);
				Assert.Equal(1, city.ServerLog.Split("gs <- CMD_BANK_EXCHANGE").Length - 1);
				Assert.Empty(city.Errors);
			}
		});
	}

	[Fact]
	public void VipShowsTheRanksAndClaimsTheGiftOfTheRankReached()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Amy", "new_char_economy.txt"))
			{
				string vip = City.FullScreen + "ui_Vip(Clone)/";
				City.Click(City.MainMenuPanel + "UpButtons/VIP");
				City.RunUntil(() => GameObject.Find("/" + vip + "VipPanel/grid/item(Clone)") != null);
				Assert.Equal("VIP.3", City.Text(vip + "VipPanel/grid/item(Clone)#1/level"));
				Assert.Equal("VIP.4", City.Text(vip + "VipPanel/grid/item(Clone)#2/level"));
				Assert.Equal("1000/5000", City.Text(vip + "VipPanel/title/exp"));
				// The rebate button stays hidden until the score update below.
				Assert.False(City.Shows(vip + "InfoPanel(Clone)/Buttons/Button3"));
				City.Click(vip + "InfoPanel(Clone)/Buttons/Button2");
				city.Received("CMD_GET_VIP_BONUS");
				// Once the gift count reaches 1, the claim button turns grey and the first row's
				// box shows its open sprite.
				City.RunUntil(() => VipM.GetUserGiftNum() == 1);
				Assert.True(GrayCtr.IsGray(City.Find(vip + "InfoPanel(Clone)/Buttons/Button2")));
				Assert.Equal("箱子按钮-开", City.Find(vip + "VipPanel/grid/item(Clone)#1/box").GetComponent<UISprite>().spriteName);

				// above rank 10 the rebate (bind_gem_return thousandths of the score) shows and is taken once
				city.Send("msg_object_updated", "([\"rid\":\"u100001\",\"dbase\":([\"charge_vip\":([\"level\":3,\"sum_score\":20000,\"bonus\":1,]),\"improvement\":([\"bind_gem_return\":50,]),]),])");
				City.RunUntil(() => City.Shows(vip + "InfoPanel(Clone)/Buttons/Button3"));
				Assert.Equal("VipItem_2 10", City.Text(vip + "VipPanel/grid/item(Clone)#4/level"));
				City.Click(vip + "InfoPanel(Clone)/Buttons/Button3");
				City.RunUntilText("Model/rewardDialog(Clone)/rewardDialogPanel/detail", "[ffc75a]text_33 +1000\n");
				city.Received("CMD_RETURN_CHARGE_PROFIT");
				City.RunUntil(() => GrayCtr.IsGray(City.Find(vip + "InfoPanel(Clone)/Buttons/Button3")));
				// with no global bonus stored, the header and the rebate read it as 0
				city.Send("msg_object_updated", "([\"rid\":\"u100001\",\"dbase\":([\"charge_vip\":([\"level\":3,\"sum_score\":20000,\"bonus\":1,\"sum_return\":1000,]),\"improvement\":0,]),])");
				City.RunUntilText(vip + "VipPanel/title/level", "VipTitle_5 0 2");
				Assert.Empty(city.Errors);
			}
		});
	}

	[Fact]
	public void TopUpFromThePlayerBarEndsUnpaidAndTheServersChargeShowsChargeAfter()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Amy", "new_char_economy.txt"))
			{
				List<string> log = new List<string>();
				// Collects every logged text, so the failed store purchase can be found in it.
				Debug.Logged += (type, text) => log.Add(text);
				City.Click("UIRoot/界面/Player/ani/right/charge");
				City.RunUntil(() => GameObject.Find("/Model/ui_appstore(Clone)") != null);
				Assert.Equal("150", City.Text("Model/ui_appstore(Clone)/rmb6/amount2"));
				City.Click("Model/ui_appstore(Clone)/rmb6");
				City.RunUntil(() => GameObject.Find("/Model/ui_appstore(Clone)") == null);
				Assert.Contains("purchaseFailedEvent: no store on this device: sku1 is not paid", log);
				// The failed purchase leaves the gems at 300.
				Assert.Equal(300, ME.user.QueryGem());

				city.Send("MSG_NOTIFY_CHARGE_VIP", "([\"gem\":100,\"vip_score\":100,])");
				City.RunUntil(() => GameObject.Find("/Model/ui_ChargeAfter(Clone)/vip") != null);
				// LabelFrom reads 900, which is 100 below the 1000 VIP exp this character file
				// showed, matching the notified vip_score of 100.
				Assert.Equal("900", City.Text("Model/ui_ChargeAfter(Clone)/score/LabelFrom"));
				Assert.Equal("VIP3", City.Text("Model/ui_ChargeAfter(Clone)/vip/LabelTo"));
				Assert.Empty(city.Errors);
			}
		});
	}
}
