/*
 * Keeps one static info mapping, set through SetInfo, and answers VIP flag and level questions
 * from it. Each getter returns false or 0 when the info is unset, is not a mapping, or lacks its
 * key. Two methods open pay pages through Application.OpenURL, built with the SDK app id.
 */
using Logic.LPC;

namespace Logic 
{
	public class QQVipM 
	{
		static LPCValue QQVipInfo = null;
		public QQVipM()  
		{
		}

		public static void SetInfo(LPCValue v)
		{
			QQVipInfo = v;
		}

		public static LPCValue GetInfo()
		{
			// A value stored by SetInfo that is not a mapping counts as no info, so every getter
			// falls back to its default.
			if(QQVipInfo == null || !QQVipInfo.IsMapping)
			{
				return null;
			}
			return QQVipInfo;
		}

		public static bool GetIsVip()
		{
			if(GetInfo() != null && QQVipInfo.AsMapping.ContainsKey("is_yellow_vip"))
			{
				return QQVipInfo.AsMapping["is_yellow_vip"].AsInt == 1;
			}
			return false;
		}

		public static bool GetIsYearVip()
		{
			if(GetInfo() != null && QQVipInfo.AsMapping.ContainsKey("is_yellow_year_vip"))
			{
				return QQVipInfo.AsMapping["is_yellow_year_vip"].AsInt == 1;
			}
			return false;
		}

		public static bool GetIsHighVip()
		{
			if(GetInfo() != null && QQVipInfo.AsMapping.ContainsKey("is_yellow_high_vip"))
			{
				return QQVipInfo.AsMapping["is_yellow_high_vip"].AsInt == 1;
			}
			return false;
		}

		public static int GetLevel()
		{
			if(GetInfo() != null && QQVipInfo.AsMapping.ContainsKey("yellow_vip_level"))
			{
				return QQVipInfo.AsMapping["yellow_vip_level"].AsInt;
			}
			return 0;
		}

		public static void OpenQQVip()
		{
			string url = string.Format("http://pay.qq.com/qzone/index.shtml?aid=game{0}.op", SDKQQ.APP_ID);
			UnityEngine.Application.OpenURL(url);
		}

		public static void OpenQQYearVip()
		{
			string url = string.Format("http://pay.qq.com/qzone/index.shtml?aid=game{0}.yop&paytime=year", SDKQQ.APP_ID);
			UnityEngine.Application.OpenURL(url);
		}
	}
}
