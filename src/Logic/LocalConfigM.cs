/*
 * Stores client settings as LPC strings in Unity PlayerPrefs, keyed per character, and reads plain
 * string values from the client_config table.
 */
using Logic.LPC;
using UnityEngine;

namespace Logic
{
    public static class LocalConfigM
    {
        /// <summary>
        /// 获取设置对象
        /// </summary>
        /// <returns></returns>
        public static LPCValue GetConfig(string key)
        {
            // Keys are "rid/key" in game and "/key" otherwise, so settings saved outside the game
            // are kept apart from each character's own.
            string rid = string.Empty;
            if (ME.isInGame)
            {
                rid = ME.GetRid();
            }
            string jsonResult = PlayerPrefs.GetString(rid + "/" + key);
            // A missing or empty entry returns null instead of being parsed.
            if (string.IsNullOrEmpty(jsonResult))
            {
                return null;
            }
            return LPCRestoreString.RestoreFromString(jsonResult);
        }



        /// <summary>
        /// 保存配置
        /// </summary>
        /// <param name="key"></param>
        /// <param name="v"></param>
        public static void SaveConfig(string key, LPCValue v)
        {
            string rid = string.Empty;
            if (ME.isInGame)
            {
                rid = ME.GetRid();
            }
            PlayerPrefs.SetString(rid + "/" + key, LPCSaveString.SaveToString(v));
            // Writes the preferences to disk now rather than leaving it to Unity at quit.
            PlayerPrefs.Save();
        }

        /// <summary>
        /// 获取配置值
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetConfigValue(string name)
        {
            // A missing table or no row with that name gives an empty string.
            if (GameConfig_client_config.instance != null)
            {
                IRow data = GameConfig_client_config.instance.FindByKey("name", name);
                if (data != null)
                {
                    return data.Query<string>("config_value");
                }
            }
            return string.Empty;
        }
    }
}
