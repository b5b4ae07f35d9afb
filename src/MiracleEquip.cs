/*
 * Wraps one god-equipment record held as a mapping and turns it into display lines for a help
 * panel. The scalar properties read either straight from the record or from MiracleM lookups keyed
 * by the equipment id. desc combines them in this order: header lines, upgrade costs gated by VIP
 * rank, then equipment properties split into those unlocked at the current level and those still
 * locked.
 */
using System;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public class MiracleEquip {
    /// <summary>
    /// Mapping read by every property; the keys used are god_equip_id, level and upgrade_request.
    /// </summary>
    private LPCValue para;

    public MiracleEquip(LPCValue para) {
        this.para = para;
    }
	
    public int id {
        get {
            return para.AsMapping["god_equip_id"].AsInt;
        }
    }
	
    public int level {
        get {
            return para.AsMapping["level"].AsInt;
        }
    }
	
    public int maxLevel {
        get {
            // The cap is the lower of the equipment's own maximum level and the faith level of the
            // god it belongs to. An equipment with a maximum of 10 under a god at faith level 6
            // reports 6.
            return Math.Min(MiracleM.GetGodEquipMaxLv(id), MiracleM.GetFaithLv(MiracleM.GetGodEquipAsGod(id)));
        }
    }
	
    public string name {
        get {
			return MiracleM.GetGodEquipName(id);
        }
    }
	
    public LPCValue upgrade {
        get {
            return para.AsMapping["upgrade_request"];
        }
    }

    public int upgradeFaith {
        get {
			// A missing request, a non-mapping request or one without the key yields 0, which desc
			// treats as no cost line.
			if (upgrade != null && upgrade.IsMapping && upgrade.AsMapping.ContainsKey("faith")) {
                return upgrade.AsMapping["faith"].AsInt;
			} else {
				return 0;
			}
        }
    }
	
    public int upgradeGem {
        get {
            if (upgrade != null && upgrade.IsMapping && upgrade.AsMapping.ContainsKey("gem")) {
                return upgrade.AsMapping["gem"].AsInt;
			} else {
				return 0;
			}
        }
    }

	public int downgradeGem {
		get {
			return COST.DEGRADE_GOD;
		}
	}
	
    public List<string> desc {
        get {
            List<string> list = new List<string>();
            if (para == null) {
                return list;
            }
			
            list.Add(string.Format(L.MiracleHelp_16, "[ffc75a]", name));
            list.Add(string.Format(L.MiracleHelp_17, "[ffc75a]", level, maxLevel));
			
			// Below VIP rank 6 only the faith cost is listed, with its own text. From rank 6 up,
			// both faith and gem costs are listed, with different texts.
			if (VipM.GetUserVipRankLevel() < 6) {
				if (upgradeFaith > 0) {
					list.Add(string.Format(L.MiracleHelp_18, "[ffc75a]", upgradeFaith));
				}
			} else {
				if (upgradeFaith > 0) {
					list.Add(string.Format(L.MiracleHelp_19, "[ffc75a]", upgradeFaith));
				}
				
				if (upgradeGem > 0) {
					list.Add(string.Format(L.MiracleHelp_20, "[ffc75a]", upgradeGem));
				}
			}
			
			// array(array(int, int, ...), array(int, int, ...), array(int, int, ...))     
            LPCValue props = MiracleM.GetGodEquipProps(id);

            // 按是否达到等级分离属性
            LPCValue skillProps = LPCValueFactory.CreateArray();
            List<int> skillIndex = new List<int>();                         // 便于吸收相同类型属性
            LPCValue attribProps = LPCValueFactory.CreateArray();
            List<int> propsIndex = new List<int>();                         // 未达到等级的技能属性只显示一条
			List<string> attribIndex = new List<string>();					// 便于吸收相同类型的神器属性值数据

            // Each entry is an array whose first element is a property id, second its value and
            // last the level that unlocks it.
            foreach (LPCValue v in props.AsArray.Values) {
				// 如果等级达到神器规定的等级
				if (level >= v.AsArray[v.AsArray.Count - 1].AsInt) {
                    if (PropM.IsGodSkillProp(v)) {
                        if (skillIndex.Contains(v.AsArray[0].AsInt)) {
                            // A god-skill property gains its value once per level at or above the
                            // unlock level. A value of 10 unlocking at 3, with equipment level 5,
                            // becomes 10 * (5 - 3 + 1) = 30. The entry's own element is
                            // overwritten before it is stored or summed.
                            v.AsArray[1].AsInt = v.AsArray[1].AsInt * (level - v.AsArray[v.AsArray.Count - 1].AsInt + 1);
                            skillProps.AsArray[skillIndex.IndexOf(v.AsArray[0].AsInt)].AsArray[1].AsInt += v.AsArray[1].AsInt;
                        } else {
                            skillIndex.Add(v.AsArray[0].AsInt);
                            v.AsArray[1].AsInt = v.AsArray[1].AsInt * (level - v.AsArray[v.AsArray.Count - 1].AsInt + 1);
                            skillProps.AsArray.Add(v);
                        }
                    } else {
                        // Other unlocked properties are summed by id without scaling. They share
                        // skillIndex and skillProps with skill properties and are told apart only
                        // when printed.
                        if (skillIndex.Contains(v.AsArray[0].AsInt)) {
                            skillProps.AsArray[skillIndex.IndexOf(v.AsArray[0].AsInt)].AsArray[1].AsInt += v.AsArray[1].AsInt;
                        } else {
                            skillIndex.Add(v.AsArray[0].AsInt);
                            skillProps.AsArray.Add(v);
                        }
                    }
                } else {
					if (PropM.IsGodSkillProp(v) && !skillIndex.Contains(v.AsArray[0].AsInt)) {
						// Among locked skill properties only the first one is kept, and one whose
						// id is already unlocked is skipped.
						if (!propsIndex.Contains(v.AsArray[0].AsInt) && propsIndex.Count < 1) {
							propsIndex.Add(v.AsArray[0].AsInt);
							attribProps.AsArray.Add(v);
						}
					} else if (!PropM.IsGodSkillProp(v)) {
						// Locked attribute properties are grouped by the type string from their
						// property data, keeping the first entry of each type.
						string typeStr = PropM.GetPropData(v.AsArray[0].AsInt).AsMapping["type"].AsString;
						if (!attribIndex.Contains(typeStr)) {
							attribIndex.Add(typeStr);
							attribProps.AsArray.Add(v);
						}
					}
				}
			}

            // Unlocked attribute lines come before unlocked skill lines, whatever their order in
            // the table.
            if (skillProps != null && skillProps.IsArray) {
                foreach (LPCValue v in skillProps.AsArray.Values) {
                    if (!PropM.IsGodSkillProp(v)) {
                        list.Add(string.Format(L.MiracleHelp_21, "[ffc75a]", PropM.GetPropDesc(v)));
                    }
                }

                foreach (LPCValue v in skillProps.AsArray.Values) {
                    if (PropM.IsGodSkillProp(v)) {
                        list.Add(string.Format(L.MiracleHelp_22, "[ffc75a]", PropM.GetPropDesc(v)));
                    }
                }
            }

			if (attribProps != null && attribProps.IsArray) {
                foreach (LPCValue v in attribProps.AsArray.Values) {
                    // Locked lines are grey and show the unlock level taken from the entry's last
                    // element.
                    list.Add(string.Format(L.MiracleHelp_23, "[8e8e8e]", v.AsArray[v.AsArray.Count - 1].AsInt, PropM.GetPropDesc(v)));
                }
            }

			return list;
        }
    }
}
