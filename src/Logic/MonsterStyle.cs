namespace Logic
{
    /// <summary>
    /// Class MonsterStyle
    /// 暂时等同于PlayerStyle
    /// Monster Race&Style.
    /// @node_editor view_game_mode
    /// </summary>
    public class MonsterStyle
    {
        /// @name Monster Style
        /// @{
        public const int STYLE_TYPE_ICE = 10;    /// < STYLE type_ice 对应于PlayerStyle.witch
        /// <summary>
        /// Monster styles start at 10, so they do not overlap PlayerStyle values 1 to 5.
        /// </summary>
        public const int STYLE_TYPE_DARK = 11;   /// < STYLE Mummy 对应于PlayerStyle.mummy
        public const int STYLE_TYPE_LIGHT = 12;  /// < STYLE type_light 对应于PlayerStyle.vampire
        public const int STYLE_TYPE_FIRE = 13;   /// < STYLE type_fire 对应于PlayerStyle.cyclops

        /// <summary>
        /// Returns localized names PlayerStyle_6 to PlayerStyle_9 from L. Any other value,
        /// including a PlayerStyle value, gives an empty string.
        /// </summary>
        public static string GetStyleCN(int style)
        {
            if (STYLE_TYPE_ICE == style) return L.PlayerStyle_6;
            if (STYLE_TYPE_DARK == style) return L.PlayerStyle_7;
            if (STYLE_TYPE_LIGHT == style) return L.PlayerStyle_8;
            if (STYLE_TYPE_FIRE == style) return L.PlayerStyle_9;
            return string.Empty;
        }
    }
}
