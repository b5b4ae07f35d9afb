/*
 * Drives the combat info panel that describes one fighter, chosen by its rid, as NGUI
 * colour-tagged text. Assigning the static rid finds the panel under "Model" and opens it or hides
 * it. Opening sets the panel active, puts it back at the spot recorded in Awake, and plays the
 * slide in. Show then builds the text from the fighter's name, style, level, resistances, hp, tp
 * and mp, and its statuses, and passes it to ScrollInfoPanel. Update redraws the text at intervals
 * while the scene is Combat and destroys the panel's parent once the scene changes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Logic;
using Char = Logic.Char;
using Logic.LPC;

public class CombatFighterInfo : MonoBehaviour
{
    /// <summary>
    /// Shared by the static setter and by every instance; GetAttribValue reads this rid, not the
    /// rid passed to Show.
    /// </summary>
    private static string targetRid = string.Empty;
    public static string rid
    {
        set
        {
            GameObject panel = GameObject.Find("Model");
            GameObject info = U3DUtil.FindChildDeep(panel, "infoPanel");
            if (info == null)
                return;
            // Assigning the current rid again does nothing while the panel is visible; the
            // periodic refresh comes from Update.
            if (targetRid != value || !info.activeInHierarchy)
            {
                // The rid is stored before Show or Hide runs, so a later empty assignment still
                // goes through the Hide branch.
                targetRid = value;
                CombatFighterInfo self = info.GetComponent<CombatFighterInfo>();
                MoveLine moveLine = U3DUtil.FindChild(panel, "fighterInfo").GetComponent<MoveLine>();
                if (targetRid != string.Empty)
                {
                    // The position reset and the slide play only when the panel was hidden;
                    // switching from one fighter to another while it is visible only redraws the
                    // text.
                    if (!self.gameObject.activeInHierarchy)
                    {
                        self.gameObject.SetActive(true);
                        self.gameObject.transform.position = self.orginalPos;
                        moveLine.Play();
                    }
                    self.Show(targetRid);
                }
                else
                {
                    self.Hide();
                }
            }
        }
    }

    /// <summary>
    /// Recorded in Awake before the panel is deactivated, so each reopen starts from the same
    /// place.
    /// </summary>
    private Vector3 orginalPos;

    /// <summary>
    /// Level, hp, tp and mp labels used as the first format argument of the matching text lines.
    /// </summary>
    private Dictionary<string, object> attribs = GameUtil.NewMapping("level", L.CombatFighterInfo_1, 
	"hp", L.CombatFighterInfo_2, "tp", L.CombatFighterInfo_3, "mp", L.CombatFighterInfo_4);

    static Dictionary<string, int> bit;

    void Awake()
    {
        // Awake runs while the object is still active, so the position is saved here and the panel
        // then starts out hidden.
        orginalPos = this.transform.position;
        this.gameObject.SetActive(false);
    }

    void Update()
    {
        // Leaving the Combat scene destroys the parent object that holds the panel, not just this
        // component.
        Scheduler.Call(() =>
        {
            if (!SceneM.CurrScene.Equals("Combat"))
            {
                DestroyImmediate(transform.parent.gameObject);
                return;
            }

            // The cast truncates, so this is true for the whole first second of every three-second
            // window and Show runs on every frame in that second; for example, at a time of 6.5
            // the result is 0 and Show runs, and at 7.4 the result is 1 and it does not.
            if (!string.IsNullOrEmpty(targetRid) && (int)(Time.time % 3) == 0)
                Show(targetRid);
        });
    }

    private void Show(string rid)
    {
        string info = string.Empty;

        if (string.IsNullOrEmpty(rid))
            return;
        // A rid that is no longer a fighter hides the panel instead of showing stale text.
        Char ch = CombatM.GetFighter(rid) as Char;
        if (ch == null)
        {
            Hide();
            return;
        }

        int color = ch.Query<int>("color");
        if (PropertyM.IsUser(ch))
        {
            // The user's own character is always named in gold, whatever its "color" value is.
            color = ColorLPC.NC_GOLD;
        }
        info += ColorLPC.GetNGUIColor(color) + ch.GetName();
        info += L.CombatFighterInfo_5;

        // An empty player style description means the fighter is treated as a monster and the
        // monster style name is used.
        string style = PlayerStyle.DescCN(ch.Query<int>("style"));
        if (!string.IsNullOrEmpty(style))
        {
            info += style;
        }
        else
        {
            info += MonsterStyle.GetStyleCN(ch.Query<int>("style"));
        }

        info += L.CombatFighterInfo_6 + "[d9d9d9]";

        // Each value is already scaled to tenths and capped by GetAttribValue.
        int fire = GetAttribValue("fire_resist");
        int dark = GetAttribValue("dark_resist");
        int ice = GetAttribValue("ice_resist");
        int light = GetAttribValue("light_resist");

        var _char = CombatM.GetFighter(rid) as Char;
        var status = _char.status.GetAllStatus();

        // Only non-user pets get this deduction. Each status whose condition entry carries
        // all_resist_down removes a tenth of that amount from all four resistances, so 150 lowers
        // each by 15.
        if (ch.Query<int>("actor_type", true) == (int)ActorType.PET && !PropertyM.IsUser(ch))
        {
            foreach (var stat in status.AsArray.Values)
            {
                var data = ch.Query("condition");
                LPCMapping mapp = null;

                if (stat.IsInt && data != null)
                {
                    mapp = data.AsMapping;
                    if (mapp.ContainsKey(stat.AsInt) && mapp[stat.AsInt].AsMapping != null &&
                        mapp[stat.AsInt].AsMapping.ContainsKey("all_resist_down"))
                    {
                        int resistDown = mapp[stat.AsInt].AsMapping["all_resist_down"].AsInt;
                        resistDown = (int)(resistDown * 0.1f);
                        fire -= resistDown;
                        dark -= resistDown;
                        ice -= resistDown;
                        light -= resistDown;
                    }
                }
            }
        }

        string resitAttrib = string.Empty;
        List<string> strs = new List<string>();
        // checkAttrib returns empty only for a value of 0, so the first call only tests whether
        // the element is worth listing and the second builds the entry with its own label.
        if (!string.IsNullOrEmpty(checkAttrib(L.CombatFighterInfo_7, fire)))
            strs.Add(checkAttrib(L.CombatFighterInfo_8, fire));
        if (!string.IsNullOrEmpty(checkAttrib(L.CombatFighterInfo_9, dark)))
            strs.Add(checkAttrib(L.CombatFighterInfo_10, dark));
        if (!string.IsNullOrEmpty(checkAttrib(L.CombatFighterInfo_11, ice)))
            strs.Add(checkAttrib(L.CombatFighterInfo_12, ice));
        if (!string.IsNullOrEmpty(checkAttrib(L.CombatFighterInfo_13, light)))
            strs.Add(checkAttrib(L.CombatFighterInfo_14, light));

        foreach (string str in strs)
        {
            if (string.IsNullOrEmpty(str))
                continue;

            // Every entry except the last is followed by the separator.
            if (strs.IndexOf(str) <= strs.Count - 2)
                resitAttrib += str + L.CombatFighterInfo_15;
            else
                resitAttrib += str;
        }

        if (!string.IsNullOrEmpty(resitAttrib))
        {
            resitAttrib = string.Format(L.CombatFighterInfo_16, resitAttrib, "[d9d9d9]");
        }

        info += string.Format(L.CombatFighterInfo_17, attribs["level"].ToString(),
                              ch.Query("level").AsInt, resitAttrib);

        if (ch.Query<int>("actor_type", true) != (int)ActorType.PET)
        {
            // Shown as a truncated percentage plus current and maximum; for example, 350 hp of
            // 1000 gives 35.
            info += string.Format(L.CombatFighterInfo_18, attribs["hp"].ToString(),
                                  (int)((ch.QueryAttrib("hp") * 1f / ch.QueryAttrib("max_hp")) * 100f), ch.QueryAttrib("hp"), ch.QueryAttrib("max_hp"));
            info += string.Format(L.CombatFighterInfo_19, attribs["tp"].ToString(), (int)(ch.QueryAttrib("tp") * 1f / ch.QueryAttrib("max_tp") * 100f), ch.QueryAttrib("tp"), ch.QueryAttrib("max_tp"));
            info += string.Format(L.CombatFighterInfo_20, attribs["mp"].ToString(), (int)(ch.QueryAttrib("mp") * 1f / ch.QueryAttrib("max_mp") * 100f), ch.QueryAttrib("mp"), ch.QueryAttrib("max_mp"));
        }
        //pet
        else
        {
            // Pets show only the hp percentage; tp and mp are always printed as 100.
            info += string.Format(L.CombatFighterInfo_21, attribs["hp"].ToString(),
                                  (int)((ch.QueryAttrib("hp") * 1f / ch.QueryAttrib("max_hp")) * 100f));
            info += string.Format(L.CombatFighterInfo_22, attribs["tp"].ToString(), 100);
            info += string.Format(L.CombatFighterInfo_23, attribs["mp"].ToString(), 100);
        }

        Dictionary<string, int> buffs = new Dictionary<string, int>();
        Dictionary<string, int> debuffs = new Dictionary<string, int>();
        string lineages = string.Empty;
        int remainTime = 0;
        // Each status is sorted by its configured type, and any status without a config row is
        // skipped.
        foreach (LPCValue st in status.AsArray.Values)
        {
            IRow cfg = CombatStatusM.GetStatusInfo(st.AsInt);
            if (cfg == null)
                continue;

            string type = cfg.Query<string>("status_type");
            string name = cfg.Query<string>("status_name");

            var cond = ch.Query("condition");
            LPCMapping condition = null;
            if (cond != null)
                condition = cond.AsMapping;
            // Reset for each status; 0 means no "round" count was found, and that entry is printed
            // without a round count.
            remainTime = 0;
            if (condition != null && condition.ContainsKey(st.AsInt) && condition[st.AsInt].AsMapping != null)
                remainTime = condition[st.AsInt].AsMapping.ContainsKey("round") ? condition[st.AsInt].AsMapping["round"].AsInt : 0;

            if (type.Equals("lineage"))
            {
                // Lineage names are joined into one line, and a name already contained in the text
                // is not added again.
                if (string.IsNullOrEmpty(lineages))
                    lineages = remainTime == 0 ? name : string.Format(L.CombatFighterInfo_24, name, remainTime);
                else if (lineages.IndexOf(name) == -1) //累加
                    lineages += L.CombatFighterInfo_25 + (remainTime == 0 ? name : string.Format(L.CombatFighterInfo_26, name, remainTime));
            }
            else if (type.Equals("debuff"))
            {
                // Status names must differ within each type, since Dictionary.Add throws on a
                // repeated key.
                debuffs.Add(name, remainTime);
            }
            else if (type.Equals("buff"))
            {
                buffs.Add(name, remainTime);
            }
        }
        if (!string.IsNullOrEmpty(lineages))
            info += string.Format(L.CombatFighterInfo_27, lineages,  "[ffc75a]");
        else
            info += string.Format(L.CombatFighterInfo_28, "[ffc75a]");

        int count = 0;
        int index = 0;
        info += "\n[46bfb8]";
        // index counts only the entries that get printed; every entry before the last uses the
        // format with a trailing separator and the last one uses the plain format.
        count = buffs.Count;
        foreach (var buff in buffs)
        {
            if (string.IsNullOrEmpty(buff.Key))
                continue;

            if (index <= count - 2)
                info += buff.Value == 0 ? string.Format(L.CombatFighterInfo_29, buff.Key) : string.Format(L.CombatFighterInfo_30, buff.Key, buff.Value);
            else
                info += buff.Value == 0 ? string.Format(L.CombatFighterInfo_31, buff.Key) : string.Format(L.CombatFighterInfo_32, buff.Key, buff.Value);
            index++;
        }
        count = index = 0;
        // Debuffs go on their own line in the same red used for negative resistances.
        info += "\n[df624d]";
        count = debuffs.Count;
        foreach (var debuff in debuffs)
        {
            if (string.IsNullOrEmpty(debuff.Key))
                continue;

            if (index <= count - 2)
                info += debuff.Value == 0 ? string.Format(L.CombatFighterInfo_33, debuff.Key) : string.Format(L.CombatFighterInfo_34, debuff.Key, debuff.Value);
            else
                info += debuff.Value == 0 ? string.Format(L.CombatFighterInfo_35, debuff.Key) : string.Format(L.CombatFighterInfo_36, debuff.Key, debuff.Value);
            index++;
        }

        // Without a ScrollInfoPanel on this object the text is built but never shown.
        ScrollInfoPanel panel = GetComponent<ScrollInfoPanel>();
        if (panel != null)
            panel.UpdateText(info);
    }

    /// <summary>
    /// Picks the colour tier for one resistance. A value of 0 gives an empty string, 100 or more is
    /// gold, a negative value is red, and anything else is teal.
    /// </summary>
    private string checkAttrib(string attribName, int attribValue)
    {
        string info = string.Empty;
        if (attribValue == 0)
            return info;

        if (attribValue >= 100)
        {
            info += string.Format(L.CombatFighterInfo_37, "[ffc75a]", attribName);
        }
        else if (attribValue < 0)
        {
            info += string.Format(L.CombatFighterInfo_38, "[df624d]", attribName);
        }
        else
        {
            info += string.Format(L.CombatFighterInfo_39, "[46bfb8]", attribName);
        }
        return info;
    }


    private void Hide()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Returns the named attribute of the fighter in targetRid, capped and divided by ten, or 0
    /// when the rid matches no Property.
    /// </summary>
    private int GetAttribValue(string attributeName)
    {
        Property ob = Logic.Rid.FindObjectByRid(targetRid) as Property;
        if (ob == null)
            return 0;

        float attrib = 0;
        float value = 0;
        switch (attributeName)
        {
            case "attack":
                // The higher of physical and magic damage, plus a quarter of each elemental damage
                // and level-up term; each quarter is integer division, so 7 adds 1.
                int tmpDamage = Mathf.Max(ob.QueryAttrib("damage"),
                                          ob.QueryAttrib("magic_damage"));
                attrib = tmpDamage + ob.QueryAttrib("fire_damage") / 4
                    + ob.QueryAttrib("level_of_fire_damage_up") / 4
                    + ob.QueryAttrib("ice_damage") / 4
                    + ob.QueryAttrib("level_of_ice_damage_up") / 4
                    + ob.QueryAttrib("light_damage") / 4
                    + ob.QueryAttrib("level_of_light_damage_up") / 4
                    + ob.QueryAttrib("dark_damage") / 4
                    + ob.QueryAttrib("level_of_dark_damage_up") / 4
                    + ob.QueryAttrib("extra_damage");
                break;
            case "fire_resist":
            case "ice_resist":
            case "dark_resist":
            case "light_resist":
                // The specific and general resist bonuses are summed and passed through
                // CALC_RESIST_CHANGE together with the level.
                value = ob.QueryAttrib(attributeName + "_add") + ob.QueryAttrib("all_resist_add")
                        + ob.QueryAttrib("base_all_resist");
                value = ScriptM.Formula<int>("CALC_RESIST_CHANGE", value, ob.Query("level"));

                LPCValue improvement = ob.Query("improvement/skill_" + attributeName);
                // A skill improvement adds its flat part plus its scaled part times the skill
                // power coefficient over 100.
                if (improvement != null && improvement.IsMapping && improvement.AsMapping.ContainsKey("value"))
                {
                    LPCValue skillString = improvement.AsMapping["value"];
                    int skillID = improvement.AsMapping["skill_id"].AsInt;
                    value += skillString.AsArray[0].AsInt + skillString.AsArray[1].AsInt * ScriptM.Formula<int>("CALC_SKILL_POWER_CO", ob.GetFixedSkill(skillID)) / 100f;
                }
                attrib = (ob.QueryAttrib(attributeName));
                attrib += ob.QueryAttrib("skill_" + attributeName);
                attrib += (ob.QueryAttrib("all_resist") + value);
                break;
            default:
                attrib = (ob.QueryAttrib(attributeName));
                break;
        }

        //加入上限
        float mark = 1000f;
        if (ob.Query<int>("actor_type", true) == (int) ActorType.USER || ME.user.status.CheckStatus("ARENA") || ME.user.status.CheckStatus("TOURNAMENT") || ME.user.status.CheckStatus("CROSS"))
        {
            float maxAttrib = ob.QueryAttrib("max_" + attributeName);
            int maxResist = ob.QueryAttrib("max_all_resist");
            mark = 750f + maxResist + maxAttrib;
            if (mark > 950f)
                mark = 950f;
        }
        // For example, a raw value of 820 under a 900 cap becomes 82, and 1200 under the 1000 cap
        // becomes 100; a 950 cap limits the result to 95, below checkAttrib's gold tier. The cap
        // has no lower bound, so negative values pass through scaled.
        attrib = Mathf.Min(attrib, mark) * 0.1f;
        return (int) attrib;
    }

    /// <summary>
    /// Returns an empty string when the skill maps to god index 0; otherwise it describes the
    /// skill's rounds for the local user at the level that god index gives.
    /// </summary>
    private string getRoundTimes(int skillID)
    {
        int type = 0;
        type = MiracleM.GetGodIndexFromSkillId(skillID);
        if (type == 0)
            return string.Empty;
        int skillLv = MiracleM.GetSkillLvFromGodIndex(type);

        return SkillM.GetSkillRoundDesc(ME.user, skillID, skillLv);
    }

}
