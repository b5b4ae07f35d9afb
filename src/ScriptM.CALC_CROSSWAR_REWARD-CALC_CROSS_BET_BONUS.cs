/*
 * Builds lists of reward entries, each entry a mapping with a "type", an "icon" key and a
 * formatted "desc" text, and returns the list as an LPC array. Both methods first walk an integer
 * array from the caller and turn each value into two bonuses, using the same table: a money amount
 * summed into icon and a count summed into rep. CALC_CROSSWAR_REWARD adds those bonuses to fixed
 * amounts chosen by isFinal, isHigh, rank and winNum. CALC_CROSS_BET_BONUS shows the bonuses alone
 * and also stores each raw total under "num". The methods share no state, and each call builds and
 * returns a new list, so calls can come in any order.
 */
using UnityEngine;

using Logic;
using Logic.LPC;

public partial class ScriptM
{

    /// <summary>
    /// Returns an array of up to three mappings in a fixed order: the "money" entry, then the "rep"
    /// entry, then the "tournament_1" entry. isFinal picks a table of six rank brackets (1, 2, 3–4,
    /// 5–8, 9–16, 17–32) or a table of three tiers (1, 2, any other rank), and isHigh picks the
    /// larger or smaller amounts within it. winNum counts only in the three-tier table. data may be
    /// null or a non-array, and then it adds no bonus.
    /// </summary>
    private static object CALC_CROSSWAR_REWARD(bool isFinal, bool isHigh, int rank, int winNum, LPCValue data)
    {
        // The output list; every mapping built below is appended to it in turn.
        LPCValue list = LPCValueFactory.CreateArray();
        // This first mapping takes the money entry in the isFinal branch; the other branch
        // replaces it before any key is added.
        LPCValue element = LPCValueFactory.CreateMapping();
        // The fixed prefix joined with this text goes into every desc as the second format
        // argument, after the amount.
        string talent = "[8e8e8e]" + L.CALC_CROSSWAR_REWARD_1;
        // icon gathers the money bonus from data and is added to every money amount; rep gathers a
        // count that is added to every tournament_1 amount. Both start at zero, so with no usable
        // data only the fixed amounts appear.
        int icon = 0;
        int rep = 0;
        // The null and IsArray check lets callers pass nothing. CALC_CROSS_BET_BONUS below reads
        // data without this check.
        if (data != null && data.IsArray)
        {
            for(int j = 0; j < data.AsArray.Count; j++)
            {
                // Each element is read as an int. For example, data [8, 1, 3] gives icon = 160000
                // + 777777 + 100000 = 1037777 and rep = 1 + 2 + 1 = 4.
                var t = data.AsArray[j].AsInt;
                switch (t)
                {
                    // Values 8 and 4 add one to rep, values 2 and 1 add two, and the money added
                    // grows as the value falls from 8 to 1. This table must stay the same as the
                    // one in CALC_CROSS_BET_BONUS, or the two previews will disagree.
                    case 8:
                        icon += 160000;
                        rep++;
                        break;
                    case 4:
                        icon += 200000;
                        rep++;
                        break;
                    case 2:
                        icon += 360000;
                        rep += 2;
                        break;
                    case 1:
                        icon += 777777;
                        rep += 2;
                        break;
                    // Any value outside 8, 4, 2 and 1, including 0 or a negative number, still
                    // counts, adding 100000 and one rep.
                    default:
                        icon += 100000;
                        rep++;
                        break;
                }
            }
        }
        // In this branch all three entries are appended whatever the rank. A rank outside 1–32,
        // such as 0 or 33, matches no bracket, so an empty mapping is added for each entry.
        if (isFinal)
        {           
            // The high table's bases are larger than the low table's bases in every bracket of all
            // three entries.
            if (isHigh)
            {
                //金钱
                if (rank == 1)
                {
                    // Money is the bracket base plus icon. With the data example above, rank 1
                    // shows 3000000 + 1037777 = 4037777.
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("money"));
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_2, 3000000+icon, talent)));
                }
                else if (rank == 2)
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("money"));
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_2, 1500000 + icon, talent)));
                }
                else if (rank >= 3 && rank <= 4)
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("money"));
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_2, 1000000 + icon, talent)));
                }
                else if (rank >= 5 && rank <= 8)
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("money"));
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_2, 600000 + icon, talent)));
                }
                else if (rank >= 9 && rank <= 16)
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("money"));
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_2, 500000 + icon, talent)));
                }
                else if (rank >= 17 && rank <= 32)
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("money"));
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_2, 400000 + icon, talent)));
                }
                // The money mapping goes into the list before element is pointed at a new mapping,
                // so the list keeps this entry unchanged.
                list.AsArray.Add(element);
                
                //活动经验
                element = LPCValueFactory.CreateMapping();
                if (rank == 1)
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("rep"));
                    // The rep amounts are fixed for each bracket; neither data nor winNum changes
                    // them.
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_3, 3000, talent)));
                }
                else if (rank == 2)
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("rep"));
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_3, 1500, talent)));
                }
                else if (rank >= 3 && rank <= 4)
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("rep"));
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_3, 1000, talent)));
                }
                else if (rank >= 5 && rank <= 8)
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("rep"));
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_3, 500, talent)));
                }
                else if (rank >= 9 && rank <= 16)
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("rep"));
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_3, 300, talent)));
                }
                else if (rank >= 17 && rank <= 32)
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("rep"));
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_3, 200, talent)));
                }
                // The second entry is appended in the same way and stays empty when the rank falls
                // outside 1–32.
                list.AsArray.Add(element);
                

                //常规跨服赛奖励
                element = LPCValueFactory.CreateMapping();
                // The third entry always uses the "tournament_1" icon and the fourth format
                // string.
                if (rank == 1)
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("tournament_1"));
                    // The tournament count is the bracket base plus rep. With rep = 4 from the
                    // data example, rank 1 shows 35 + 4 = 39.
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_4, 35+rep, talent)));
                }
                else if (rank == 2)
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("tournament_1"));
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_4, 25 + rep, talent)));
                }
                else if (rank >= 3 && rank <= 4)
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("tournament_1"));
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_4, 20 + rep, talent)));
                }
                else if (rank >= 5 && rank <= 8)
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("tournament_1"));
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_4, 15 + rep, talent)));
                }
                else if (rank >= 9 && rank <= 16)
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("tournament_1"));
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_4, 10 + rep, talent)));
                }
                else if (rank >= 17 && rank <= 32)
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("tournament_1"));
                    // The last bracket gives 5 + rep, so a rank from 17 to 32 with no data shows
                    // 5.
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_4, 5 + rep, talent)));
                }
                list.AsArray.Add(element);
            }
            else
            {
                //金钱
                if (rank == 1)
                {
                    // The low final table follows the high one bracket by bracket, using its own
                    // bases; icon is still added in full.
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("money"));
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_2, 2000000 + icon, talent)));
                }
                else if (rank == 2)
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("money"));
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_2, 1000000 + icon, talent)));
                }
                else if (rank >= 3 && rank <= 4)
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("money"));
                    // For example, rank 3 with empty data shows exactly 500000, because icon stays
                    // 0.
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_2, 500000 + icon, talent)));
                }
                else if (rank >= 5 && rank <= 8)
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("money"));
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_2, 300000 + icon, talent)));
                }
                else if (rank >= 9 && rank <= 16)
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("money"));
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_2, 250000 + icon, talent)));
                }
                else if (rank >= 17 && rank <= 32)
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("money"));
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_2, 200000 + icon, talent)));
                }
                // This money entry is appended before the new mapping below is made, just as in
                // the high branch.
                list.AsArray.Add(element);

                //活动经验
                element = LPCValueFactory.CreateMapping();
                if (rank == 1)
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("rep"));
                    // The low table's rep for rank 1 is 2500; as in the high table, these amounts
                    // ignore data.
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_3, 2500, talent)));
                }
                else if (rank == 2)
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("rep"));
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_3, 1000, talent)));
                }
                else if (rank >= 3 && rank <= 4)
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("rep"));
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_3, 500, talent)));
                }
                else if (rank >= 5 && rank <= 8)
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("rep"));
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_3, 250, talent)));
                }
                else if (rank >= 9 && rank <= 16)
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("rep"));
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_3, 150, talent)));
                }
                else if (rank >= 17 && rank <= 32)
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("rep"));
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_3, 100, talent)));
                }
                list.AsArray.Add(element);

                //常规跨服赛奖励
                element = LPCValueFactory.CreateMapping();
                if (rank == 1)
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("tournament_1"));
                    // For rank 1 the count is 18 + rep; with data [2, 2], rep is 4, so 22 is
                    // shown.
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_4, 18 + rep, talent)));
                }
                else if (rank == 2)
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("tournament_1"));
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_4, 12+rep, talent)));
                }
                else if (rank >= 3 && rank <= 4)
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("tournament_1"));
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_4, 10 + rep, talent)));
                }
                else if (rank >= 5 && rank <= 8)
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("tournament_1"));
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_4, 8 + rep, talent)));
                }
                else if (rank >= 9 && rank <= 16)
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("tournament_1"));
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_4, 5 + rep, talent)));
                }
                else if (rank >= 17 && rank <= 32)
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("tournament_1"));
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_4, 3 + rep, talent)));
                }
                // After this append the final branch has added exactly three entries, in the same
                // order as the high branch.
                list.AsArray.Add(element);
            }
        }
        else
        {
            //中地区排名奖励
            if (isHigh)
            {
                // Outside the final there are only three tiers, and the else branch takes every
                // rank other than 1 and 2, including 0 and negatives. So this path always appends
                // three filled entries.
                if (rank == 1)
                {
                    // Each money tier builds its own mapping here; the mapping from the start of
                    // the method goes unused on this path.
                    element = LPCValueFactory.CreateMapping();
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("money"));
                    // Money here also grows with winNum by 30000 a win. For example, rank 1,
                    // winNum 2 and empty data give 300000 + 60000 + 0 = 360000.
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_2, 300000 + winNum * 30000 + icon, talent)));
                    list.AsArray.Add(element);
                }
                else if (rank == 2)
                {
                    element = LPCValueFactory.CreateMapping();
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("money"));
                    // For rank 2 with winNum 3 and icon 160000 (data [8]), this gives 200000 +
                    // 90000 + 160000 = 450000.
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_2, 200000 + winNum * 30000 + icon, talent)));
                    list.AsArray.Add(element);
                }
                else
                {
                    element = LPCValueFactory.CreateMapping();
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("money"));
                    // Every rank other than 1 and 2 gets the 100000 base plus the same winNum and
                    // icon terms.
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_2, 100000 + winNum * 30000 + icon, talent)));
                    list.AsArray.Add(element);
                }

                //活动经验
                element = LPCValueFactory.CreateMapping();
                if (rank == 1)
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("rep"));
                    // The rep amounts 500, 300 and 200 are the same for high and low, and winNum
                    // does not touch them.
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_3, 500, talent)));
                    list.AsArray.Add(element);
                }
                else if (rank == 2)
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("rep"));
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_3, 300, talent)));
                    list.AsArray.Add(element);
                }
                else
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("rep"));
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_3, 200, talent)));
                    list.AsArray.Add(element);
                }
                

                //常规跨服赛奖励
                element = LPCValueFactory.CreateMapping();
                // The tournament count here is a tier base of 10, 7 or 5 plus rep.
                if (rank == 1)
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("tournament_1"));
                    // For rank 1 with data [1, 1], rep is 4, so 14 is shown.
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_4, 10 + rep, talent)));
                    list.AsArray.Add(element);
                }
                else if (rank == 2)
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("tournament_1"));
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_4, 7 + rep, talent)));
                    list.AsArray.Add(element);
                }
                else
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("tournament_1"));
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_4, 5 + rep, talent)));
                    list.AsArray.Add(element);
                }
            }
            else
            {
                // The low table outside the final adds 15000 a win, half the high table's rate, on
                // bases of 150000, 100000 and 50000.
                if (rank == 1)
                {
                    element = LPCValueFactory.CreateMapping();
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("money"));
                    // For rank 1, winNum 4 and empty data, this gives 150000 + 60000 = 210000.
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_2, 150000 + winNum * 15000 + icon, talent)));
                    list.AsArray.Add(element);
                }
                else if (rank == 2)
                {
                    element = LPCValueFactory.CreateMapping();
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("money"));
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_2, 100000 + winNum * 15000 + icon, talent)));
                    list.AsArray.Add(element);
                }
                else
                {
                    element = LPCValueFactory.CreateMapping();
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("money"));
                    // The lowest tier with winNum 0 and empty data shows only the 50000 base.
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_2, 50000 + winNum * 15000 + icon, talent)));
                    list.AsArray.Add(element);
                }

                //活动经验
                element = LPCValueFactory.CreateMapping();
                // The rep tiers repeat the high branch's 500, 300 and 200.
                if (rank == 1)
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("rep"));
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_3, 500, talent)));
                    list.AsArray.Add(element);
                }
                else if (rank == 2)
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("rep"));
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_3, 300, talent)));
                    list.AsArray.Add(element);
                }
                else
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("rep"));
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_3, 200, talent)));
                    list.AsArray.Add(element);
                }
                
                //常规跨服赛奖励
                element = LPCValueFactory.CreateMapping();
                // The low tournament bases are 5, 3 and 2, each plus rep.
                if (rank == 1)
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("tournament_1"));
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_4, 5 + rep, talent)));
                    list.AsArray.Add(element);
                }
                else if (rank == 2)
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("tournament_1"));
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_4, 3 + rep, talent)));
                    list.AsArray.Add(element);
                }
                else
                {
                    element.AsMapping.Add("type", LPCValueFactory.Create("item"));
                    element.AsMapping.Add("icon", LPCValueFactory.Create("tournament_1"));
                    // The lowest tier with empty data still shows 2, so this entry is never zero
                    // on this path.
                    element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_4, 2 + rep, talent)));
                    list.AsArray.Add(element);
                }
            }
        }
        // The list is returned as object, but it is the LPC array built above, and callers read it
        // as one.
        return list;
    }

    /// <summary>
    /// Builds the bonus-only preview from data, using the same per-value table as
    /// CALC_CROSSWAR_REWARD but with no rank bases. It returns zero, one or two mappings, money
    /// first and then tournament_1, and each also carries its raw total under "num". data must be a
    /// non-null array, because it is read directly with no check.
    /// </summary>
    private static object CALC_CROSS_BET_BONUS(LPCValue data)
    {
        // The list starts empty and stays empty when data has no elements.
        LPCValue list = LPCValueFactory.CreateArray();

        // icon is the money total and rep is the tournament count, both gathered by the loop
        // below.
        int icon = 0;
        int rep = 0;
        // data.AsArray is used here without a null or IsArray check, unlike in
        // CALC_CROSSWAR_REWARD.
        for (int j = 0; j < data.AsArray.Count; j++)
        {
            // For example, data [4, 2] gives icon = 200000 + 360000 = 560000 and rep = 1 + 2 = 3.
            var t = data.AsArray[j].AsInt;
            switch (t)
            {
                case 8:
                    icon += 160000;
                    rep++;
                    break;
                case 4:
                    icon += 200000;
                    rep++;
                    break;
                case 2:
                    icon += 360000;
                    rep += 2;
                    break;
                case 1:
                    icon += 777777;
                    rep += 2;
                    break;
                // Any unlisted value adds 100000 and one rep, so every element raises both totals.
                default:
                    icon += 100000;
                    rep++;
                    break;
            }
        }
        // The desc suffix is the same prefix and text used by CALC_CROSSWAR_REWARD, so both
        // previews read alike.
        string talent = "[8e8e8e]"+L.CALC_CROSSWAR_REWARD_1;
        // element stays null when both totals are zero, and in that case nothing is appended.
        LPCValue element = null;
        //金钱
        if (icon > 0)
        {
            // Every value adds at least 100000, so icon is positive exactly when data has
            // elements, and both entries appear together or not at all.
            element = LPCValueFactory.CreateMapping();
            element.AsMapping.Add("type", LPCValueFactory.Create("item"));
            element.AsMapping.Add("icon", LPCValueFactory.Create("money"));
            // "num" holds the money total as an int next to the formatted desc; the entries from
            // CALC_CROSSWAR_REWARD have no such key.
            element.AsMapping.Add("num", LPCValueFactory.Create(icon));
            // desc formats the same icon total that "num" holds, so the two always match.
            element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_2, icon, talent)));
            list.AsArray.Add(element);
        }
        //跨服赛奖励
        if (rep > 0)
        {
            // The tournament entry comes second, keeping the money-then-tournament order of the
            // other method's list.
            element = LPCValueFactory.CreateMapping();
            element.AsMapping.Add("type", LPCValueFactory.Create("item"));
            element.AsMapping.Add("icon", LPCValueFactory.Create("tournament_1"));
            // "num" holds rep with no base added; data [4, 2] stores 3 here.
            element.AsMapping.Add("num", LPCValueFactory.Create(rep));
            element.AsMapping.Add("desc", LPCValueFactory.Create(string.Format(L.CALC_CROSSWAR_REWARD_4, rep, talent)));
            list.AsArray.Add(element);
        }

        // The result is returned as object, and holds zero entries for empty data and two
        // otherwise.
        return list;
    }
}
