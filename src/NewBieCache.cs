/*
 * Chooses which resource paths to request for each tutorial step, keyed off NewBie.Step. On login,
 * if the step is 1, the paths in firstInstance are passed one by one to Cache; after that, each
 * call to Next passes the paths for the current step. The static methods share a single instance
 * and do nothing until Awake has set it. Find looks entries up in the caches dictionary by file
 * name, without folder or extension.
 */
using UnityEngine;
using System.Collections.Generic;

public class NewBieCache : MonoBehaviour {

	/// <summary>
	/// Set in Awake; every static method returns early while it is null.
	/// </summary>
	static NewBieCache instance;
	
	/// <summary>
	/// Paths requested at tutorial step 1. Next replaces this with an empty array once the step
	/// reaches 190, so a later login passes nothing.
	/// </summary>
	private string[] firstInstance = new string[] { "Models/m_npc_mz_dabl",
													"EffectPrefabs/ep_shadow",
	 												"Models/m_npc_rl02_qs",
													"Models/m_npc_mz_mfst",
													"Models/m_wp_npc_qs_002",
	 												"Models/m_npc_rl02_sjqs",
	 												"Models/m_npc_rl02_zs",
													"EffectPrefabs/InstanceEffect/ep_InstanceHoverDay",
	 												"changjing_efecs/ce_ef_map_012",
	 												"changjing_efecs/ce_ef_map_012c",
	 												"changjing_efecs/ce_ef_map_004",
	 												"changjing_efecs/ce_ef_map_014",
	 												"changjing_efecs/yun/ce_yun_2",
	 												"changjing_efecs/ce_map_ghzc_deng001",
	 												"changjing_efecs/ce_map_ghzc_deng002",
	 												"changjing_efecs/ce_ef_map_012d",
	 												"changjingtextures/background/background_instance_xxzy1",
	 												"changjingtextures/background/background_instance_xxzy2",
	 												"EffectPrefabs/ep_ef_ui_008_3",
	 												"EffectPrefabs/ep_ef_map_001",
													"prefabs/MainMenu/ui_MainMenu",
													"prefabs/MainMenu/ui_ChatUI",
													"prefabs/MainMenu/ui_RightMenu",
													"prefabs/MainMenu/ui_PlayerSelect",
													"prefabs/combat/ui_combat_magic",
													"prefabs/combat/ui/ui_CombatMapFighter",
													"prefabs/combat/ui/ui_CombatUI",
													"prefabs/combat/ui/ui_combat_skillInfo",
													"Textures/monsterHalfIcon/monsterhalficon_31004",
													"Textures/monsterHalfIcon/monsterhalficon_31006",
													"Textures/monsterHalfIcon/monsterhalficon_30026",
													"Textures/monsterHalfIcon/monsterhalficon_30082",
													"Textures/itemIcon/itemicon_exp",
													"Textures/itemIcon/itemicon_money",
	 												"model_textures/npc_mz_dabl_a",
													"Textures/monsterIcon/monstericon_30026",
													"Textures/monsterIcon/monstericon_30082",
													"Textures/monsterIcon/monstericon_31004",
													string.Empty};
	
	/// <summary>
	/// Keyed by file name only, the same way Find derives it, so two paths that end in the same
	/// name share one entry.
	/// </summary>
	Dictionary<string, Object> caches = new Dictionary<string, Object>();
	
	void Awake()
	{
        instance = this;

		// Logins at any step other than 1 request nothing here.
		Logic.ME.eventLoginOK += delegate()
		{
			if (NewBie.Step != 1) return;
			CacheStep1();
		};
	}
	
	public static void Next()
	{
		if (instance == null) return;
		
		// This is not an else branch. From step 190 on, every call first clears the list and the
		// dictionary and then still falls through to the step checks below, so at step 1700 the
		// clear runs before the paths are requested.
		if (NewBie.Step >= 190)
		{
			instance.firstInstance = new string[0];
			instance.caches.Clear();
		}
		
		if (NewBie.Step == 380)
		{
			Cache(@"prefabs/PetStore/ui_PetStore");
		}
		else if (NewBie.Step == 390)
		{
			Cache(@"prefabs/pathing/ui_WorldMapUI");
			Cache(@"Textures/WorldMapIcon/MainPath/WMI_AmazonCanyon");
			Cache(@"EffectPrefabs/ep_ef_ui_033");
			Cache(@"EffectPrefabs/ep_ef_ui_012s");
			Cache(@"EffectPrefabs/ep_ef_ui_012");
			Cache(@"prefabs/MainMenu/ui_Guide");
			Cache(@"EffectPrefabs/ep_ef_ui_027");
			Cache(@"prefabs/pathing/ui_InstancePanel2");
			Cache(@"Textures/Background/bg");
			Cache(@"Textures/InstanceIcon/AmazonCanyon_panel_0");
			Cache(@"Textures/InstanceIcon/AmazonCanyon_panel_1");
			Cache(@"Textures/InstanceIcon/AmazonCanyon_panel_2");
			Cache(@"Textures/InstanceIcon/AmazonCanyon_panel_3");
			Cache(@"Textures/InstanceIcon/AmazonCanyon_panel_4");
			Cache(@"Textures/InstanceIcon/AmazonCanyon_panel_5");
			Cache(@"Textures/InstanceIcon/AmazonCanyon_panel_6");
			Cache(@"Textures/monsterIcon/monstericon_30008");
			Cache(@"Textures/monsterIcon/monstericon_30108");
			Cache(@"Textures/monsterIcon/monstericon_30045");
			Cache(@"Textures/monsterIcon/monstericon_30037");
			Cache(@"Textures/monsterIcon/monstericon_30083");
			Cache(@"Textures/monsterIcon/monstericon_30057");
			Cache(@"Textures/monsterIcon/monstericon_30126");
			Cache(@"EffectPrefabs/ep_ef_ui_008_1");
		}
		
		
		
		else if (NewBie.Step == 1200)
		{
			Cache(@"prefabs/Baggage/ui_Baggage");
		}
		else if (NewBie.Step >= 1300 && NewBie.Step < 1400)
		{
			Cache(@"prefabs/SkillPanel/ui_SkillPanel");
		}
		else if (NewBie.Step >= 1400 && NewBie.Step < 1500)
		{
			Cache(@"prefabs/Reputation/ui_Reputation");
		}
		else if (NewBie.Step >= 1500 && NewBie.Step < 1600)
		{
			Cache(@"prefabs/lineage/ui_Lineage");
		}
		else if (NewBie.Step >= 1600 && NewBie.Step < 1700)
		{
			Cache(@"prefabs/miracle/ui_Miracle2");
		}
		else if (NewBie.Step == 1700)
		{
			Cache(@"EffectPrefabs/ep_ef_ui_027");
			Cache(@"Textures/Background/bg");
			Cache(@"Textures/monsterIcon/monstericon_30044");
			Cache(@"Textures/monsterIcon/monstericon_31015");
			Cache(@"Textures/monsterIcon/monstericon_30008");
			Cache(@"Textures/monsterIcon/monstericon_31015");
			Cache(@"Textures/monsterIcon/monstericon_30035");
			Cache(@"Textures/monsterIcon/monstericon_30045");
			Cache(@"EffectPrefabs/ep_ef_ui_008_1");
			Cache(@"instance/taskinstance_610000");
			Cache(@"instance_atlas/i_Share_Smsl");
			Cache(@"Models/m_npc_kc_jjx");
			Cache(@"Models/m_npc_zw_xxt");
			Cache(@"Models/m_npc_dw_zx");
			Cache(@"prefabs/TaskInstance/ui_MiracleRob");
			Cache(@"prefabs/Reputation/ui_Reputation");
		}
		else if (NewBie.Step == 1800)
		{
		}
	}
	
	public static Object Find(string path)
	{
		if (instance == null) return null;
		
		// Example: "Models/m_npc_mz_dabl" gives the key "m_npc_mz_dabl". An absent key returns
		// null rather than throwing.
		string key = System.IO.Path.GetFileNameWithoutExtension(path);
		if (instance.caches.ContainsKey(key))
			return instance.caches[key];
		else
			return null;
	}
	
	public static void Cache(string path)
	{
	}
	
	void CacheStep1()
	{
		// Cleared before the step-1 paths are requested, so entries left from an earlier login are
		// dropped.
		caches.Clear();
		foreach (string sample in firstInstance)
		{
			Cache(sample);
		}
	}
}
