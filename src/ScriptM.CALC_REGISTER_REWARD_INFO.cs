/*
 * Builds the reward listing for one day of a day-numbered reward table. It returns an LPC array
 * holding at most one mapping with keys such as type, icon, name and desc. A type of exactly 1
 * selects the first table, whose entries also carry a vip text; any other type selects the second
 * table. Each branch formats a localized template into desc with a fixed amount. Two second-table
 * entries instead take their amount from the current user's level through the CALC_LEVEL_MAX_HP
 * formula. Days outside 1 to 30 yield an empty array.
 */
using Logic.LPC;
using UnityEngine;

public partial class ScriptM
{
    /// <summary>
    /// The result is returned typed as object, whichever branch runs. Within each table every day
    /// from 1 to 30 matches exactly one branch, so those days produce one entry. Day 0, negative
    /// days and days from 31 up fail every test and produce none. Branches are plain if statements
    /// rather than else-ifs, so exclusivity rests only on the day lists never overlapping.
    /// </summary>
    static object CALC_REGISTER_REWARD_INFO(int type, int day)
    {
        // The array is the return value; every branch appends to it and nothing removes from it,
        // so its length equals the number of branches that matched.
        LPCValue result = LPCValueFactory.CreateArray();
        // The first table fills this single mapping in place instead of creating one per branch.
        // That only holds up because each day value matches at most one first-table branch. If a
        // change lets two branches match the same day, both would add the same keys to this same
        // mapping and append it to the array twice. The second table replaces this mapping in
        // every branch, so there it is never filled.
        LPCValue item = LPCValueFactory.CreateMapping();

        // The level is read and the formula evaluated on every call, whatever type and day are,
        // although only the day 12 and day 22 entries of the second table read the derived values.
        int level = Logic.ME.user.QueryAttrib("level");
        int max_hp = Formula<int>("CALC_LEVEL_MAX_HP", level);
        // Worked example: with max_hp 1000 this gives 2000 + 1600 = 3600, and the second value is
        // 1500 + 400 = 1900. With max_hp 1001 they become 3601.6 and 1900.4. The int casts where
        // they are formatted truncate these to 3601 and 1900.
        float max_hp_for_activity_one = 2000 + 1.6f * max_hp;
        float max_hp_for_activity_two = 1500 + 0.4f * max_hp;
        // Only the exact value 1 takes this branch; 0, 2, negative numbers and every other value
        // fall to the else branch and its different reward set.
        if (type == 1)
        {
            // Every first-table entry sets type, icon, vip, name and desc, and some add color; vip
            // is a key the second table never sets, so a reader of the mapping cannot rely on it
            // existing.
            if (day == 1)
            {
                // desc is not declared in this method, so the assignment writes a member of the
                // class rather than a local; it only carries the formatted text into the mapping.
                // The template is two localized strings joined before formatting, so the argument
                // 200 may fill a placeholder in either part.
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_1 + L.CALC_REGISTER_REWARD_INFO_70, 200);
                item.AsMapping.Add("type", LPCValueFactory.Create("sp"));
                item.AsMapping.Add("icon", LPCValueFactory.Create("sp"));
                item.AsMapping.Add("vip", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_27));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_57));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                result.AsArray.Add(item);
            }

            // Days 2 and 7 share one branch and get an identical gem entry: amount 40, the same
            // suffix, vip and name texts.
            if (day == 2 || day == 7)
            {
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_2 + L.CALC_REGISTER_REWARD_INFO_71, 40);
                item.AsMapping.Add("type", LPCValueFactory.Create("gem"));
                item.AsMapping.Add("icon", LPCValueFactory.Create("gem"));
                item.AsMapping.Add("vip", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_28));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_58));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                result.AsArray.Add(item);
            }

            // With no format argument, the joined text must contain no numbered placeholder, or
            // string.Format throws a FormatException instead of returning the text.
            if (day == 3)
            {
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_3 + L.CALC_REGISTER_REWARD_INFO_83);
                item.AsMapping.Add("type", LPCValueFactory.Create("item"));
                // For item entries the icon is a localized string, unlike most entries here, where
                // icon repeats the type name.
                item.AsMapping.Add("icon", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_4));
                item.AsMapping.Add("vip", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_29));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_59));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                result.AsArray.Add(item);
            }

            if (day == 4 || day == 9)
            {
                // Money names pair with amounts across both tables: _40 for 100000, _45 for
                // 200000, _50 for 300000 and _53 for 500000. Changing an amount in one branch may
                // call for the matching name, and for the same amount in the other table.
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_5 + L.CALC_REGISTER_REWARD_INFO_71, 100000);
                item.AsMapping.Add("type", LPCValueFactory.Create("money"));
                item.AsMapping.Add("icon", LPCValueFactory.Create("money"));
                item.AsMapping.Add("vip", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_28));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_40));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                result.AsArray.Add(item);
            }

            // Day 5 gives attrib with amount 50 and no color. Day 10 reuses this template and name
            // with a different suffix and vip.
            if (day == 5)
            {
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_6 + L.CALC_REGISTER_REWARD_INFO_73, 50);
                item.AsMapping.Add("type", LPCValueFactory.Create("attrib"));
                item.AsMapping.Add("icon", LPCValueFactory.Create("attrib"));
                item.AsMapping.Add("vip", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_30));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_60));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                result.AsArray.Add(item);
            }

            // Day 6 repeats the sp amount 200, template and name of day 1 but joins a different
            // suffix and uses a different vip text.
            if (day == 6)
            {
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_1 + L.CALC_REGISTER_REWARD_INFO_73, 200);
                item.AsMapping.Add("type", LPCValueFactory.Create("sp"));
                item.AsMapping.Add("icon", LPCValueFactory.Create("sp"));
                item.AsMapping.Add("vip", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_30));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_57));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                result.AsArray.Add(item);
            }

            if (day == 8)
            {
                // Day 8 reuses the day 3 template, icon and name with its own suffix and vip; like
                // day 3 it passes no argument, so the same no-placeholder rule applies.
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_3 + L.CALC_REGISTER_REWARD_INFO_84);
                item.AsMapping.Add("type", LPCValueFactory.Create("item"));
                item.AsMapping.Add("icon", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_4));
                item.AsMapping.Add("vip", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_31));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_59));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                result.AsArray.Add(item);
            }

            if (day == 10)
            {
                // Same template, amount 50 and name as day 5, differing only in suffix and vip
                // text.
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_6 + L.CALC_REGISTER_REWARD_INFO_74, 50);
                item.AsMapping.Add("type", LPCValueFactory.Create("attrib"));
                item.AsMapping.Add("icon", LPCValueFactory.Create("attrib"));
                item.AsMapping.Add("vip", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_31));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_60));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                result.AsArray.Add(item);
            }

            if (day == 11)
            {
                // The bsp amount 200 recurs on days 16 and 21 with the same template and name but
                // different suffix and vip texts.
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_7 + L.CALC_REGISTER_REWARD_INFO_75, 200);
                item.AsMapping.Add("type", LPCValueFactory.Create("bsp"));
                item.AsMapping.Add("icon", LPCValueFactory.Create("bsp"));
                item.AsMapping.Add("vip", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_32));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_61));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                result.AsArray.Add(item);
            }

            if (day == 12 || day == 17)
            {
                // Days 12 and 17 share this gem entry of 50. The gem amount rises through the
                // table: 40 on days 2 and 7, 50 here, 60 on day 22, 100 on day 27.
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_2 + L.CALC_REGISTER_REWARD_INFO_76, 50);
                item.AsMapping.Add("type", LPCValueFactory.Create("gem"));
                item.AsMapping.Add("icon", LPCValueFactory.Create("gem"));
                item.AsMapping.Add("vip", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_33));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_67));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                result.AsArray.Add(item);
            }

            if (day == 13)
            {
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_8 + L.CALC_REGISTER_REWARD_INFO_85);
                item.AsMapping.Add("type", LPCValueFactory.Create("item"));
                item.AsMapping.Add("icon", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_4));
                item.AsMapping.Add("vip", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_32));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_62));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                // Some entries add a color number next to the text keys. Entries without it carry
                // no color key at all, so any reader must treat color as optional.
                item.AsMapping.Add("color", LPCValueFactory.Create(194));
                result.AsArray.Add(item);
            }

            if (day == 14 || day == 19)
            {
                // Days 14 and 19 share this money entry of 200000; its name is the same one the
                // second table uses for its own 200000 money entry on days 6 and 11.
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_5 + L.CALC_REGISTER_REWARD_INFO_76, 200000);
                item.AsMapping.Add("type", LPCValueFactory.Create("money"));
                item.AsMapping.Add("icon", LPCValueFactory.Create("money"));
                item.AsMapping.Add("vip", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_33));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_45));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                result.AsArray.Add(item);
            }

            if (day == 15)
            {
                // Days 15, 20 and 25 use this _9 template with amount 50 and color 194, unlike the
                // attrib entries on days 5 and 10, which use _6 and set no color.
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_9 + L.CALC_REGISTER_REWARD_INFO_77, 50);
                item.AsMapping.Add("type", LPCValueFactory.Create("attrib"));
                item.AsMapping.Add("icon", LPCValueFactory.Create("attrib"));
                item.AsMapping.Add("vip", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_34));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_63));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                item.AsMapping.Add("color", LPCValueFactory.Create(194));
                result.AsArray.Add(item);
            }

            if (day == 16)
            {
                // Day 16 is the second of three bsp entries, after days 11 and before 21, all at
                // 200 with name _61.
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_7 + L.CALC_REGISTER_REWARD_INFO_77, 200);
                item.AsMapping.Add("type", LPCValueFactory.Create("bsp"));
                item.AsMapping.Add("icon", LPCValueFactory.Create("bsp"));
                item.AsMapping.Add("vip", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_34));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_61));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                result.AsArray.Add(item);
            }

            if (day == 18)
            {
                // Days 13, 18 and 23 share the _8 template, name _62 and color 194, each with its
                // own suffix and no format argument.
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_8 + L.CALC_REGISTER_REWARD_INFO_86);
                item.AsMapping.Add("type", LPCValueFactory.Create("item"));
                item.AsMapping.Add("icon", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_4));
                item.AsMapping.Add("vip", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_35));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_62));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                item.AsMapping.Add("color", LPCValueFactory.Create(194));
                result.AsArray.Add(item);
            }

            if (day == 20)
            {
                // Same template, amount, name and color as day 15; only suffix and vip text
                // change.
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_9 + L.CALC_REGISTER_REWARD_INFO_78, 50);
                item.AsMapping.Add("type", LPCValueFactory.Create("attrib"));
                item.AsMapping.Add("icon", LPCValueFactory.Create("attrib"));
                item.AsMapping.Add("vip", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_35));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_63));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                item.AsMapping.Add("color", LPCValueFactory.Create(194));
                result.AsArray.Add(item);
            }

            if (day == 21)
            {
                // Last of the bsp 200 entries in this table; its suffix _79 appears nowhere else.
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_7 + L.CALC_REGISTER_REWARD_INFO_79, 200);
                item.AsMapping.Add("type", LPCValueFactory.Create("bsp"));
                item.AsMapping.Add("icon", LPCValueFactory.Create("bsp"));
                item.AsMapping.Add("vip", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_36));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_61));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                result.AsArray.Add(item);
            }

            if (day == 22)
            {
                // Gem 60 with name _68. The days 12 and 17 gem entry uses _67, so each gem amount
                // here has its own name.
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_2 + L.CALC_REGISTER_REWARD_INFO_80, 60);
                item.AsMapping.Add("type", LPCValueFactory.Create("gem"));
                item.AsMapping.Add("icon", LPCValueFactory.Create("gem"));
                item.AsMapping.Add("vip", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_37));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_68));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                result.AsArray.Add(item);
            }

            if (day == 23)
            {
                // Like days 13 and 18 this passes no argument, so the joined _8 and _87 text must
                // hold no placeholder.
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_8 + L.CALC_REGISTER_REWARD_INFO_87);
                item.AsMapping.Add("type", LPCValueFactory.Create("item"));
                item.AsMapping.Add("icon", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_4));
                item.AsMapping.Add("vip", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_36));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_62));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                item.AsMapping.Add("color", LPCValueFactory.Create(194));
                result.AsArray.Add(item);
            }

            if (day == 24)
            {
                // Money 300000 with name _50, the same name the second table pairs with 300000 on
                // days 16 and 21.
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_5 + L.CALC_REGISTER_REWARD_INFO_80, 300000);
                item.AsMapping.Add("type", LPCValueFactory.Create("money"));
                item.AsMapping.Add("icon", LPCValueFactory.Create("money"));
                item.AsMapping.Add("vip", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_37));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_50));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                result.AsArray.Add(item);
            }

            if (day == 25)
            {
                // Third use of the _9 attrib template at 50 with color 194; suffix and vip match
                // the day 26 entry.
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_9 + L.CALC_REGISTER_REWARD_INFO_81, 50);
                item.AsMapping.Add("type", LPCValueFactory.Create("attrib"));
                item.AsMapping.Add("icon", LPCValueFactory.Create("attrib"));
                item.AsMapping.Add("vip", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_38));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_63));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                item.AsMapping.Add("color", LPCValueFactory.Create(194));
                result.AsArray.Add(item);
            }

            if (day == 26)
            {
                // The only gsp entry in either table, at amount 100.
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_10 + L.CALC_REGISTER_REWARD_INFO_81, 100);
                item.AsMapping.Add("type", LPCValueFactory.Create("gsp"));
                item.AsMapping.Add("icon", LPCValueFactory.Create("gsp"));
                item.AsMapping.Add("vip", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_38));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_64));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                result.AsArray.Add(item);
            }

            if (day == 27)
            {
                // Gem 100 with name _49, the name the second table also uses for its gem 100 entry
                // on days 14, 17 and 24. Its vip matches days 22, 24 and 29.
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_2 + L.CALC_REGISTER_REWARD_INFO_80, 100);
                item.AsMapping.Add("type", LPCValueFactory.Create("gem"));
                item.AsMapping.Add("icon", LPCValueFactory.Create("gem"));
                item.AsMapping.Add("vip", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_37));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_49));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                result.AsArray.Add(item);
            }

            if (day == 28)
            {
                // Day 28 is one of two first-table entries with color 195, along with day 30; the
                // others that set a color use 194.
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_11 + L.CALC_REGISTER_REWARD_INFO_88);
                item.AsMapping.Add("type", LPCValueFactory.Create("item"));
                item.AsMapping.Add("icon", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_4));
                item.AsMapping.Add("vip", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_39));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_65));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                item.AsMapping.Add("color", LPCValueFactory.Create(195));
                result.AsArray.Add(item);
            }

            if (day == 29)
            {
                // Money 500000 with name _53, matching the second table's 500000 entry on day 26.
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_5 + L.CALC_REGISTER_REWARD_INFO_80, 500000);
                item.AsMapping.Add("type", LPCValueFactory.Create("money"));
                item.AsMapping.Add("icon", LPCValueFactory.Create("money"));
                item.AsMapping.Add("vip", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_37));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_53));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                result.AsArray.Add(item);
            }

            if (day == 30)
            {
                // Final first-table day: an attrib 50 entry with its own template _12 and name
                // _66, plus color 195.
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_12 + L.CALC_REGISTER_REWARD_INFO_82, 50);
                item.AsMapping.Add("type", LPCValueFactory.Create("attrib"));
                item.AsMapping.Add("icon", LPCValueFactory.Create("attrib"));
                item.AsMapping.Add("vip", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_39));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_66));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                item.AsMapping.Add("color", LPCValueFactory.Create(195));
                result.AsArray.Add(item);
            }
        }
        else
        {
            if (day == 1)
            {
                // Every second-table branch first replaces item with a new mapping, so no entry
                // shares a mapping with another or with the one created at the start. Entries set
                // type, icon, name and desc and sometimes color, never vip. The template here is a
                // single localized string rather than a joined pair.
                item = LPCValueFactory.CreateMapping();
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_5, 100000);
                item.AsMapping.Add("type", LPCValueFactory.Create("money"));
                item.AsMapping.Add("icon", LPCValueFactory.Create("money"));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_40));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                result.AsArray.Add(item);
            }

            if (day == 2)
            {
                item = LPCValueFactory.CreateMapping();
                // Called with no argument, so the _21 text must contain no placeholder for
                // string.Format to accept it.
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_21);
                item.AsMapping.Add("type", LPCValueFactory.Create("item"));
                item.AsMapping.Add("icon", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_22));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_41));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                item.AsMapping.Add("color", LPCValueFactory.Create(197));
                result.AsArray.Add(item);
            }

            // Days 3, 8, 13, 18 and 23, every fifth day from 3, all give the same bsp 200 entry.
            // Day 28 breaks the pattern with its own bsp 3000 entry under a different name.
            if (day == 3 || day == 8 || day == 13 || day == 18 || day == 23)
            {
                item = LPCValueFactory.CreateMapping();
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_7, 200);
                item.AsMapping.Add("type", LPCValueFactory.Create("bsp"));
                item.AsMapping.Add("icon", LPCValueFactory.Create("bsp"));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_42));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                result.AsArray.Add(item);
            }

            if (day == 4)
            {
                // Day 4 is an item entry whose icon, like every item entry, is a localized string,
                // and which carries color 195.
                item = LPCValueFactory.CreateMapping();
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_23);
                item.AsMapping.Add("type", LPCValueFactory.Create("item"));
                item.AsMapping.Add("icon", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_24));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_43));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                item.AsMapping.Add("color", LPCValueFactory.Create(195));
                result.AsArray.Add(item);
            }

            // Days 5, 10, 15, 20 and 25, every fifth day from 5, give rep 300. Day 30 ends the
            // sequence with rep 5000 under a different name.
            if (day == 5 || day == 10 || day == 15 || day == 20 || day == 25)
            {
                item = LPCValueFactory.CreateMapping();
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_13, 300);
                item.AsMapping.Add("type", LPCValueFactory.Create("rep"));
                item.AsMapping.Add("icon", LPCValueFactory.Create("rep"));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_44));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                result.AsArray.Add(item);
            }

            // Days 6 and 11 share money 200000, while days 16 and 21 share 300000 and day 26 gets
            // 500000.
            if (day == 6 || day == 11)
            {
                item = LPCValueFactory.CreateMapping();
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_5, 200000);
                item.AsMapping.Add("type", LPCValueFactory.Create("money"));
                item.AsMapping.Add("icon", LPCValueFactory.Create("money"));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_45));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                result.AsArray.Add(item);
            }

            if (day == 7)
            {
                // The only pet entry; its icon is a fixed string, not the type name and not a
                // localized text.
                item = LPCValueFactory.CreateMapping();
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_14);
                item.AsMapping.Add("type", LPCValueFactory.Create("pet"));
                item.AsMapping.Add("icon", LPCValueFactory.Create("activity_26"));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_46));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                item.AsMapping.Add("color", LPCValueFactory.Create(194));
                result.AsArray.Add(item);
            }

            if (day == 9)
            {
                // Day 9 follows the item pattern of days 2 and 4: localized icon and desc with no
                // format argument, here with color 195.
                item = LPCValueFactory.CreateMapping();
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_25);
                item.AsMapping.Add("type", LPCValueFactory.Create("item"));
                item.AsMapping.Add("icon", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_26));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_47));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                item.AsMapping.Add("color", LPCValueFactory.Create(195));
                result.AsArray.Add(item);
            }

            if (day == 12)
            {
                item = LPCValueFactory.CreateMapping();
                // The derived float is cast to int before formatting, which truncates rather than
                // rounds; with max_hp 1001 the 3601.6 computed earlier is shown as 3601.
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_15, (int)max_hp_for_activity_one);
                item.AsMapping.Add("type", LPCValueFactory.Create("miracle"));
                item.AsMapping.Add("icon", LPCValueFactory.Create("baal"));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_48));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                item.AsMapping.Add("color", LPCValueFactory.Create(195));
                result.AsArray.Add(item);
            }

            // Days 14, 17 and 24 give gem 100 under name _49. Day 27 gives 300 under a separate
            // name.
            if (day == 14 || day == 17 || day == 24)
            {
                item = LPCValueFactory.CreateMapping();
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_2, 100);
                item.AsMapping.Add("type", LPCValueFactory.Create("gem"));
                item.AsMapping.Add("icon", LPCValueFactory.Create("gem"));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_49));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                result.AsArray.Add(item);
            }

            if (day == 16 || day == 21)
            {
                // Money 300000 keeps name _50, as in the first table's day 24 entry.
                item = LPCValueFactory.CreateMapping();
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_5, 300000);
                item.AsMapping.Add("type", LPCValueFactory.Create("money"));
                item.AsMapping.Add("icon", LPCValueFactory.Create("money"));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_50));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                result.AsArray.Add(item);
            }

            // Day 19 is an attrib entry whose icon is localized and whose template takes no
            // argument. color is added before desc here, so key insertion order differs from most
            // entries.
            if (day == 19)
            {
                item = LPCValueFactory.CreateMapping();
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_17);
                item.AsMapping.Add("type", LPCValueFactory.Create("attrib"));
                item.AsMapping.Add("icon", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_18));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_51));
                item.AsMapping.Add("color", LPCValueFactory.Create(195));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                result.AsArray.Add(item);
            }

            if (day == 22)
            {
                item = LPCValueFactory.CreateMapping();
                // Same truncating cast as day 12, on the second derived value: with max_hp 1000
                // the text receives 1900.
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_16, (int)max_hp_for_activity_two);
                item.AsMapping.Add("type", LPCValueFactory.Create("miracle"));
                item.AsMapping.Add("icon", LPCValueFactory.Create("mastema"));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_52));
                item.AsMapping.Add("color", LPCValueFactory.Create(195));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                result.AsArray.Add(item);
            }

            if (day == 26)
            {
                item = LPCValueFactory.CreateMapping();
                // The largest money amount, 500000, keeps name _53 as in the first table.
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_5, 500000);
                item.AsMapping.Add("type", LPCValueFactory.Create("money"));
                item.AsMapping.Add("icon", LPCValueFactory.Create("money"));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_53));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                result.AsArray.Add(item);
            }

            if (day == 27)
            {
                item = LPCValueFactory.CreateMapping();
                // Gem 300 is the largest gem amount in either table and has its own name, _69.
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_2, 300);
                item.AsMapping.Add("type", LPCValueFactory.Create("gem"));
                item.AsMapping.Add("icon", LPCValueFactory.Create("gem"));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_69));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                result.AsArray.Add(item);
            }

            if (day == 28)
            {
                item = LPCValueFactory.CreateMapping();
                // Same _7 template as the bsp 200 entries but amount 3000 and a separate name _54,
                // so the text differs only by its number while the name sets it apart.
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_7, 3000);
                item.AsMapping.Add("type", LPCValueFactory.Create("bsp"));
                item.AsMapping.Add("icon", LPCValueFactory.Create("bsp"));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_54));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                result.AsArray.Add(item);
            }

            if (day == 29)
            {
                item = LPCValueFactory.CreateMapping();
                // Day 29 mirrors day 19: an attrib entry with localized icon, no format argument,
                // and color added before desc, here 197.
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_19);
                item.AsMapping.Add("type", LPCValueFactory.Create("attrib"));
                item.AsMapping.Add("icon", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_20));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_55));
                item.AsMapping.Add("color", LPCValueFactory.Create(197));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                result.AsArray.Add(item);
            }

            if (day == 30)
            {
                item = LPCValueFactory.CreateMapping();
                // Final day: rep 5000 through the same _13 template used for the 300 entries, with
                // its own name _56.
                desc = string.Format(L.CALC_REGISTER_REWARD_INFO_13, 5000);
                item.AsMapping.Add("type", LPCValueFactory.Create("rep"));
                item.AsMapping.Add("icon", LPCValueFactory.Create("rep"));
                item.AsMapping.Add("name", LPCValueFactory.Create(L.CALC_REGISTER_REWARD_INFO_56));
                item.AsMapping.Add("desc", LPCValueFactory.Create(desc));
                result.AsArray.Add(item);
            }
        }

        // The array holds the single mapping from the matching branch for days 1 to 30 of either
        // table, and is empty for any other day.
        return result;
    }
}
