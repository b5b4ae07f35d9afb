using Logic;
using UnityEngine;
using Xunit;

// The pets, run from the city with the character of stubs/Server/new_char_pets.txt: two
// pets (pet1 in the formation), the tavern's pets 6101 and 6102, its elite 6104 (with a bloodline)
// and 6105, the locked hero 6103 and an extra skill book.
public class PetsTests
{
	const string Store = City.FullScreen + "ui_PetStore(Clone)/";

	static City Enter()
	{
		return City.Enter("Petra", "new_char_pets.txt");
	}

	// Yes to the yes/no dialog that a click opened, until it has closed.
	static void Yes()
	{
		City.Confirm();
		City.RunUntil(() => GameObject.Find("boolDialog(Clone)") == null);
	}

	// RightMenu's formation button opens the pet store; a pet out of the full formation fights
	// in place of pet1, and the fighter dragged onto an empty pet slot rests there (CmdEmbattle 0
	// and CmdSwitchProperty); the fighting slots and the PlayerSelector follow the formation.
	[Fact]
	public void PetStoreChangesTheFormation()
	{
		City.Isolated(() =>
		{
			using (City city = Enter())
			{
				City.Click("UIRoot/界面/RightMenu/zhanZhen");
				City.RunUntilText(Store + "Grid/0(Clone)#1/name", "[46bfb8]text_2602");
				Assert.Equal("[d9d9d9]text_2601", City.Text(Store + "Fighters/2/name"));
				City.Click(Store + "Grid/0(Clone)#1");
				City.Click(Store + "InfoPanel(Clone)/Buttons/Button1");
				city.Received("CMD_FORMATION_EXCHANGE ([\"src_rid\":\"pet2\",\"dst_rid\":\"pet1\",])");
				City.RunUntilText(Store + "Fighters/2/name", "[46bfb8]text_2602");
				Assert.Equal("pet2", PlayerSelector.singleton.playerIcons[1].rid);

				UICamera.Drag(City.Find(Store + "Fighters/2"), new Vector2(50, 0), City.Find(Store + "Grid/0(Clone)#2"));
				city.Received("CMD_EMBATTLE ([\"target_rid\":\"pet2\",\"pos\":0,])");
				city.Received("CMD_SWITCH_PROPERTY ([\"property_address\":\"pet2@gs\",\"to_pos\":\"2-0-2\",])");
				City.RunUntilText(Store + "Fighters/2/name", "");
				City.RunUntilText(Store + "Grid/0(Clone)#2/name", "[46bfb8]text_2602");
				Assert.Empty(city.Errors);
			}
		});
	}

	// MainMenu's 招募 opens the tavern with its pets; recruiting one marks it and the pet joins
	// the baggage; the elite pet's bloodline is extracted for its blue souls. The wilderness hero
	// (RecruitedHeroUI.Show, as its site's button calls it) is unlocked, and recruiting it without
	// the soul points it costs gives the code's message.
	[Fact]
	public void TavernRecruitsAndTheHeroIsSubdued()
	{
		City.Isolated(() =>
		{
			using (City city = Enter())
			{
				string tavern = City.FullScreen + "ui_PetRecruitUI(Clone)/";
				City.Click(City.MainMenuPanel + "grid/招募");
				City.RunUntilText(tavern + "Slots/1/price", "[d9d9d9]40");
				Assert.Equal("[d9d9d9]text_2601", City.Text(tavern + "Slots/0/name"));
				City.Click(tavern + "Slots/1");
				City.Click(tavern + "InfoPanel(Clone)/Buttons/Button1");
				city.Received("CMD_RECRUIT_PET ([\"id\":6102,])");
				City.RunUntil(() => ME.user.baggage.GetCarryByPos("2-0-2") != null && GameObject.Find("ui_PetRecruitUI(Clone)/Slots/1/recruited") != null);
				City.Click(tavern + "elite");
				City.RunUntil(() => City.Shows(tavern + "Skills/lineage"));
				City.Click(tavern + "Skills/lineage");
				City.Click(tavern + "InfoPanel(Clone)/Buttons/Button3");
				city.Received("CMD_LINEAGE_EXTRACT ([\"id\":6104,])");
				City.RunUntilText(tavern + "bsp", "[46bfb8]10");
				City.Click(tavern + "InfoPanel(Clone)/Buttons/Button0");
				City.RunUntil(() => GameObject.Find("ui_PetRecruitUI(Clone)") == null);

				RecruitedHeroUI.Show(6103, true);
				string hero = City.FullScreen + "HeroRecruitUI/InfoPanel(Clone)/";
				City.RunUntilText(hero + "Text/Label", "text_2617");
				City.Click(hero + "Buttons/Button1");
				Yes();
				city.Received("CMD_ACTIVATE_MOOR_PET ([\"pet_id\":6103,])");
				City.RunUntilText(hero + "Text/Label", "text_2615");
				City.Click(hero + "Buttons/Button1");
				Yes();
				City.RunUntilText(City.Message, "RecruitedHeroUI_16 RecruitedHeroUI_12");
				Assert.DoesNotContain("CMD_RECRUIT_PET ([\"id\":6103", city.ServerLog);
				Assert.Empty(city.Errors);
			}
		});
	}

	// Evocation's sacrifice button opens pet training; growth (the demon city's extras button on
	// its sublime floor) sublimes a pet; evaluation (the skill panel's button of the pet's evaluation
	// icon) raises a pet's rank, visits the oracle once a day and gives it a gem gift; the extra
	// skills (the bag's skill book used on a fighting pet, refused while the pet is blue) put the
	// book's skill in place of one of the pet's.
	[Fact]
	public void PetsAreTrainedEvaluatedGrownAndGivenSkills()
	{
		City.Isolated(() =>
		{
			using (City city = Enter())
			{
				City.Click(City.MainMenuPanel + "grid/聚魂");
				City.RunUntil(() => GameObject.Find("ui_EvocationUI(Clone)/new/InfoPanel(Clone)") != null);
				City.Click(City.FullScreen + "ui_EvocationUI(Clone)/new/Grid/0");
				City.Click(City.FullScreen + "ui_EvocationUI(Clone)/new/InfoPanel(Clone)/Buttons/Button3");
				City.RunUntilText(City.FullScreen + "ui_PetSacrificeUI(Clone)/Grid/0(Clone)#1/name", "[46bfb8]text_2602");

				City.OpenWorldMap("Tabs/Hell");
				City.Click(City.WorldMap + "Tabs/Hell");
				City.RunUntil(() => City.Shows(City.WorldMap + "HellMap/DemonCity"));
				City.Click(City.WorldMap + "HellMap/DemonCity");
				City.RunUntil(() => City.Shows(City.FullScreen + "ui_DemonCity(Clone)/Extras"));
				City.Click(City.FullScreen + "ui_DemonCity(Clone)/Extras");
				City.RunUntilText("新界面/ui_PetGrowth(Clone)/Grid/0(Clone)#1/name", "[46bfb8]text_2602");
				City.Click("新界面/ui_PetGrowth(Clone)/Grid/0(Clone)#1");
				City.Click("新界面/ui_PetGrowth(Clone)/growth");
				city.Received("CMD_PET_SUBLIME ([\"pet_rid\":\"pet2\",])");
				City.RunUntilText("新界面/ui_PetGrowth(Clone)/label3", "[ffc75a]PetGrowth_6 8");
				City.Click("新界面/ui_PetGrowth(Clone)/InfoPanel(Clone)/Buttons/Button0");
				City.RunUntil(() => GameObject.Find("ui_PetGrowth(Clone)") == null);

				string eval = City.FullScreen + "ui_PetEvaluation(Clone)/";
				string skill = City.FullScreen + "ui_SkillPanel(Clone)/";
				City.Click("UIRoot/界面/RightMenu/skill");
				City.RunUntil(() => City.Shows("界面（上层）/Anchor/Panel/PlayerSelector/first/2"));
				City.Click("界面（上层）/Anchor/Panel/PlayerSelector/first/2");
				City.RunUntil(() => City.Shows(skill + "Pet/Evaluate"));
				City.Click(skill + "Pet/Evaluate");
				City.Click(skill + "Panel/InfoPanel(Clone)/Buttons/Button1");
				City.RunUntilText(eval + "Grid/0/name", "[d9d9d9]text_2601");
				City.Click(eval + "Grid/0");
				City.Click(eval + "InfoPanel(Clone)/Buttons/Button1");
				city.Received("CMD_PET_EVALUATE ([\"pet_rid\":\"pet1\",])");
				City.RunUntilText(eval + "name", "text_2601（★☆）");
				City.Click(eval + "see/bg");
				city.Received("CMD_VISIT_ORACLE");
				City.RunUntil(() => ME.user.Query<int>("visit_time") == 1);
				City.Click(eval + "see/bg");
				City.RunUntilText(City.Message, "PetEvaluation_4");
				City.Click(eval + "gift/bg");
				city.Received("CMD_GIFT_ORACLE");
				City.RunUntilText(eval + "InfoPanel(Clone)/Attribs/oracle_friendly/Num", "20");

				string bag = City.FullScreen + "ui_Baggage(Clone)/";
				city.Send("msg_object_updated", "([ \"rid\": \"" + ME.GetRid() + "\", \"dbase\": ([ \"formation\": ({ \"" + ME.GetRid() + "\", \"pet2\", }), ]), ])");
				City.Click("UIRoot/界面/RightMenu/equip");
				City.RunUntil(() => City.Shows(bag + "Bag/Grid/item") && PlayerSelector.singleton.playerIcons[1].rid == "pet2");
				City.Click("界面（上层）/Anchor/Panel/PlayerSelector/first/2");
				City.Click(bag + "Bag/Grid/item");
				City.Wait(0.5f);
				City.Click(bag + "InfoPanel(Clone)/Buttons/Button2");
				City.RunUntilText(City.Message, "BaggageContainerUI_35");
				city.Send("msg_object_updated", "([ \"rid\": \"pet2\", \"dbase\": ([ \"color\": 195, ]), ])");
				City.RunUntil(() => Rid.FindObjectByRid("pet2").Query<int>("color") == 195);
				City.Click(bag + "InfoPanel(Clone)/Buttons/Button2");
				City.RunUntilText("新界面/ui_PetExSkill(Clone)/2/Name", "[46bfb8]text_2619");
				Assert.Equal("[ffc75a]text_2620", City.Text("新界面/ui_PetExSkill(Clone)/0/Name"));
				City.Click("新界面/ui_PetExSkill(Clone)/replace2");
				Yes();
				city.Received("CMD_ADD_PET_EX_SKILL ([\"pet_rid\":\"pet2\",\"item_rid\":\"book1\",\"second_ex_skill_id\":3,])");
				City.RunUntil(() => Rid.FindObjectByRid("book1") == null);
				Assert.Empty(city.Errors);
			}
		});
	}

	// MainMenu's 聚魂 asks for the evocation info and opens evocation; a summons of white souls
	// shows the souls won, a batch of ten without the money gives the code's message, and the soul
	// exchange changes the counts.
	[Fact]
	public void EvocationSummonsAndExchangesSouls()
	{
		City.Isolated(() =>
		{
			using (City city = Enter())
			{
				string evo = City.FullScreen + "ui_EvocationUI(Clone)/new/";
				City.Click(City.MainMenuPanel + "grid/聚魂");
				city.Received("CMD_REQUEST_EVOCATION_INFO");
				City.RunUntilText(evo + "gather/sp", "[d9d9d9]50");
				City.Click(evo + "gather/white");
				City.RunUntil(() => GameObject.Find("ui_OptionDialog(Clone)") != null);
				City.Click("Model/ui_OptionDialog(Clone)/btn1");
				city.Received("CMD_DO_EVOCATION_NEW ([\"attrib\":\"sp\",\"fast_mode\":0,])");
				City.RunUntilText("Model/AnimationRewardDialog(Clone)/grid/item(Clone)#2/Label", "AnimationRewardDialog_6 [46bfb8] text_2606 2");
				Assert.Equal("AnimationRewardDialog_6 [d9d9d9] text_2605 10", City.Text("Model/AnimationRewardDialog(Clone)/grid/item(Clone)/Label"));
				City.Click("Model/AnimationRewardDialog(Clone)/close");

				City.Click(evo + "gather/white");
				City.RunUntil(() => GameObject.Find("ui_OptionDialog(Clone)") != null);
				City.Click("Model/ui_OptionDialog(Clone)/btn2");
				City.RunUntilText(City.Message, "Evocation_New_M");

				City.Click(evo + "InfoPanel(Clone)/Buttons/Button1");
				City.Click(evo + "convert/w2b1");
				city.Received("CMD_SP_EXCHANGE ([\"attrib\":\"sp\",\"times\":1,])");
				City.RunUntilText(evo + "convert/bsp", "[46bfb8]21");
				Assert.Empty(city.Errors);
			}
		});
	}
}
