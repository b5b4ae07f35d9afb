/*
 * Maps a reward's source name to its display name and icon in the GameConfig_rewards_type table,
 * returning an empty string for any name the table does not have.
 */
namespace Logic
{
    public class RewardM
    {
        /// <summary>
        /// 根据源数据名称获取中文奖励名称
        /// </summary>
        /// <param name="sourceName"></param>
        /// <returns></returns>
        public static string GetTargetName(string sourceName)
        {
            IRow table = GameConfig_rewards_type.FindByEnName(sourceName);
            if (table == null)
            {
                return string.Empty;
            }
            return table.Query<string>("ch_name");

        }

        public static string GetIconName(string sourceName)
        {
            IRow table = GameConfig_rewards_type.FindByEnName(sourceName);
            if (table == null)
            {
                return string.Empty;
            }
            return table.Query<string>("icon");
        }
    }
}
