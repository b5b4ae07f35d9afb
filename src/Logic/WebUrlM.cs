/*
 * Reads launch and login parameters from two query strings and checks a login signature.
 * Properties built on FetchParam read the page's absolute URL after the ?. Properties built on
 * FetchParam2 read the url field, an &-separated list of key=value pairs that must be set first.
 * Each property falls back to a fixed default or a local config value when its key is absent.
 * isValid recomputes an MD5 over account, server id, time and a key, then compares it with flag.
 * UpdateTime instead stamps the current time and overwrites flag with a newly computed signature.
 */
#region Using
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using static App;
using UnityEngine;
#endregion

namespace Logic
{
    public class WebUrlM
    {
        /// <summary>
        /// This is the query string that FetchParam2 searches: key=value pairs separated by &amp;.
        /// </summary>
        public static string url = string.Empty;

        /// <summary>
        /// -1 marks time as not yet read, and an empty _flag marks flag as not yet read.
        /// </summary>
        private static int _time = -1;
        private static string _flag = string.Empty;

        /// <summary>
        /// 游戏服IP
        /// </summary>
        public static string ip
        {
            get
            {
                string ip = FetchParam2("ip");
                return ip == null ? "127.0.0.1" : ip;
            }
        }

        /// <summary>
        /// 游戏服端口
        /// </summary>
        public static int port
        {
            get
            {
                string port = FetchParam2("port");
                // A port value that is present but not numeric makes Convert.ToInt32 throw.
                return port == null ? 8001 : System.Convert.ToInt32(port);
            }
        }

        /// <summary>
        /// 快递IP
        /// </summary>
        public static string expressIp
        {
            get
            {
                string ip = FetchParam2("express_ip");
                return ip == null ? "127.0.0.1" : ip;
            }
        }

        /// <summary>
        /// 快递端口
        /// </summary>
        public static int expressPort
        {
            get
            {
                string port = FetchParam2("express_port");
                return port == null ? 8002 : System.Convert.ToInt32(port);
            }
        }

        /// <summary>
        /// 本地加载bundle主路径
        /// </summary>
        public static string bundle
        {
            get
            {
                string bundle = FetchParam("bundle");
                return bundle == null ? string.Empty : bundle;
            }
        }

        /// <summary>
        /// 本地加载的bundle路径
        /// </summary>
        public static string bundle2
        {
            get
            {
               string bundle2 = FetchParam("bundle2");
               // A missing bundle2 or serverlist value falls back to an entry in LocalConfigM.
               return bundle2 == null ? LocalConfigM.GetConfigValue("BundleResourcesURL2") : bundle2;
            }
        }

        /// <summary>
        /// 服务器列表主路径
        /// </summary>
        public static string serverlist
        {
            get
            {
                string serverlist = FetchParam("serverlist");
                return serverlist == null ? LocalConfigM.GetConfigValue("ServerlistFilePath") : serverlist;
            }
        }

        /// <summary>
        /// 服务器列表次路径
        /// </summary>
        public static string serverlist2
        {
            get
            {
                string serverlist = FetchParam("serverlist2");
                return serverlist == null ? LocalConfigM.GetConfigValue("ServerlistFilePath") : serverlist;
            }
        }

        /// <summary>
        /// 账户名
        /// </summary>
        public static string account
        {
            // The value is percent-decoded by UrlDecode, or null when the key is absent.
            get { return UrlDecode(FetchParam2("username")); }
        }

        /// <summary>
        /// 服务器ID
        /// </summary>
        public static string server
        {
            get { return UrlDecode(FetchParam2("ServerId")); }
        }

        /// <summary>
        /// 登陆的时间：服务器时间
        /// </summary>
        public static int time
        {
            get
            {
                if (_time == -1)
                {
                    string t = FetchParam2("time");
                    // The value is cached after the first read, so later changes to url do not
                    // affect time. An empty or missing value caches 0, and UpdateTime can
                    // overwrite the cache.
                    _time = string.IsNullOrEmpty(t) ? 0 : System.Convert.ToInt32(t);
                }
                return _time;
            }
        }

        /// <summary>
        /// 是否是三端充值,0：没有  1:有
        /// </summary>
        public static int issm
        {
            get
            {
                string data = FetchParam2("issm");
                return string.IsNullOrEmpty(data) ? 0 : System.Convert.ToInt32(data);
            }
        }
        /// <summary>
        /// 验证登陆
        /// </summary>
        public static string flag
        {
            get
            {
                // When flag is absent, _flag stays null, so the lookup is repeated on the next
                // read.
                if (string.IsNullOrEmpty(_flag))
                {
                    _flag = FetchParam2("flag");
                }
                return _flag;
            }
        }

        public static string platform
        {
            get
            {
                string p = FetchParam2("platform");
                if(string.IsNullOrEmpty(p))
                {
                    // Defaults to qc when the parameter is absent.
                    p = "qc";
                }
                return p;
            }
        }
        public static string platform2
        {
            get
            {
                string p = FetchParam2("platform2");
                if (string.IsNullOrEmpty(p))
                {
                    p = string.Empty;
                }
                return p;
            }
        }
        public static string AnnouncementUrl
        {
            get
            {
                return FetchParam2("Announcement");
            }
        }

        public static bool isValid
        {
            get
            {
                string key = "YOUR_LOGIN_SIGN_KEY";
                if (platform == "cy")
                {
                    key = "YOUR_CY_LOGIN_SIGN_KEY";
                }
                // The format places Key before Time, so argument 3 is the key and argument 2 the
                // time, for example Uname=a&ServerId=1&Key=K&Time=100.
                string str = string.Format("Uname={0}&ServerId={1}&Key={3}&Time={2}", account, server, time, key);
                string check = md5(str);
                // The logged string leaves out the key.
                log.Trace("WebUrlM","登录字符串：{0}",string.Format("Uname={0}&ServerId={1}&Time={2}", account, server, time));
                return check == flag;
            }
        }

        public static void UpdateTime()
        {
            // Seconds since 1970-01-01, counted from DateTime.Now, which is the local clock.
            _time = (int)(System.DateTime.Now - new System.DateTime(1970, 1, 1)).TotalSeconds;
            // This reads time, which now returns the _time just set. The signature here always
            // uses the default key, whatever platform returns.
            _flag = md5(string.Format("Uname={0}&ServerId={1}&Key=YOUR_LOGIN_SIGN_KEY&Time={2}", account, server, time));
        }

        /// <summary>
        /// 根据参数名取得参数
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private static string FetchParam(string name)
        {
            // Only the part after ? is searched, and a URL without ? gives null. The first key
            // equal to name wins.
            string[] p1 = App.GameUtil.Explode(UnityEngine.Application.absoluteURL, "?");
            if (p1 == null || p1.Length < 2)
            {
                return null;
            }

            string[] ps = App.GameUtil.Explode(p1[1], "&");
            foreach (string p in ps)
            {
                string[] kv = App.GameUtil.Explode(p, "=");
                if (kv[0] == name)
                {
                    return kv[1];
                }
            }
            return null;
        }

        private static string FetchParam2(string name)
        {

            string[] p1 = App.GameUtil.Explode(url, "&");
            foreach (string param in p1)
            {
                string[] p = App.GameUtil.Explode(param, "=");
                // Pairs without an = are skipped, and the first matching key wins.
                if (p[0] == name && p.Length > 1 )
                {
                    return p[1];
                }
            }

            return null;
        }

        public static string md5(string content)
        {

            MD5 md5C = new MD5CryptoServiceProvider();

            byte[] md5bytes = md5C.ComputeHash(System.Text.Encoding.UTF8.GetBytes(content));
            md5C.Clear();
            string md5str = string.Empty;
            for (int i = 0; i < md5bytes.Length; i++)
            {
                // Each byte becomes two lowercase hex digits, which gives a 32-character string.
                md5str += md5bytes[i].ToString("x").PadLeft(2, '0');
            }

            return md5str;
        }


        private static string UrlDecode(string url)
        {
            // Only values that start with % are decoded; anything else is returned unchanged. A
            // decoded value is read as a run of %XX bytes interpreted as UTF-8, so %41%42 gives
            // AB.
            if(string.IsNullOrEmpty(url) || !url.StartsWith("%"))
            {
                return url;
            }
            string[] hexArr = App.GameUtil.Explode(url, "%");
            List<byte> bytes = new List<byte>();
            foreach(string hex in hexArr)
            {
                bytes.Add(System.Convert.ToByte(hex, 16));
            }
            return Encoding.UTF8.GetString(bytes.ToArray());
        }

    }

}
