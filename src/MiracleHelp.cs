/*
 * Static helpers for the god-skill screens. They order the god list, read and change the player's
 * skill arrangement stored on the user as miracle_skill, build skill description lines, and check
 * whether a skill can be placed or two slots swapped. Arrangement changes update the local array
 * and then send CmdArrangeMiracleSkill.
 */
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public static class MiracleHelp {
	
	public static List<IRow> Gods {
		get {
			IRow[] allNeedGod = MiracleM.GetNeedGodList();
			
			List<IRow> activeGods = new List<IRow>();
			List<IRow> inactiveGods = new List<IRow>();

            foreach (IRow god in allNeedGod) {
				int rank = god.Query<int>("rank");
                if (MiracleM.IsActive(god.Query<int>("rank"))) {
                    // An active player-defined god is listed only for players at level 50 or
                    // above, and only while GetUserGodRid is non-empty. Otherwise it is not listed
                    // at all, because the fallback below also excludes that type.
                    if (MiracleM.GetGodType(rank) != "user_god" || (ME.user.QueryAttrib("level") >= 50 && MiracleM.GetUserGodRid() != string.Empty)) {
                        activeGods.Add(god);
                        continue;
                    }
                }
                
                if (MiracleM.GetGodType(rank) != "user_god") {
					inactiveGods.Add(god);
                }
			}
			
			
			// Active gods are ordered by their sort field, ascending. Inactive gods are appended
			// after them in the order GetNeedGodList returned.
			activeGods.Sort(delegate(IRow r1, IRow r2) {
				int a = r1.Query<int>("sort");
				int b = r2.Query<int>("sort");
				
				if (a > b) {
					return 1;
				} else if (a < b) {
					return -1;
				} else {
					return 0;
				}
			});
			
			activeGods.AddRange(inactiveGods);			
			
			return activeGods;
		}
	}
	
    public static LPCArray SkillArrange {
        get {
            LPCValue skillArray = ME.user.Query("miracle_skill");
            // Without a stored arrangement a new empty array is returned, so any position tested
            // against its Count is out of range.
            if (skillArray == null) {
                return LPCValueFactory.CreateArray().AsArray;
            } else {
                return skillArray.AsArray;
            }
        }
    }
	
    public static void SkillSwitch(int pos1, int pos2) {
        App.log.Trace("MiracleHelp", "交互技能的位置：{0} <-> {1}", pos1, pos2);
        LPCArray arrangement = SkillArrange;
        // The two slot values are swapped locally before the command goes out with the god from
        // the first slot and its new position.
        int godAtPos1 = arrangement[pos1].AsInt;
        int godAtPos2 = arrangement[pos2].AsInt;
        arrangement[pos1].AsInt = godAtPos2;
        arrangement[pos2].AsInt = godAtPos1;

		Logic.Operation.CmdArrangeMiracleSkill.Go(godAtPos1, pos2);
    }
    
    public static void SkillSet(int skillID, int pos) {
		App.log.Trace("MiracleHelp", "设置技能{0}的位置：{1}", skillID, pos);
		int godIndex = MiracleM.GetGodIndexFromSkillId(skillID);		
        // Stores the god index, not the skill id, which is the value CanSetSkill searches for.
        SkillArrange[pos] = LPCValueFactory.Create(godIndex);
		
		Logic.Operation.CmdArrangeMiracleSkill.Go(godIndex, pos);
    }
	
	// 获取技能等级
	public static int GetSkillLevel(int skillID) {
		int godIndex = MiracleM.GetGodIndexFromSkillId(skillID);
		return MiracleM.GetSkillLvFromGodIndex(godIndex);
	}
	
    public static List<string> GetSkillDesc(int skillID) {
        List<string> list = new List<string>();
        if (skillID == 0) {
            return list;
        }
		
		Dbase info;		
		int level = 0;		
		
		// The player-defined god's skill takes its level from that god's rank and adds a prefix to
		// its title. Other skills use GetSkillLevel.
		if (skillID == MiracleM.GetUserGodSkiilID()) {	// 自定义神灵特殊处理@@
			level = MiracleM.GetSkillLvFromGodIndex(MiracleM.GetGodRankByType("user_god"));
			info = SkillM.GetSkillInfo(skillID);
			list.Add(string.Format(L.MiracleHelp_26, SkillM.GetSkillColor(level), info.Query("name", string.Empty), SkillM.skillLevelDesc[level], MiracleM.GetUserGodPrefix()));
		} else {
			level = GetSkillLevel(skillID);
			info = SkillM.GetSkillDescInfo(skillID);
			list.Add(string.Format(L.MiracleHelp_27, SkillM.GetSkillColor(level), info.Query("name", string.Empty), SkillM.skillLevelDesc[level]));
		}
		
		// 加入技能描述 伤害描述	
		string str = SkillM.GetSkillDamageDesc(ME.user, skillID, level);
        if (str.Length > 0) {
			// Damage and effect lines use the level colour once the skill has a level, and light
			// grey at level 0.
			list.Add(string.Format(L.MiracleHelp_28, level > 0 ? SkillM.GetSkillColor(level) : "[d9d9d9]", str));
        }
		
		// 效果描述
		if (SkillM.GetSkillEffectDesc(ME.user, skillID, level).Length > 0) {
			list.Add(string.Format(L.MiracleHelp_29, level > 0 ? SkillM.GetSkillColor(level) : "[d9d9d9]", SkillM.GetSkillEffectDesc(ME.user, skillID, level)));
		}
		
		// 属性描述
		str = "";
		string[] detailList = SkillM.GetAttribDetailList(skillID);
		int count = 0;
		foreach (string s in detailList) {
			str += s;
			count += 1;
			if (count < detailList.Length) {
				str +=  ",";
			}
		}

        if (str.Length > 0) {
			list.Add(string.Format(L.MiracleHelp_30, "[d9d9d9]", str));
		}

		// 目标描述
		if (SkillM.GetSkillTargetDesc(ME.user, skillID, level).Length > 0) {
			list.Add(string.Format(L.MiracleHelp_31, "[d9d9d9]", SkillM.GetSkillTargetDesc(ME.user, skillID, level)));
		}
		
		// 释放回合描述视情况加
		str = SkillM.GetSkillRoundDesc(ME.user, skillID, level);
        if (str.Length > 0) {
			list.Add(string.Format(L.MiracleHelp_32, "[d9d9d9]", str));
		}
		
		// 自定义神灵技能
		if (skillID == MiracleM.GetUserGodSkiilID() && MiracleM.GetUserGodSkiilRule() != null) {
			int rule = 0;
            string desc = string.Empty;

			// rule is the skill's position in GodSkillId and stays 0 when the skill is not found.
			// Positions below 4 give use type 11 and types 21 to 24. Later positions give use type
			// 12 and type rule + 17, so position 5 gives 12 and 22.
			for (int i = 0; i < GodKingdomM.GodSkillId.Length; i++) {
				if (GodKingdomM.GodSkillId[i] == skillID) {
					rule = i;
					break;
				}
			}
			
			int useType = rule < 4 ? 11 : 12;
			int phyType = rule < 4 ? rule + 21 : rule + 17;

			// Types 31 to 36 are checked against rule keys 1 to 6. Each key present adds one
			// formula text to a single combined line.
			for(int i = 31; i <= 36; i++) { // 到36类
				if (MiracleM.GetUserGodSkiilRule().IsMapping && MiracleM.GetUserGodSkiilRule().AsMapping.ContainsKey(i - 30)) {
					desc += string.Format(L.MiracleHelp_33, "[ffc75a]", ScriptM.Formula<string>("GET_GOD_RULE_DESC", useType, phyType, i, 0, ME.user.QueryAttrib("level"), MiracleM.GetUserGodSkiilRule().AsMapping[i - 30].AsInt, MiracleM.GetFaithLv(19)));
				}
			}
			
			list.Add(desc);
		}
		
        return list;
    }
    
	/// <summary>
	/// 是否能设置技能
	/// </summary>
	/// <returns>
	/// true 能设置， false 不能设置
	/// </returns>
	public static bool CanSetSkill(int skillID, int pos) {
		// 等级为0 不能设置技能
		if (GetSkillLevel(skillID) == 0) {
			return false;
		}
		
		
		LPCArray arrange = SkillArrange;
		
		// A position at or past the arrangement length cannot take a skill.
		if (pos >= arrange.Count) {
			return false;
		}
		
		int godIndex = MiracleM.GetGodIndexFromSkillId(skillID);
		
		// A god already placed in any slot shows an alert and is refused.
		if (arrange.IndexOf(LPCValueFactory.Create(godIndex)) != -1) {
			App.alart.Show(L.MiracleHelp_34);
			return false;
		}
		
		return true;
	}
	
	public static bool CheckSwitchSkill(int fromPos, int toPos) {
		LPCArray arrange = SkillArrange;
		
		if (fromPos >= arrange.Count || toPos >= arrange.Count) {
			return false;
		}
		return true;
	}
	
	public static string GetGodSuiPian(int rank) {
		return string.Empty;
	}
}
