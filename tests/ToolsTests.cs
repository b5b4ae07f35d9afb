using Logic;
using UnityEngine;
using Xunit;

// The formulas the screens ask ScriptM for, the GM and debug windows, the combat preview
// scene and the [ExecuteInEditMode] components under the frame loop.
public class ToolsTests
{
	const string Sacrifice = City.FullScreen + "ui_PetSacrificeUI(Clone)/";

	// Presses (or types into) what OnGUI drew at path, once it is drawn, as the start program's
	// click and type do.
	static void Gui(string path, string text = null)
	{
		City.RunUntil(() => Start.Commands.FindGui(path) != null);
		Host.PressGui(Start.Commands.FindGui(path), text);
		City.Wait(0.1f);
	}

	// Pet training (the pets character, from 聚魂) asks the upgrade formulas once both slots
	// hold a pet: the fighter shows its gains, the cost shows free, and the upgrade is sent; the
	// fighter then shows its new growth.
	[Fact]
	public void PetTrainingAsksTheUpgradeFormulas()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Petra", "new_char_pets.txt"))
			{
				City.Click(City.MainMenuPanel + "grid/聚魂");
				City.RunUntil(() => GameObject.Find("ui_EvocationUI(Clone)/new/InfoPanel(Clone)") != null);
				City.Click(City.FullScreen + "ui_EvocationUI(Clone)/new/Grid/0");
				City.Click(City.FullScreen + "ui_EvocationUI(Clone)/new/InfoPanel(Clone)/Buttons/Button3");
				City.RunUntil(() => GameObject.Find("ui_PetSacrificeUI(Clone)/Grid/0(Clone)") != null);
				City.Wait(0.5f);
				UICamera.Drag(City.Find(Sacrifice + "Grid/0"), new Vector2(50, 0), City.Find(Sacrifice + "Fighter"));
				UICamera.Drag(City.Find(Sacrifice + "Grid/0(Clone)#1"), new Vector2(50, 0), City.Find(Sacrifice + "Sacrificer"));
				City.Wait(0.5f);
				Assert.Equal("[ffc75a]ScrollInfoPanel_1", City.Text(Sacrifice + "cost/price"));
				Assert.StartsWith("PetSacrificeItem_23", City.Text(Sacrifice + "Fighter/data/name"));
				City.Click(Sacrifice + "InfoPanel(Clone)/Buttons/Button1");
				City.Confirm();
				city.Received("CMD_UPGRADE_PET");
				City.RunUntilText(Sacrifice + "Fighter/data/name", "PetSacrificeItem_30 [d9d9d9]text_2601 [d9d9d9] 4");
				Assert.Empty(city.Errors);
			}
		});
	}

	// The rules taken from the formulas beside them: a camp skill's first level at its own
	// alliance level (the price tier of CALC_CAMP_SKILL_COST) and level n+1 at n+1, the library
	// floors by SkillShopM.needLevel, a skill level's user level by CALC_SKILL_REQUIRE_USER_LEVEL's
	// rule.
	[Fact]
	public void FormulasFollowTheRulesBesideThem()
	{
		Assert.True(ScriptM.Formula<bool>("CAN_STUDY_CAMP_SKILL", 1, 2, 0));
		Assert.False(ScriptM.Formula<bool>("CAN_STUDY_CAMP_SKILL", 4, 6, 0));
		Assert.True(ScriptM.Formula<bool>("CAN_STUDY_CAMP_SKILL", 5, 6, 0));
		Assert.False(ScriptM.Formula<bool>("CAN_STUDY_CAMP_SKILL", 3, 1, 3));
		Assert.True(ScriptM.Formula<bool>("CAN_STUDY_CAMP_SKILL", 4, 6, 3));
		Assert.Equal(0, ScriptM.Formula<int>("CALC_SCALABLE_LAYERS", 59));
		Assert.Equal(2, ScriptM.Formula<int>("CALC_SCALABLE_LAYERS", 65));
		Assert.Equal(6, ScriptM.Formula<int>("CALC_SCALABLE_LAYERS", 90));
		Assert.Equal(1, ScriptM.Formula<int>("CALC_USER_LEVEL_BY_SKILL", 1, 1));
		Assert.Equal(21, ScriptM.Formula<int>("CALC_USER_LEVEL_BY_SKILL", 2, 3));
		Assert.Equal(57, ScriptM.Formula<int>("CALC_USER_LEVEL_BY_SKILL", 20, 5));
	}

	// A GM account's character (privilege 100 from msg_grant_cmd_list) gets the GM button; its
	// window forbids the typed player to speak. DebugWindow, its flag set, draws its button and its
	// commands (clearing the baggage).
	[Fact]
	public void GmForbidsSayingAndDebugWindowSendsItsCommands()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Gina", "new_char_gm.txt"))
			{
				Gui("GM/GM功能");
				Gui("GM/禁言");
				Gui("GM/field1", "Bob");
				Gui("GM/禁言");
				city.Received("CMD_ADMIN_FORBID_SAY ([\"name\":\"Bob\",\"duration\":10000,])");

				DebugWindow debug = GameObject.Find("DebugWindow").GetComponent<DebugWindow>();
				typeof(DebugWindow).GetField("enableDebug", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(debug, true);
				Gui("DebugWindow/GD");
				Gui("DebugWindow/清空包裹");
				city.Received("CMD_DEBUG_CLEAR_BAGGAGE");
				Assert.Empty(city.Errors);
			}
		});
	}

	// The [ExecuteInEditMode] parts of a scene run under the frame loop as in the player: a room
	// of the Instance scene's stage map (InstanceRoom) keeps the bounds its file saved, as its editor
	// pass (the bounds of its textures, none here) is for the editor only.
	[Fact]
	public void EditModePartsRunTheirPlayPassInTheInstance()
	{
		City.Isolated(() =>
		{
			using (City city = City.Enter("Wanda", "new_char_worldmap.txt"))
			{
				City.OpenWorldMap("MainMap/StormPlain");
				City.Click(City.WorldMap + "MainMap/StormPlain");
				City.RunUntil(() => GameObject.Find("ui_InstancePanel2(Clone)/Items/6") != null);
				City.Click(City.FullScreen + "ui_InstancePanel2(Clone)/InfoPanel(Clone)/Buttons/Button1");
				City.RunUntil(() => InstanceUserMoveController.CheckMove(false));
				City.Wait(1);
				InstanceRoom room = City.Find("Map/格子/格子元素/101002").GetComponent<InstanceRoom>();
				Assert.Equal(0.8f, room.W);
				Assert.Empty(city.Errors);
			}
		});
	}

	// The combat preview scene (as --scene CombatView starts it) puts the fighters of
	// combatview.txt on the fake battlefield, and its toolbar's 播放 plays the round's skill between
	// them: the first defender's damage number shows, the second dodges.
	[Fact]
	public void CombatPreviewPlaysASkillBetweenItsFighters()
	{
		City.Isolated(() =>
		{
			using (City city = new City())
			{
				Start.Scenes.Begin("CombatView");
				City.RunUntil(() => GameObject.Find("/defenser/2/(2_2)") != null && GameObject.Find("/attacker/2/(1_2)") != null);
				Gui("CombatView/播放");
				City.RunUntil(() => GameObject.Find("/CloseUpCamera/bloods").GetComponentInChildren<BloodController>() != null);
				City.RunUntil(() => GameObject.Find("/defenser/2").GetComponent<DodgeCtr>() != null);
				Assert.Equal("Combat", Application.loadedLevelName);
				Assert.Empty(city.Errors);
			}
		});
	}
}
