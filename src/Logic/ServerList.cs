/*
 * Parses the server list text with IniFile into a map of server name to its key/value settings,
 * held in distlist. Set must run before any lookup. The lookups then list servers sorted by their
 * "Order" value, filter them by "GroupName" zone and read flags such as "NewServer" and
 * "Recommended". Ver and ForceUpdate read GameSetting.RecommendServer instead of distlist.
 */
using System;
using System.Collections.Generic;

namespace Logic
{
    public class ServerListM
    {
        public static Dictionary<string, Dictionary<string, string>> distlist;

        public static void Set(string content)
        {
            distlist = IniFile.ReadWholeIni(content);
        }

        //取得所有区服的列表
        public static string[] GetAllDistNames()
        {
            List<string> ret = new List<string>();
            foreach (var key in distlist.Keys)
            {
                ret.Add(key);
            }
            // Sorts ascending by each server's numeric "Order", using CompareClass.
            ret.Sort(new CompareClass());
            return ret.ToArray();
        }

        public static string[] GetDists(string zone) 
        {
            List<string> ret = new List<string>();
            foreach (var key in distlist.Keys)
            {
                var value = distlist[key];
                // Indexing "GroupName" and "Status" directly requires every section to define both
                // keys.
                if(value["GroupName"] != zone) 
                    continue;
                if (value["Status"] == "10") //Dist维护时隐藏
                    continue;
                ret.Add(key);
            }
            ret.Sort(new CompareClass());
            return ret.ToArray();
        }

        // 依区服索引来获得该服的信息
        public static Dictionary<string, string> GetDistInfo(string dist)
        {
            if (distlist.ContainsKey(dist))
            {
                // Stores the section's own name under "dist" in the shared dictionary before
                // returning it, so callers can read the server name from the info alone.
                distlist[dist]["dist"] = dist;
                return distlist[dist];
            }
            return null;
        }
        /// <summary>
        /// Zones come out in the order each first appears among servers sorted by "Order", each
        /// only once.
        /// </summary>
        public static string[] GetAllZones() 
        { 
            List<string> ret = new List<string>();
            foreach (var server in GetAllDistNames())
            {
                var info = GetDistInfo(server);
                var zone = info["GroupName"];
                if (ret.Contains(zone))
                    continue;
                ret.Add(zone);
            }
            

            return ret.ToArray();
        }
        public static bool IsNew(string dist)
        {
            var info = GetDistInfo(dist);
            // Only the exact value "1" counts as true; a missing key or any other value gives
            // false.
            if (info.ContainsKey("NewServer")) return info["NewServer"] == "1";
            return false;
        }
        public static bool IsRecommand(string dist)
        {
            var info = GetDistInfo(dist);
            if (info.ContainsKey("Recommended")) return info["Recommended"] == "1";
            return false;
        }
        public static string Ver 
        {
            get
            {
                var info = GameSetting.RecommendServer;
                if(info.ContainsKey("Version")) return info["Version"];
                return string.Empty;
            }
        }
        public static bool ForceUpdate
        {
            get
            {
                var info = GameSetting.RecommendServer;
                if(info.ContainsKey("ForceUpdate")) return info["ForceUpdate"] == "1";
                return false;
            }
        }

        private class CompareClass : IComparer<string>
        {
            /// <summary>
            /// Both servers must have an "Order" value that Convert.ToInt32 can parse; a server
            /// with Order 2 sorts before one with Order 5 because 2 - 5 is negative.
            /// </summary>
            public int Compare(string server1, string server2)
            {
                int order1 = Convert.ToInt32(ServerListM.GetDistInfo(server1)["Order"]);
                int order2 = Convert.ToInt32(ServerListM.GetDistInfo(server2)["Order"]);
                return order1 - order2;
            }
        }
        
    }
    public class IniFile
    {
        // 返回的Dictionary结构有多少层？区是第一层key，该区下的所有信息是第二层key
        // { "Test": {"key": "value", "dist": "1"} },读取IP的方法： distlist["Test"]["ip"]
        public static Dictionary<string, Dictionary<string, string>> ReadWholeIni(string content) 
        {
            Dictionary<string, Dictionary<string, string>> ret = new Dictionary<string, Dictionary<string, string>>();
            string worldName = "";
            foreach (string line in content.Split("\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
            {
                string str = line.Trim();
                if (string.IsNullOrEmpty(str) || str.StartsWith("#"))
                {
                    continue;
                }
                if (str.StartsWith("[") && str.EndsWith("]"))
                {
                    worldName = str.Substring(1, str.Length - 2);
                    ret[worldName] = new Dictionary<string, string>();
                }
                else
                {
                    int pos = str.IndexOf("=");
                    if (pos < 0)
                    {
                        continue;
                    }
                    string key = str.Substring(0, pos);
                    string value = str.Substring(pos + 1);

                    ret[worldName][key.Trim()] = value.Trim();
                }

            }
            return ret;
        }

    }
}
