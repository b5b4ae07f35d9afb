/*
 * Describes one god, identified by its rank, for a help panel. Faith level, maximum faith,
 * activation and god data are looked up through MiracleM on each read, while the per-player faith
 * record is stored once through SetFaithInfo. desc needs that record and returns null until it is
 * set. It then builds one of three layouts: an inactive god with activation text and a level-50
 * skill preview, the player-defined god with its own name and colours, or an ordinary active god
 * with faith, equipment and faith properties.
 */
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public class MiracleGod {
	/// <summary>
	/// Key for all MiracleM lookups and the value a faith record's rank must match to be accepted.
	/// </summary>
	public int 	rank;
    private LPCValue faithInfo;

	public MiracleGod(int rank) {
		this.rank = rank;
	}
	
	public void SetFaithInfo(LPCValue faithInfo) {
		// A null record, or one whose rank field differs from this god's, is ignored and any
		// earlier record is kept.
		if (faithInfo == null || !(faithInfo.AsMapping["rank"].AsInt == rank)) {
            return;
        }	
		
        this.faithInfo = faithInfo;
	}
	
	public int FaithLevel {
		get {
			return MiracleM.GetFaithLv(rank);
		}
	}
	
	public int MaxFaithLevel {
		get {
			return MiracleM.GetMaxFaith(rank);
		}
	}
	
	public bool IsActive {
		get {
			return MiracleM.IsActive(rank);
		}
	}
	
	public int TotalFaith {
		get {
			// Read from the stored faith record, so it needs SetFaithInfo to have accepted one
			// first.
			return faithInfo.AsMapping["total_faith"].AsInt;
		}
	}
	
	public IRow data {
		get {
			return MiracleM.GetOneGodData(rank);
		}
	}
	
	public string name {
		get {
			return data.Query<string>("name");
		}
	}
	
	
    public string ActiveEquip {
        get {			
            // Tries equipment slots 1 to 3 in order and returns the name of the first one MiracleM
            // reports, or null when none has a name.
            for (int i = 1; i <= 3; i++) {
                int equipId = 0;
				int equipRank = 0;
                var equipName = MiracleM.GetActiveEquipName(rank, i, ref equipId, ref equipRank);
                if (!string.IsNullOrEmpty(equipName)) {
                    return equipName;
                }
            }
            return null;
        }
    }
	
	public int ActiveEquipId {
        get {
            // Same slot scan as ActiveEquip, but returns the id written through the ref arguments
            // for the first slot with a name, or 0.
            for (int i = 1; i <= 3; i++) {
                int equipId = 0;
				int equipRank = 0;
                var equipName = MiracleM.GetActiveEquipName(rank, i, ref equipRank, ref equipId);
                if (!string.IsNullOrEmpty(equipName)) {
                    return equipId;
                }
            }
            return 0;
        }
    }
	
    public List<string> desc {
		get {
            // Preview properties at faith level 50, used only by the inactive layout; the active
            // layouts reload them without a level.
            LPCValue props = MiracleM.GetFaithProps(rank, 50);
            if (faithInfo == null) {
                return null;
            }
			
            List<string> list = new List<string>();
			
			IRow 神灵数据 = data;
			
			// 如果没激活
			if (!IsActive) {
				// 加说明 未达到XX重数激活
				list.Add(string.Format(L.MiracleHelp_1, "[ffc75a]", name));
				
				// 激活描述
				int active = faithInfo.AsMapping["active_progress"].AsInt;
				// The activation text is a format string from the god data whose placeholder
				// receives the progress value.
				if (active >= 0) {
					string activeDesc = 神灵数据.Query<string>("active_desc");
					if (!string.IsNullOrEmpty(activeDesc)) {
						activeDesc = string.Format(activeDesc, active);
						list.Add(string.Format("{0}{1}", "[ffc75a]", activeDesc));
					}
				}
				
				if (props != null && props.IsArray) {
                    int i = 0;									// 跳过步骤3
					// The god's skill is described at level 50, so the texts preview it before the
					// god is active.
					int skillId = MiracleM.GetSkillIdFromGodIndex(rank);
					Dbase skillInfo = SkillM.GetSkillInfo(skillId);
					
                    foreach (LPCValue value in props.AsArray.Values) {
                        // Entries at positions 0 and 1 are listed and position 3 uses the
                        // highlight colour. Entries after position 3 are ignored.
                        if (i < 2) {
                            if (value.AsArray != null && value.AsArray.Count != 0) {
                                list.Add(string.Format(L.MiracleHelp_35, "[d9d9d9]", PropM.GetPropDesc(value)));
                            }
                        }
						else if (i == 3) {
                            if (value.AsArray != null && value.AsArray.Count != 0) {
                                list.Add(string.Format(L.MiracleHelp_36, "[ffc75a]", PropM.GetPropDesc(value)));
                            }
						}
                        i++;
                    }
					
					// 加入技能描述 伤害描述	
					string str = SkillM.GetSkillDamageDesc(ME.user, skillId, 50);
					if (str.Length > 0) {
						list.Add(string.Format(L.MiracleHelp_28, "[ffc75a]", str));
					}
					
					// 效果描述
					if (SkillM.GetSkillEffectDesc(ME.user, skillId, 50).Length > 0) {
						list.Add(string.Format(L.MiracleHelp_29, "[ffc75a]", SkillM.GetSkillEffectDesc(ME.user, skillId, 50)));
					}				

					// 属性描述
					str = "";
					string[] detailList = SkillM.GetAttribDetailList(skillId);
					int count = 0;
					// Joins the attribute details with commas and no trailing comma, so a, b, c
					// becomes "a,b,c". An empty list adds no line.
					foreach(string isStr in detailList) {
						str += isStr;
						count += 1;
						if (count < detailList.Length) {
							str +=  ",";
						}
					}
					if (str.Length > 0) {
						list.Add(string.Format(L.MiracleHelp_30, "[ffc75a]", str));
					}

					// 目标描述
					if (SkillM.GetSkillTargetDesc(ME.user, skillId, 50).Length > 0) {
						list.Add(string.Format(L.MiracleHelp_31, "[ffc75a]", SkillM.GetSkillTargetDesc(ME.user, skillId, 50)));
					}
				}
				return list;
			}
			
			
			
			// 激活
			int maxLv = ScriptM.Formula<int>("MAX_MIRACLE_FAITH_LEVEL", this.rank);
			props = MiracleM.GetFaithProps(rank);
			
			// 如果是自定义神灵
			if (MiracleM.GetGodType(rank) == "user_god") {
                
                list.Add(string.Format("{0}{1}", "[e4751b]", MiracleM.GetUserGodName()));
				
                list.Add(string.Format(L.MiracleHelp_2, "[e4751b]", FaithLevel, MaxFaithLevel));
                
				// The owner of the player-defined god sees one faith text and other players see
				// another.
				if (MiracleM.GetUserGodRid() == ME.user.GetRid()) {
					list.Add(string.Format(L.MiracleHelp_3, "[e4751b]", faithInfo.AsMapping["faith"].AsInt));
				} else {
					list.Add(string.Format(L.MiracleHelp_4, "[e4751b]", faithInfo.AsMapping["faith"].AsInt));
				}
				
				if (props != null && props.IsArray) {
                    int i = 0;
                    string color = "[8e8e8e]";
					
                    foreach (LPCValue value in props.AsArray.Values) {
                        // Colour is grey at faith level 0 and orange otherwise. It applies to the
                        // first four entries, while locked entries 4 and 5 stay grey.
                        if (this.FaithLevel == 0) {
                            color = "[8e8e8e]";
                        } else {
                            color = "[e4751b]";
						}
						
                        if (i < 3) {
                            if (value.AsArray != null &&  value.AsArray.Count != 0) {
                                list.Add(string.Format(L.MiracleHelp_5, color, PropM.GetPropDesc(value)));
                            }
                        } else if (i == 3) {
                            if (value.AsArray != null && value.AsArray.Count != 0) {
                                list.Add(string.Format(L.MiracleHelp_6, color, PropM.GetPropDesc(value)));
                            }
                        } else if (i == 4) {
                            // Element 3 of an entry holds the faith level that unlocks it; it is
                            // printed in the line and compared with maxLv.
                            if (value.AsArray != null && value.AsArray.Count != 0 && value.AsArray[3].AsInt <= maxLv) {
                                list.Add(string.Format(L.MiracleHelp_7, "[8e8e8e]", value.AsArray[3], PropM.GetPropDesc(value)));
                            }
                        } else if (i == 5) {
                            if (value.AsArray != null && value.AsArray.Count != 0 && value.AsArray[3].AsInt <= maxLv) {
                                list.Add(string.Format(L.MiracleHelp_8, "[8e8e8e]", value.AsArray[3], PropM.GetPropDesc(value)));
                            }
                        }
                        i++;
                    }
                }
				
                return list;
			}
			
			
            // Ordinary active gods use the same entry positions as the player-defined layout, with
            // a gold colour and their own texts.
            list.Add(string.Format("{0}{1}", "[ffc75a]", name));
            list.Add(string.Format(L.MiracleHelp_9, "[ffc75a]", FaithLevel, MaxFaithLevel));
            list.Add(string.Format(L.MiracleHelp_10, "[ffc75a]", faithInfo.AsMapping["faith"].AsInt));
			
            // The equipment line is added only when one of the three slots has a name.
            if (!string.IsNullOrEmpty(ActiveEquip)) {
				list.Add(string.Format(L.MiracleHelp_11, "[ffc75a]", ActiveEquip, name));
            }
			
            if (props != null && props.IsArray) {
                int i = 0;
                string color = "[8e8e8e]";
                foreach (LPCValue value in props.AsArray.Values) {
                    if (FaithLevel == 0) {
                        color = "[8e8e8e]";
                    } else {
                        color = "[ffc75a]";
					}
					
                    if (i < 3) {
                        if (value.AsArray != null && value.AsArray.Count != 0) {
                            // The first three entries use light grey here, unlike the
                            // player-defined layout, where they follow the faith-level colour.
                            list.Add(string.Format(L.MiracleHelp_12, "[d9d9d9]", PropM.GetPropDesc(value)));
                        }
                    } else if (i == 3) {
                        if (value.AsArray != null && value.AsArray.Count != 0) {
                            list.Add(string.Format(L.MiracleHelp_13, color, PropM.GetPropDesc(value)));
                        }
                    } else if (i == 4) {
                        if (value.AsArray != null && value.AsArray.Count != 0 && value.AsArray[3].AsInt <= maxLv) {
                            list.Add(string.Format(L.MiracleHelp_14, "[8e8e8e]", value.AsArray[3], PropM.GetPropDesc(value)));
                        }
                    } else if (i == 5) {
                        if (value.AsArray != null && value.AsArray.Count != 0 && value.AsArray[3].AsInt <= maxLv) {
                            list.Add(string.Format(L.MiracleHelp_15, "[8e8e8e]", value.AsArray[3], PropM.GetPropDesc(value)));
                        }
                    }
					
                    i++;
                }
            }
			
            return list;
		}
	}
}
