/*
 * Builds a four-entry LPC array from the member level and year flag read through Logic.QQVipM and
 * from attributes on Logic.ME.user, then returns the entry chosen by index. Entries 0 and 1 are
 * mappings whose text is joined from localized strings in L, and entry 1 also carries a classId.
 * Entry 2 is an array of ten reward rows. Entry 3 is a mapping with a "scroll" list of level/price
 * pairs and a "gift" list of eight two-row tiers. Each reward row is a mapping with type, icon,
 * count and desc. Its desc is a localized template filled with an amount and a status text, picked
 * by comparing member level, player level and stored bonus attributes.
 */
using Logic.LPC;

public partial class ScriptM
{

    /// <summary>
    /// Returns entry index of a four-entry LPC array that is built in full on each call: 0 and 1
    /// are text mappings, 2 is the daily reward row array and 3 is the level bonus mapping. A
    /// negative index returns null before any state is read. For 0 to 3 the whole array is still
    /// built, so every attribute query below runs even when only one entry is wanted.
    /// </summary>
    static object CALC_QQVIP(int index)
    {
        // The negative check comes first, so a negative index returns null without querying the
        // member level or any user attribute.
        if (index < 0)
        {
            return null;
        }
        // level is compared for exact equality with 1 to 8 in the daily rows and tested with level
        // > 0 in the yearly and gift rows. Zero matches no tier and fails every level > 0 test.
        int level = Logic.QQVipM.GetLevel();
        // isyear only affects the two yearly rows of entry 2, and there only when level is above
        // zero.
        bool isyear = Logic.QQVipM.GetIsYearVip();

        // ret is the outer result, and entries are appended in the order 0, 1, 2, 3. Changing the
        // append order changes what each index returns.
        LPCValue ret = LPCValueFactory.CreateArray();
        // data and map are reused scratch holders. Each block reassigns them to fresh containers
        // before filling, so no container is added to two parents.
        LPCValue data = LPCValueFactory.CreateArray();
        // The first block uses this mapping as is. Every later row creates its own mapping first.
        LPCValue map = LPCValueFactory.CreateMapping();
        // desc is built by concatenation within a block and overwritten at the start of the next
        // block that uses it.
        string desc = string.Empty;
        
        {
            // Entry 0 text is three localized fragments joined in order with no separator.
            desc = L.CALC_QQVIP_1_1;
            desc += L.CALC_QQVIP_1_2;
            desc += L.CALC_QQVIP_1_3;
            // desc is the only key placed in entry 0.
            map.AsMapping.Add("desc", LPCValueFactory.Create(desc));                      // 描述
            // Appended first, this mapping becomes entry 0.
            ret.AsArray.Add(map);
        }
        {
            // A new mapping is needed here, because adding to the entry 0 mapping would put entry
            // 1's keys into entry 0's object.
            map = LPCValueFactory.CreateMapping();
            // Entry 1 pairs the fixed classId 9308 with a desc of seven joined fragments.
            map.AsMapping.Add("classId", LPCValueFactory.Create(9308));                   // 物品ID
            desc = L.CALC_QQVIP_2_1;
            desc += L.CALC_QQVIP_2_2;
            desc += L.CALC_QQVIP_2_3;
            desc += L.CALC_QQVIP_2_4;
            desc += L.CALC_QQVIP_2_5;
            desc += L.CALC_QQVIP_2_6;
            desc += L.CALC_QQVIP_2_7;
            map.AsMapping.Add("desc", LPCValueFactory.Create(desc));                     // 描述
            // Appended second, this mapping becomes entry 1.
            ret.AsArray.Add(map);
        }
        {
            // QQ会员物品奖励
            bool hasDaily = Logic.ME.user.QueryAttrib("qq/daily_bonus") == 1;
            // hasDaily, read just above, is true only when the stored attribute equals exactly 1;
            // any other value, such as 0 or 2, selects 3_5 instead of 3_4 wherever a status is
            // chosen. Entry 2 is a flat array: eight per-tier money rows for tiers 1 to 8, then
            // two rows gated by level > 0 && isyear.
            data = LPCValueFactory.CreateArray();
            // Every tier row has the same shape: type item, icon money, a display count string,
            // and a desc made by filling template 3_1 with the integer amount and a status string.
            map = LPCValueFactory.CreateMapping();
            map.AsMapping.Add("type", LPCValueFactory.Create("item"));                     // 类型
            map.AsMapping.Add("icon", LPCValueFactory.Create("money"));                    // 图片
            // The display count and the integer amount given to the template are kept in step per
            // tier, here 1万 with 10000. Changing a tier amount means changing both.
            map.AsMapping.Add("count", LPCValueFactory.Create("1万"));                     // 数量
            // Only the row whose tier equals level gets a hasDaily-based status: 3_4 when set, 3_5
            // otherwise. Every other row gets 3_2 filled with its tier label, here LV1. With level
            // 1, this row takes the hasDaily branch and rows 2 to 8 take the label branch.
            if (level == 1)
            {
                if (hasDaily)
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_3_1, 10000, L.CALC_QQVIP_3_4)));// 描述
                else
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_3_1, 10000, L.CALC_QQVIP_3_5)));// 描述
            }
            else
                map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_3_1, 10000, string.Format(L.CALC_QQVIP_3_2, "LV1"))));// 描述
            // Rows are appended in tier order, so the tier N row sits at position N-1 of entry 2.
            data.AsArray.Add(map);

            // A fresh mapping before each row keeps the rows separate. Reusing the previous one
            // would put two rows' keys in one object.
            map = LPCValueFactory.CreateMapping();
            map.AsMapping.Add("type", LPCValueFactory.Create("item"));                     // 类型
            map.AsMapping.Add("icon", LPCValueFactory.Create("money"));                    // 图片
            map.AsMapping.Add("count", LPCValueFactory.Create("2万"));                     // 数量
            // Tier 2 trace. With level 2 and hasDaily true, desc is 3_1 filled with 20000 and 3_4.
            // With level 5, it is 3_1 filled with 20000 and 3_2 filled with LV2.
            if (level == 2)
            {
                if (hasDaily)
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_3_1, 20000, L.CALC_QQVIP_3_4)));// 描述
                else
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_3_1, 20000, L.CALC_QQVIP_3_5)));// 描述
            }
            else
                map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_3_1, 20000, string.Format(L.CALC_QQVIP_3_2, "LV2"))));// 描述
            data.AsArray.Add(map);

            map = LPCValueFactory.CreateMapping();
            map.AsMapping.Add("type", LPCValueFactory.Create("item"));                     // 类型
            map.AsMapping.Add("icon", LPCValueFactory.Create("money"));                    // 图片
            map.AsMapping.Add("count", LPCValueFactory.Create("3万"));                     // 数量
            // Tier 3 trace. With level 0, no tier matches, so this row, like every tier row, gives
            // 3_1 filled with 30000 and 3_2 filled with LV3.
            if (level == 3)
            {
                if (hasDaily)
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_3_1, 30000, L.CALC_QQVIP_3_4)));// 描述
                else
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_3_1, 30000, L.CALC_QQVIP_3_5)));// 描述
            }
            else
                map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_3_1, 30000, string.Format(L.CALC_QQVIP_3_2, "LV3"))));// 描述
            data.AsArray.Add(map);

            map = LPCValueFactory.CreateMapping();
            map.AsMapping.Add("type", LPCValueFactory.Create("item"));                     // 类型
            map.AsMapping.Add("icon", LPCValueFactory.Create("money"));                    // 图片
            map.AsMapping.Add("count", LPCValueFactory.Create("4万"));                     // 数量
            // Tiers are exact matches, not thresholds. Level 6 picks only the tier 6 row, and rows
            // 1 to 5 still show their label text.
            if (level == 4)
            {
                if (hasDaily)
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_3_1, 40000, L.CALC_QQVIP_3_4)));// 描述
                else
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_3_1, 40000, L.CALC_QQVIP_3_5)));// 描述
            }
            else
                map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_3_1, 40000, string.Format(L.CALC_QQVIP_3_2, "LV4"))));// 描述
            data.AsArray.Add(map);

            map = LPCValueFactory.CreateMapping();
            map.AsMapping.Add("type", LPCValueFactory.Create("item"));                     // 类型
            map.AsMapping.Add("icon", LPCValueFactory.Create("money"));                    // 图片
            map.AsMapping.Add("count", LPCValueFactory.Create("5万"));                     // 数量
            // A level above 8 matches none of the eight tier rows, so all eight take the label
            // branch. The yearly rows below only need level > 0.
            if (level == 5)
            {
                if (hasDaily)
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_3_1, 50000, L.CALC_QQVIP_3_4)));// 描述
                else
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_3_1, 50000, L.CALC_QQVIP_3_5)));// 描述
            }
            else
                map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_3_1, 50000, string.Format(L.CALC_QQVIP_3_2, "LV5"))));// 描述
            data.AsArray.Add(map);

            map = LPCValueFactory.CreateMapping();
            map.AsMapping.Add("type", LPCValueFactory.Create("item"));                     // 类型
            map.AsMapping.Add("icon", LPCValueFactory.Create("money"));                    // 图片
            map.AsMapping.Add("count", LPCValueFactory.Create("6万"));                     // 数量
            if (level == 6)
            {
                if (hasDaily)
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_3_1, 60000, L.CALC_QQVIP_3_4)));// 描述
                else
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_3_1, 60000, L.CALC_QQVIP_3_5)));// 描述
            }
            else
                map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_3_1, 60000, string.Format(L.CALC_QQVIP_3_2, "LV6"))));// 描述
            data.AsArray.Add(map);

            map = LPCValueFactory.CreateMapping();
            map.AsMapping.Add("type", LPCValueFactory.Create("item"));                     // 类型
            map.AsMapping.Add("icon", LPCValueFactory.Create("money"));                    // 图片
            map.AsMapping.Add("count", LPCValueFactory.Create("7万"));                     // 数量
            if (level == 7)
            {
                if (hasDaily)
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_3_1, 70000, L.CALC_QQVIP_3_4)));// 描述
                else
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_3_1, 70000, L.CALC_QQVIP_3_5)));// 描述
            }
            else
                map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_3_1, 70000, string.Format(L.CALC_QQVIP_3_2, "LV7"))));// 描述
            data.AsArray.Add(map);

            map = LPCValueFactory.CreateMapping();
            map.AsMapping.Add("type", LPCValueFactory.Create("item"));                     // 类型
            map.AsMapping.Add("icon", LPCValueFactory.Create("money"));                    // 图片
            map.AsMapping.Add("count", LPCValueFactory.Create("8万"));                     // 数量
            // This is the last per-tier row. Adding a tier block before the yearly rows shifts the
            // yearly rows' positions in entry 2.
            if (level == 8)
            {
                if (hasDaily)
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_3_1, 80000, L.CALC_QQVIP_3_4)));// 描述
                else
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_3_1, 80000, L.CALC_QQVIP_3_5)));// 描述
            }
            else
                map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_3_1, 80000, string.Format(L.CALC_QQVIP_3_2, "LV8"))));// 描述
            data.AsArray.Add(map);

            // The next two rows depend on level > 0 && isyear rather than on an exact tier: a
            // money row of 10000 and a talent row of 500.
            map = LPCValueFactory.CreateMapping();
            map.AsMapping.Add("type", LPCValueFactory.Create("item"));                     // 类型
            map.AsMapping.Add("icon", LPCValueFactory.Create("money"));                    // 图片
            map.AsMapping.Add("count", LPCValueFactory.Create("1万"));                     // 数量
            // C# pairs each else with the nearest unmatched if, so the first else belongs to if
            // (hasDaily) and the second to the outer condition. A zero level or a false isyear
            // therefore gives 3_3 whatever hasDaily holds. Example: level 2 with isyear false
            // gives 3_1 filled with 10000 and 3_3.
            if (level > 0 && isyear)
                if (hasDaily)
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_3_1, 10000, L.CALC_QQVIP_3_4)));// 描述
                else
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_3_1, 10000, L.CALC_QQVIP_3_5)));// 描述
            else
                map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_3_1, 10000, L.CALC_QQVIP_3_3)));// 描述
            data.AsArray.Add(map);

            // The talent row uses template 3_6 instead of 3_1, with the same three-way choice of
            // status text.
            map = LPCValueFactory.CreateMapping();
            map.AsMapping.Add("type", LPCValueFactory.Create("item"));                     // 类型
            map.AsMapping.Add("icon", LPCValueFactory.Create("talent"));                    // 图片
            // The count here is the string 500, while the template receives the integer 500.
            map.AsMapping.Add("count", LPCValueFactory.Create("500"));                     // 数量
            if (level > 0 && isyear)
                if (hasDaily)
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_3_6, 500, L.CALC_QQVIP_3_4)));// 描述
                else
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_3_6, 500, L.CALC_QQVIP_3_5)));// 描述
            else
                map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_3_6, 500, L.CALC_QQVIP_3_3)));// 描述
            // This is the tenth and last row of entry 2.
            data.AsArray.Add(map);

            // The whole row array becomes entry 2.
            ret.AsArray.Add(data);
        }
        {
            // Entry 3 is a mapping with two keys. scroll holds eight level/price pairs, and gift
            // holds eight tiers of two row mappings each.
            LPCValue bonus = LPCValueFactory.CreateMapping();
            data = LPCValueFactory.CreateArray();
            map = LPCValueFactory.CreateMapping();
            // Scroll pairs are constants whose price is level times 100: level 10 costs 1000 and
            // level 80 costs 8000. None of them depend on player state.
            map.AsMapping.Add("level", LPCValueFactory.Create(10));                        // 级别
            map.AsMapping.Add("price", LPCValueFactory.Create(1000));                      // 价钱
            data.AsArray.Add(map);

            map = LPCValueFactory.CreateMapping();
            map.AsMapping.Add("level", LPCValueFactory.Create(20));                        // 级别
            map.AsMapping.Add("price", LPCValueFactory.Create(2000));                      // 价钱
            data.AsArray.Add(map);

            map = LPCValueFactory.CreateMapping();
            map.AsMapping.Add("level", LPCValueFactory.Create(30));                        // 级别
            map.AsMapping.Add("price", LPCValueFactory.Create(3000));                      // 价钱
            data.AsArray.Add(map);

            map = LPCValueFactory.CreateMapping();
            map.AsMapping.Add("level", LPCValueFactory.Create(40));                        // 级别
            map.AsMapping.Add("price", LPCValueFactory.Create(4000));                      // 价钱
            data.AsArray.Add(map);

            map = LPCValueFactory.CreateMapping();
            map.AsMapping.Add("level", LPCValueFactory.Create(50));                        // 级别
            map.AsMapping.Add("price", LPCValueFactory.Create(5000));                      // 价钱
            data.AsArray.Add(map);

            map = LPCValueFactory.CreateMapping();
            map.AsMapping.Add("level", LPCValueFactory.Create(60));                        // 级别
            map.AsMapping.Add("price", LPCValueFactory.Create(6000));                      // 价钱
            data.AsArray.Add(map);

            map = LPCValueFactory.CreateMapping();
            map.AsMapping.Add("level", LPCValueFactory.Create(70));                        // 级别
            map.AsMapping.Add("price", LPCValueFactory.Create(7000));                      // 价钱
            data.AsArray.Add(map);

            map = LPCValueFactory.CreateMapping();
            map.AsMapping.Add("level", LPCValueFactory.Create(80));                        // 级别
            map.AsMapping.Add("price", LPCValueFactory.Create(8000));                      // 价钱
            data.AsArray.Add(map);

            // data now belongs to bonus under scroll. It is reassigned before the first gift row,
            // so scroll's list is left unchanged.
            bonus.AsMapping.Add("scroll", data);

            // ret_level is the stored level_bonus attribute, and each gift tier compares it
            // against its own threshold T. A value of 35 passes tiers 10, 20 and 30 and fails
            // tiers 40 to 80.
            int ret_level = Logic.ME.user.QueryAttrib("qq/level_bonus");
            // group gathers one two-row array per threshold T = 10, 20, ..., 80, in ascending
            // order.
            LPCValue group = LPCValueFactory.CreateArray();
            data = LPCValueFactory.CreateArray();
            // Tier T = 10 money row: count 1万 with amount 10000. Across all tiers the amount is T
            // times 1000.
            map = LPCValueFactory.CreateMapping();
            map.AsMapping.Add("type", LPCValueFactory.Create("item"));                     // 类型
            map.AsMapping.Add("icon", LPCValueFactory.Create("money"));                    // 图片
            map.AsMapping.Add("count", LPCValueFactory.Create("1万"));                     // 数量
            // Three cases pick the status. If level > 0 and player level is at least T, ret_level
            // >= T selects 4_5 and a lower value selects 4_6. Else, if player level is below T,
            // 4_4 is filled with T. Otherwise, when level is not above zero and player level is at
            // least T, 4_3 is filled with T. The second case does not look at level, so a player
            // with level 0 who is below T also gets 4_4.
            if (level > 0 && Logic.ME.user.QueryAttrib("level") >= 10)
                if (ret_level >= 10)
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_1, 10000, L.CALC_QQVIP_4_5)));// 描述
                else
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_1, 10000, L.CALC_QQVIP_4_6)));// 描述
            else if (Logic.ME.user.QueryAttrib("level") < 10)
                map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_1, 10000, string.Format(L.CALC_QQVIP_4_4, 10))));// 描述
            else
                map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_1, 10000, string.Format(L.CALC_QQVIP_4_3, 10))));// 描述
            data.AsArray.Add(map);

            // The rep row sits beside the money row in the same tier array and repeats the same
            // three-way choice with template 4_2.
            map = LPCValueFactory.CreateMapping();
            map.AsMapping.Add("type", LPCValueFactory.Create("item"));                     // 类型
            map.AsMapping.Add("icon", LPCValueFactory.Create("rep"));                    // 图片
            // Unlike the money rows, the rep count is stored as an integer, T times 10. Readers of
            // count therefore see both strings and numbers.
            map.AsMapping.Add("count", LPCValueFactory.Create(100));                     // 数量
            // The thresholds are inclusive: player level exactly 10 passes the first test, and
            // ret_level exactly 10 selects 4_5.
            if (level > 0 && Logic.ME.user.QueryAttrib("level") >= 10)
                if (ret_level >= 10)
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_2, 100, L.CALC_QQVIP_4_5)));// 描述
                else
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_2, 100, L.CALC_QQVIP_4_6)));// 描述
            else if (Logic.ME.user.QueryAttrib("level") < 10)
                map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_2, 100, string.Format(L.CALC_QQVIP_4_4, 10))));// 描述
            else
                map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_2, 100, string.Format(L.CALC_QQVIP_4_3, 10))));// 描述
            data.AsArray.Add(map);

            // Appending data to group closes tier 10. data is then replaced, so tier 20 starts in
            // a new array.
            group.AsArray.Add(data);

            data = LPCValueFactory.CreateArray();
            map = LPCValueFactory.CreateMapping();
            map.AsMapping.Add("type", LPCValueFactory.Create("item"));                     // 类型
            map.AsMapping.Add("icon", LPCValueFactory.Create("money"));                    // 图片
            map.AsMapping.Add("count", LPCValueFactory.Create("2万"));                     // 数量
            // Tier 20 trace. Level 3, player level 25 and ret_level 10 give 4_1 filled with 20000
            // and 4_6. The same player at player level 15 gets 4_4 filled with 20.
            if (level > 0 && Logic.ME.user.QueryAttrib("level") >= 20)
                if (ret_level >= 20)
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_1, 20000, L.CALC_QQVIP_4_5)));// 描述
                else
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_1, 20000, L.CALC_QQVIP_4_6)));// 描述
            else if (Logic.ME.user.QueryAttrib("level") < 20)
                map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_1, 20000, string.Format(L.CALC_QQVIP_4_4, 20))));// 描述
            else
                map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_1, 20000, string.Format(L.CALC_QQVIP_4_3, 20))));// 描述
            data.AsArray.Add(map);

            map = LPCValueFactory.CreateMapping();
            map.AsMapping.Add("type", LPCValueFactory.Create("item"));                     // 类型
            map.AsMapping.Add("icon", LPCValueFactory.Create("rep"));                    // 图片
            map.AsMapping.Add("count", LPCValueFactory.Create(200));                     // 数量
            if (level > 0 && Logic.ME.user.QueryAttrib("level") >= 20)
                if (ret_level >= 20)
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_2, 200, L.CALC_QQVIP_4_5)));// 描述
                else
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_2, 200, L.CALC_QQVIP_4_6)));// 描述
            else if (Logic.ME.user.QueryAttrib("level") < 20)
                map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_2, 200, string.Format(L.CALC_QQVIP_4_4, 20))));// 描述
            else
                map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_2, 200, string.Format(L.CALC_QQVIP_4_3, 20))));// 描述
            data.AsArray.Add(map);

            group.AsArray.Add(data);

            data = LPCValueFactory.CreateArray();
            map = LPCValueFactory.CreateMapping();
            map.AsMapping.Add("type", LPCValueFactory.Create("item"));                     // 类型
            map.AsMapping.Add("icon", LPCValueFactory.Create("money"));                    // 图片
            map.AsMapping.Add("count", LPCValueFactory.Create("3万"));                     // 数量
            // Tier 30 trace. Level 0 with player level 45 fails the first test and the second, so
            // desc is 4_1 with 30000 and 4_3 filled with 30.
            if (level > 0 && Logic.ME.user.QueryAttrib("level") >= 30)
                if (ret_level >= 30)
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_1, 30000, L.CALC_QQVIP_4_5)));// 描述
                else
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_1, 30000, L.CALC_QQVIP_4_6)));// 描述
            else if (Logic.ME.user.QueryAttrib("level") < 30)
                map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_1, 30000, string.Format(L.CALC_QQVIP_4_4, 30))));// 描述
            else
                map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_1, 30000, string.Format(L.CALC_QQVIP_4_3, 30))));// 描述
            data.AsArray.Add(map);

            map = LPCValueFactory.CreateMapping();
            map.AsMapping.Add("type", LPCValueFactory.Create("item"));                     // 类型
            map.AsMapping.Add("icon", LPCValueFactory.Create("rep"));                    // 图片
            map.AsMapping.Add("count", LPCValueFactory.Create(300));                     // 数量
            if (level > 0 && Logic.ME.user.QueryAttrib("level") >= 30)
                if (ret_level >= 30)
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_2, 300, L.CALC_QQVIP_4_5)));// 描述
                else
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_2, 300, L.CALC_QQVIP_4_6)));// 描述
            else if (Logic.ME.user.QueryAttrib("level") < 30)
                map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_2, 300, string.Format(L.CALC_QQVIP_4_4,30))));// 描述
            else
                map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_2, 300, string.Format(L.CALC_QQVIP_4_3, 30))));// 描述
            data.AsArray.Add(map);

            group.AsArray.Add(data);

            data = LPCValueFactory.CreateArray();
            map = LPCValueFactory.CreateMapping();
            map.AsMapping.Add("type", LPCValueFactory.Create("item"));                     // 类型
            map.AsMapping.Add("icon", LPCValueFactory.Create("money"));                    // 图片
            map.AsMapping.Add("count", LPCValueFactory.Create("4万"));                     // 数量
            // Tier 40 trace. With level above zero, player level 40 or more and ret_level 40, both
            // rows of this tier take 4_5.
            if (level > 0 && Logic.ME.user.QueryAttrib("level") >= 40)
                if (ret_level >= 40)
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_1, 40000, L.CALC_QQVIP_4_5)));// 描述
                else
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_1, 40000, L.CALC_QQVIP_4_6)));// 描述
            else if (Logic.ME.user.QueryAttrib("level") < 40)
                map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_1, 40000, string.Format(L.CALC_QQVIP_4_4, 40))));// 描述
            else
                map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_1, 40000, string.Format(L.CALC_QQVIP_4_3, 40))));// 描述
            data.AsArray.Add(map);

            map = LPCValueFactory.CreateMapping();
            map.AsMapping.Add("type", LPCValueFactory.Create("item"));                     // 类型
            map.AsMapping.Add("icon", LPCValueFactory.Create("rep"));                    // 图片
            map.AsMapping.Add("count", LPCValueFactory.Create(400));                     // 数量
            if (level > 0 && Logic.ME.user.QueryAttrib("level") >= 40)
                if (ret_level >= 40)
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_2, 400, L.CALC_QQVIP_4_5)));// 描述
                else
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_2, 400, L.CALC_QQVIP_4_6)));// 描述
            else if (Logic.ME.user.QueryAttrib("level") < 40)
                map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_2, 400, string.Format(L.CALC_QQVIP_4_4, 40))));// 描述
            else
                map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_2, 400, string.Format(L.CALC_QQVIP_4_3, 40))));// 描述
            data.AsArray.Add(map);

            group.AsArray.Add(data);

            data = LPCValueFactory.CreateArray();
            map = LPCValueFactory.CreateMapping();
            map.AsMapping.Add("type", LPCValueFactory.Create("item"));                     // 类型
            map.AsMapping.Add("icon", LPCValueFactory.Create("money"));                    // 图片
            map.AsMapping.Add("count", LPCValueFactory.Create("5万"));                     // 数量
            // Tier 50 follows the same rules: amount 50000 is T times 1000 and rep 500 is T times
            // 10.
            if (level > 0 && Logic.ME.user.QueryAttrib("level") >= 50)
                if (ret_level >= 50)
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_1, 50000, L.CALC_QQVIP_4_5)));// 描述
                else
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_1, 50000, L.CALC_QQVIP_4_6)));// 描述
            else if (Logic.ME.user.QueryAttrib("level") < 50)
                map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_1, 50000, string.Format(L.CALC_QQVIP_4_4, 50))));// 描述
            else
                map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_1, 50000, string.Format(L.CALC_QQVIP_4_3, 50))));// 描述
            data.AsArray.Add(map);

            map = LPCValueFactory.CreateMapping();
            map.AsMapping.Add("type", LPCValueFactory.Create("item"));                     // 类型
            map.AsMapping.Add("icon", LPCValueFactory.Create("rep"));                    // 图片
            map.AsMapping.Add("count", LPCValueFactory.Create(500));                     // 数量
            if (level > 0 && Logic.ME.user.QueryAttrib("level") >= 50)
                if (ret_level >= 50)
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_2, 500, L.CALC_QQVIP_4_5)));// 描述
                else
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_2, 500, L.CALC_QQVIP_4_6)));// 描述
            else if (Logic.ME.user.QueryAttrib("level") < 50)
                map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_2, 500, string.Format(L.CALC_QQVIP_4_4, 50))));// 描述
            else
                map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_2, 500, string.Format(L.CALC_QQVIP_4_3, 50))));// 描述
            data.AsArray.Add(map);

            group.AsArray.Add(data);

            data = LPCValueFactory.CreateArray();
            map = LPCValueFactory.CreateMapping();
            map.AsMapping.Add("type", LPCValueFactory.Create("item"));                     // 类型
            map.AsMapping.Add("icon", LPCValueFactory.Create("money"));                    // 图片
            map.AsMapping.Add("count", LPCValueFactory.Create("6万"));                     // 数量
            // Player level is queried anew in each test. The results agree as long as the
            // attribute does not change during the call.
            if (level > 0 && Logic.ME.user.QueryAttrib("level") >= 60)
                if (ret_level >= 60)
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_1, 60000, L.CALC_QQVIP_4_5)));// 描述
                else
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_1, 60000, L.CALC_QQVIP_4_6)));// 描述
            else if (Logic.ME.user.QueryAttrib("level") < 60)
                map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_1, 60000, string.Format(L.CALC_QQVIP_4_4, 60))));// 描述
            else
                map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_1, 60000, string.Format(L.CALC_QQVIP_4_3, 60))));// 描述
            data.AsArray.Add(map);

            map = LPCValueFactory.CreateMapping();
            map.AsMapping.Add("type", LPCValueFactory.Create("item"));                     // 类型
            map.AsMapping.Add("icon", LPCValueFactory.Create("rep"));                    // 图片
            map.AsMapping.Add("count", LPCValueFactory.Create(600));                     // 数量
            if (level > 0 && Logic.ME.user.QueryAttrib("level") >= 60)
                if (ret_level >= 60)
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_2, 600, L.CALC_QQVIP_4_5)));// 描述
                else
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_2, 600, L.CALC_QQVIP_4_6)));// 描述
            else if (Logic.ME.user.QueryAttrib("level") < 60)
                map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_2, 600, string.Format(L.CALC_QQVIP_4_4, 60))));// 描述
            else
                map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_2, 600, string.Format(L.CALC_QQVIP_4_3, 60))));// 描述
            data.AsArray.Add(map);

            group.AsArray.Add(data);

            data = LPCValueFactory.CreateArray();
            map = LPCValueFactory.CreateMapping();
            map.AsMapping.Add("type", LPCValueFactory.Create("item"));                     // 类型
            map.AsMapping.Add("icon", LPCValueFactory.Create("money"));                    // 图片
            map.AsMapping.Add("count", LPCValueFactory.Create("7万"));                     // 数量
            // Tier 70 trace. A player with level above zero, player level 90 and ret_level 80 gets
            // 4_5 here, since 80 >= 70.
            if (level > 0 && Logic.ME.user.QueryAttrib("level") >= 70)
                if (ret_level >= 70)
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_1, 70000, L.CALC_QQVIP_4_5)));// 描述
                else
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_1, 70000, L.CALC_QQVIP_4_6)));// 描述
            else if (Logic.ME.user.QueryAttrib("level") < 70)
                map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_1, 70000, string.Format(L.CALC_QQVIP_4_4, 70))));// 描述
            else
                map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_1, 70000, string.Format(L.CALC_QQVIP_4_3, 70))));// 描述
            data.AsArray.Add(map);

            map = LPCValueFactory.CreateMapping();
            map.AsMapping.Add("type", LPCValueFactory.Create("item"));                     // 类型
            map.AsMapping.Add("icon", LPCValueFactory.Create("rep"));                    // 图片
            map.AsMapping.Add("count", LPCValueFactory.Create(700));                     // 数量
            if (level > 0 && Logic.ME.user.QueryAttrib("level") >= 70)
                if (ret_level >= 70)
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_2, 700, L.CALC_QQVIP_4_5)));// 描述
                else
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_2, 700, L.CALC_QQVIP_4_6)));// 描述
            else if (Logic.ME.user.QueryAttrib("level") < 70)
                map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_2, 700, string.Format(L.CALC_QQVIP_4_4, 70))));// 描述
            else
                map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_2, 700, string.Format(L.CALC_QQVIP_4_3, 70))));// 描述
            data.AsArray.Add(map);

            group.AsArray.Add(data);

            data = LPCValueFactory.CreateArray();
            map = LPCValueFactory.CreateMapping();
            map.AsMapping.Add("type", LPCValueFactory.Create("item"));                     // 类型
            map.AsMapping.Add("icon", LPCValueFactory.Create("money"));                    // 图片
            map.AsMapping.Add("count", LPCValueFactory.Create("8万"));                     // 数量
            // Tier 80 is the highest threshold. A player level above 80 passes every tier's player
            // level test.
            if (level > 0 && Logic.ME.user.QueryAttrib("level") >= 80)
                if (ret_level >= 80)
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_1, 80000, L.CALC_QQVIP_4_5)));// 描述
                else
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_1, 80000, L.CALC_QQVIP_4_6)));// 描述
            else if (Logic.ME.user.QueryAttrib("level") < 80)
                map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_1, 80000, string.Format(L.CALC_QQVIP_4_4, 80))));// 描述
            else
                map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_1, 80000, string.Format(L.CALC_QQVIP_4_3, 80))));// 描述
            data.AsArray.Add(map);

            map = LPCValueFactory.CreateMapping();
            map.AsMapping.Add("type", LPCValueFactory.Create("item"));                     // 类型
            map.AsMapping.Add("icon", LPCValueFactory.Create("rep"));                    // 图片
            map.AsMapping.Add("count", LPCValueFactory.Create(800));                     // 数量
            // The last rep row is 800, so rep counts run 100 to 800 in steps of 100 across the
            // eight tiers.
            if (level > 0 && Logic.ME.user.QueryAttrib("level") >= 80)
                if (ret_level >= 80)
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_2, 800, L.CALC_QQVIP_4_5)));// 描述
                else
                    map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_2, 800, L.CALC_QQVIP_4_6)));// 描述
            else if (Logic.ME.user.QueryAttrib("level") < 80)
                map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_2, 800, string.Format(L.CALC_QQVIP_4_4, 80))));// 描述
            else
                map.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_QQVIP_4_2, 800, string.Format(L.CALC_QQVIP_4_3, 80))));// 描述
            data.AsArray.Add(map);

            // group now holds eight tier arrays, with tier T at position T/10 - 1.
            group.AsArray.Add(data);

            // gift is added after scroll, so entry 3 holds both keys.
            bonus.AsMapping.Add("gift", group);

            // Appended fourth, bonus becomes entry 3, the highest index the array holds.
            ret.AsArray.Add(bonus);
        }

        // index selects one of the four entries built above. Only that entry is returned to the
        // caller.
        return ret.AsArray[index];
    }

}
