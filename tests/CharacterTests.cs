using Logic;
using UnityEngine;
using Xunit;

// The character screens, each opened by its button from the city with the character of
// stubs/Server/new_char_character.txt (items, totems, materials, skills).
public class CharacterTests
{
	const string Bag = City.FullScreen + "ui_Baggage(Clone)";
	const string Smith = "新界面/ui_BlackSmith(Clone)";

	static City Open(string button, string screen)
	{
		City city = City.Enter("Amy", "new_char_character.txt");
		City.Click(button);
		City.RunUntil(() => GameObject.Find("/" + screen) != null);
		City.Wait(1);
		return city;
	}

	// A click, and the frames of half a second in which the screen answers it.
	static void Tap(string path)
	{
		City.Click(path);
		City.Wait(0.5f);
	}

	static void Button(string screen, int index)
	{
		Tap(screen + "/InfoPanel(Clone)/Buttons/Button" + index);
	}

	// The weapon goes to its slot, a sold item pays its price, the key can't be used on oneself,
	// a soul stone decomposed leaves the stack, the key's three compose and leave the bag, the
	// stones' use asks first and sends nothing.
	[Fact]
	public void BaggageEquipsSellsAndUses()
	{
		City.Isolated(() =>
		{
			using (City city = Open("UIRoot/界面/RightMenu/equip", Bag))
			{
				Tap(Bag + "/Bag/Grid/item");
				Button(Bag, 2);
				City.RunUntil(() => City.Find(Bag + "/Equip/Player/weapon").GetComponent<BaggageEquipItem>().rid == "i3001");
				Tap(Bag + "/Bag/Grid/item(Clone)#3");
				Button(Bag, 1);
				City.RunUntil(() => ME.user.Query<int>("money") == 2000010);
				Assert.Equal("*4", City.Text(Bag + "/Bag/Grid/item(Clone)#3/amount"));
				Tap(Bag + "/Bag/Grid/item(Clone)#1");
				Button(Bag, 1);
				Assert.Equal("BaggageContainerUI_20", City.Text(City.Message));
				Tap(Bag + "/Bag/Grid/item(Clone)#2");
				Button(Bag, 2);
				Tap("Model/BuyInputDialog(Clone)/confirm");
				City.RunUntilText(Bag + "/Bag/Grid/item(Clone)#2/amount", "*11");
				Tap(Bag + "/Bag/Grid/item(Clone)#1");
				Button(Bag, 2);
				City.RunUntilText(Bag + "/Bag/Grid/item(Clone)#1/amount", "*11");
				Tap(Bag + "/Bag/Grid/item(Clone)#1");
				Button(Bag, 1);
				City.RunUntil(() => City.Shows("Model/boolDialog(Clone)/content"));
				Assert.DoesNotContain("gs <- CMD_APPLY", city.ServerLog);
				Assert.Empty(city.Errors);
			}
		});
	}

	// A totem that arrives before a slot is clicked shows; the weapon's totem goes up and its
	// bonus is taken; the clothes' reaching 30 shows the icon dialog; the head's, at the player's
	// level, can't go up.
	[Fact]
	public void TotemUpgradesAndGivesItsBonus()
	{
		City.Isolated(() =>
		{
			using (City city = Open("UIRoot/界面/RightMenu/equip", Bag))
			{
				Tap(Bag + "/Equip/switch");
				city.Send("msg_object_updated", "([ \"rid\": \"u100001\", \"dbase\": ([ \"totem\": ([ \"0-0-0\": 40, \"0-0-1\": 30, \"0-0-2\": 29, \"0-0-3\": 5, ]), ]), ])");
				City.RunUntil(() => City.Shows(Bag + "/Equip/Totem/amulet"));
				Tap(Bag + "/Equip/Totem/weapon");
				Button(Bag, 1);
				City.RunUntil(() => City.Text(Bag + "/Equip/Totem/weapon/level") == "[ffc75a]+41");
				Button(Bag, 2);
				city.Received("CMD_GET_TOTEM_BONUS ([\"target_rid\":\"u100001\",\"pos\":\"0-0-0\",])");
				Tap(Bag + "/Equip/Totem/clothes");
				Button(Bag, 1);
				City.RunUntilText("Model/msgIconDialog(Clone)/title", "BaggageTotemContainer_17");
				Tap(Bag + "/Equip/Totem/head");
				Button(Bag, 1);
				Assert.Equal("BaggageTotemContainer_6 head", City.Text(City.Message));
				city.Send("msg_object_updated", "([ \"rid\": \"u100001\", \"dbase\": ([ \"totem_chip\": 0, ]), ])");
				City.RunUntil(() => ME.user.Query<int>("totem_chip") == 0);
				System.Threading.Thread.Sleep(5000); // the code takes no upgrade within 5 s of the last
				Tap(Bag + "/Equip/Totem/weapon");
				Button(Bag, 1);
				City.RunUntilText("Model/boolDialog(Clone)/content", "BaggageTotemContainer_4");
				Assert.Empty(city.Errors);
			}
		});
	}

	// The weapon's remould button opens the blacksmith; each tab's action changes the weapon (a
	// refine spends the degree, the next row wants more), a second gem is refused.
	[Fact]
	public void BlacksmithIdentifiesEnchantsRefinesAndSockets()
	{
		City.Isolated(() =>
		{
			using (City city = Open("UIRoot/界面/RightMenu/equip", Bag))
			{
				Tap(Bag + "/Bag/Grid/item");
				Button(Bag, 3);
				City.RunUntil(() => GameObject.Find("/" + Smith + "/Panel/Identify/Grid/Row(Clone)") != null);
				Tap(Smith + "/Panel/Identify/Grid/Row(Clone)/Button");
				City.RunUntil(() => City.Text(Smith + "/Panel/Identify/Grid/Row(Clone)/Desc") == "[ffc75a]BlackSmith_16 text_2407 6");
				Tap(Smith + "/CMenu/Tag2");
				Tap(Smith + "/Panel/Enchant_ixrinia/Mats/Grid/0/Item0");
				Button(Smith + "/Panel", 1);
				City.RunUntil(() => ME.user.Query<int>("blacksmith_enchant/2") == 11);
				Tap(Smith + "/CMenu/Tag3");
				Tap(Smith + "/Panel/Refine/Grid/Row(Clone)/Button");
				City.RunUntilText(Smith + "/Panel/Refine/Grid/Row(Clone)/Desc", "[ffc75a]EquipRefineUI_3 10");
				Assert.Equal("[8e8e8e]EquipRefineUI_4 20", City.Text(Smith + "/Panel/Refine/Grid/Row(Clone)#2/Desc"));
				Tap(Smith + "/CMenu/Tag4");
				Tap(Smith + "/Panel/Enchase_ixrinia/Mats/Grid/Row(Clone)/Item0");
				Button(Smith + "/Panel", 1);
				City.RunUntil(() => GameObject.Find("/" + Smith + "/Panel/Enchase_ixrinia/Gem/Color") != null);
				Tap(Smith + "/Panel/Enchase_ixrinia/Mats/Grid/Row(Clone)/Item0");
				Button(Smith + "/Panel", 1);
				Assert.Equal("BlackSmith_12", City.Text(City.Message));
				Assert.Empty(city.Errors);
			}
		});
	}

	// The alchemy NPC button shows the materials, fewer than ten don't compose, ten composed are
	// spent; a box bought shows what it held, a gamble is sent.
	[Fact]
	public void AlchemyWorkshopShowsTheMaterials()
	{
		City.Isolated(() =>
		{
			const string Mat = City.FullScreen + "ui_EnchantMat(Clone)/Panel";
			using (City city = Open("新界面/ui_PhoneNpcButton(Clone)/炼金坊", Mat))
			{
				Assert.Equal("12", City.Text(Mat + "/Mats/Grid/Row(Clone)/Item0/Amount"));
				Assert.Equal("3", City.Text(Mat + "/Mats/Grid/Row(Clone)/Item1/Amount"));
				Tap(Mat + "/Mats/Grid/Row(Clone)/Item1");
				Button(Mat, 1);
				Assert.Equal("BlackSmith_9 10", City.Text(City.Message));
				Tap(Mat + "/Mats/Grid/Row(Clone)/Item0");
				Button(Mat, 1);
				Tap("Model/BuyInputDialog(Clone)/confirm");
				City.RunUntilText(Mat + "/Mats/Grid/Row(Clone)/Item0/Amount", "2");
				Tap(Mat + "/Money");
				Tap("Model/ui_OptionDialog(Clone)/btn1");
				City.RunUntilText("Model/AnimationRewardDialog(Clone)/grid/item(Clone)/Label", "[46bfb8]text_2421");
				Tap("Model/AnimationRewardDialog(Clone)/close");
				Tap(Mat + "/Vip");
				Tap("Model/ui_OptionDialog(Clone)/btn1");
				city.Received("CMD_ENCHANT_GAMBLE ([\"type\":\"free\",])");
				Assert.Empty(city.Errors);
			}
		});
	}

	// The attributes show the character's values; a portrait too dear asks for a top-up, one
	// bought becomes the player's.
	[Fact]
	public void AttributesAndPortraitShop()
	{
		City.Isolated(() =>
		{
			const string Attr = City.FullScreen + "ui_Attribute(Clone)";
			const string Shop = City.FullScreen + "ui_PortraitShop(Clone)";
			using (City city = Open("UIRoot/界面/RightMenu/attrib", Attr))
			{
				City.RunUntil(() => City.Text(Attr + "/str/value") == "25");
				Tap(Attr + "/Portrait/InitIcon");
				City.RunUntil(() => GameObject.Find("/" + Shop + "/Grid/Item(Clone)") != null);
				Tap(Shop + "/Grid/Item(Clone)#2/Ob/Buy");
				Assert.Equal("MenuFactory_1", City.Text("Model/boolDialog(Clone)/tip"));
				Tap(Shop + "/Grid/Item(Clone)/Ob/Buy");
				City.Confirm();
				City.RunUntil(() => PortraitM.GetMyId() == 30001);
				Assert.Empty(city.Errors);
			}
		});
	}

	// A skill point learns a level, a degrade gives it back (the icon's level follows), none
	// left gives the message; the pet's skill goes a level up with its upgrade card.
	[Fact]
	public void SkillsLearnAndDegrade()
	{
		City.Isolated(() =>
		{
			const string Skill = City.FullScreen + "ui_SkillPanel(Clone)";
			using (City city = Open("UIRoot/界面/RightMenu/skill", Skill))
			{
				Button(Skill + "/Panel", 1);
				City.RunUntil(() => ME.user.GetSkill(20101) == 2);
				Assert.Equal("2", City.Text(Skill + "/Phyical/S0/Level"));
				Tap(Skill + "/Phyical/S1");
				Button(Skill + "/Panel", 2);
				City.RunUntil(() => ME.user.GetSkill(20102) == 1 && ME.user.Query<int>("skill_point") == 1);
				Assert.Equal("1", City.Text(Skill + "/Phyical/S1/Level"));
				Button(Skill + "/Panel", 1);
				City.RunUntil(() => ME.user.GetSkill(20102) == 2);
				Button(Skill + "/Panel", 1);
				Assert.Equal("SkillPanelController_1", City.Text(City.Message));
				Tap("界面（上层）/Anchor/Panel/PlayerSelector/first/2");
				Assert.Equal("1", City.Text(Skill + "/Pet/Passive/P0/Level"));
				Button(Skill + "/Panel", 1);
				City.Confirm();
				city.Received("CMD_OPER_PET_SKILL ([\"oper_type\":\"upgrade\",\"pet_rid\":\"pet1\",\"skill_id\":11,])");
				City.RunUntilText(Skill + "/Pet/Passive/P0/Level", "2");
				Assert.Empty(city.Errors);
			}
		});
	}
}
