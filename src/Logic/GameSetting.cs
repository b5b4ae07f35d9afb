/*
 * Reads client settings from a key=value text file in the streaming assets folder and from the
 * player's saved preferences, and picks a server entry through ServerListM. Each getter rescans
 * the file on every call and returns the second piece of the first line that starts with its key,
 * split on "=", or a fixed fallback. The AAA address, port, Rccid and AdType getters all read the
 * dictionary that RecommendServer picks, so they follow the saved or configured server choice.
 * FullClient is computed only once, when the class is first used.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Logic
{
	public class GameSetting
	{
		/// <summary>
		/// Set once by the static constructor from the "fullclient" line, so later edits to the
		/// file are not seen while the program runs.
		/// </summary>
		public static bool FullClient;
		static bool _effect; //是否显示特效

		public GameSetting()
		{
		}

		static GameSetting()
		{
			FullClient = IsFullClient;
		}

		public static bool showEffect {
            get {
                return _effect;
            }
        }

		public static string GetServerName(){
			foreach (string one in FileUtil2.ReadLines (FileUtil2.StreamingAssetsPath + "/config.txt")) {
				
				if (one.StartsWith ("group") == true) {
					
					return GameUtil.Explode (one, "=") [1];
				}
			}

			return string.Empty;
		}

		public static string GetAAAIp() {
			return RecommendServer["AAAIp"];
		}

		public static int GetAAAPort() {
			// A missing "AAAPort" key throws KeyNotFoundException from the indexer, and
			// non-numeric text makes Convert.ToInt32 throw FormatException.
			return Convert.ToInt32(RecommendServer["AAAPort"]);
        }

		public static string GetRCCID() {
			// Unlike the IP and port getters, this getter and GetADType return null instead of
			// throwing when their key is absent.
			return RecommendServer.ContainsKey("Rccid") ? RecommendServer["Rccid"] : null; 
		}
			
		public static string GetADType() {
			return RecommendServer.ContainsKey("AdType") ? RecommendServer["AdType"] : null;
		}
			
		public static string GetExpressIp() {
			return null;
		}

		public static int GetExpressPort() {
			return 8002;
		}
			
		public static string GetBundle() {
			foreach (string one in FileUtil2.ReadLines(FileUtil2.StreamingAssetsPath + "/config.txt")) {
				if (one.StartsWith ("bundle") == true) {
					return GameUtil.Explode (one, "=") [1];
				}
			}

			return string.Empty;
		}

		public static string GetBundle2() {
			foreach (string one in FileUtil2.ReadLines(FileUtil2.StreamingAssetsPath + "/config.txt")) {
				if (one.StartsWith ("bundle2") == true) {
					return GameUtil.Explode (one, "=") [1];
				}
			}

			return "http://res.example/bundle/";
		}

		public static string ServerlistFilePath {
			get {
				foreach (string one in FileUtil2.ReadLines(FileUtil2.StreamingAssetsPath + "/config.txt")) {
					if (one.StartsWith ("serverlist") == true) {
						return GameUtil.Explode (one, "=") [1];
					}
				}
				return "http://res.example/distlist.php";
			}
		}

		public static string ServerlistFilePath2 {
			get {
				foreach (string one in FileUtil2.ReadLines(FileUtil2.StreamingAssetsPath + "/config.txt")) {
					if (one.StartsWith ("serverlist2") == true) {
						return GameUtil.Explode (one, "=") [1];
					}
				}
				return "http://res.example/distlist2.php";
			}
		}

        public static Dictionary<string, string> RecommendServer
        {
			get {
                // Priority order: a saved "recommend_server" preference, then the config line,
                // then the first dist that ServerListM flags as recommended, then the first dist
                // name overall.
                string distName = PlayerPrefs.GetString("recommend_server");
                if (string.IsNullOrEmpty(distName))
                {
                    foreach (string one in FileUtil2.ReadLines(FileUtil2.StreamingAssetsPath + "/config.txt"))
                    {

                        if (one.StartsWith("recommend_server") == true)
                        {
                            distName = GameUtil.Explode(one, "=")[1];
                            break;
                        }
                    }
                }

				// A name that ServerListM doesn't know falls through to the recommended search
				// instead of failing.
				if (!string.IsNullOrEmpty (distName) && ServerListM.GetDistInfo (distName) != null) {
                    return ServerListM.GetDistInfo(distName);
				}

				foreach (string dist in ServerListM.GetAllDistNames())
					if (ServerListM.IsRecommand (dist))
						return ServerListM.GetDistInfo (dist);

                // Reached only when no dist is recommended, and it needs at least one dist name to
                // exist.
                return ServerListM.GetDistInfo(ServerListM.GetAllDistNames()[0]);
            }
        }

		static bool IsFullClient {
			get {
				foreach (string one in FileUtil2.ReadLines(FileUtil2.StreamingAssetsPath + "/config.txt")) {
					if (one.StartsWith ("fullclient") == true) {
						// Only the exact text "1" counts as true, so "true" or "2" read as false.
						return GameUtil.Explode (one, "=") [1] == "1";
					}
				}

				return false;
			}
		}


		public static string GetAnnouncementUrl() {
			foreach (string one in FileUtil2.ReadLines(FileUtil2.StreamingAssetsPath + "/config.txt")) {
				if (one.StartsWith ("Announcement") == true) {
					return GameUtil.Explode (one, "=") [1];
				}
			}

			return string.Empty;
		}
		/// <summary>
		/// 获取对应的公告读取的文件名
		/// </summary>
		public static int GetAgencyID() {

			// Starts at 1, so a file with no non-empty lines yields 1.
			int agency = 1;

			foreach (string one in FileUtil2.ReadLines(FileUtil2.StreamingAssetsPath + "/agency.txt")) {
			
				if (string.IsNullOrEmpty(one) == true) continue;
			
				// TryParse writes 0 on failure, so if no line parses the result is 0, not 1; a
				// file holding only "abc" gives 0, while "abc" then "7" gives 7.
				if (int.TryParse(one.Trim(), out agency) == false)
					continue;

				// The first line that parses wins, and later lines are ignored.
				break;
			}

			return agency;
		}
	}
}
