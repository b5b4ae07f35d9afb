using Logic.LPC;

namespace Logic
{
    /// <summary>
    /// OptionM utility functions. You should call this class with OptionM.method(...).
    /// </summary>
    public static class OptionM
    {
		public static string platformType = string.Empty;
		public static string localizeType = "cn";
		public static bool gappMode = false; //GApp jiaoben moshi
		public static int evocationMode = 0; //evovation mode,  激活模式：0：不激活   1：仅激活火魔石  2：火魔石和稀有材料
		public static bool buyVigor = false;

        /// <summary>
        /// 获取快捷段
        /// </summary>
        public static LPCValue Shortcuts(Property who)
        {
            // Returns null both when the user has no "shortcuts" entry and when it is stored as
            // something other than a string.
            LPCValue s = who.Query("shortcuts", true);
            if(null == s || !s.IsString)
                return null;

            // The shortcuts are held as one serialized string and parsed again on every call, so
            // the caller gets a freshly restored value.
            return LPCRestoreString.RestoreFromString(s.AsString);
        }
    }
}
