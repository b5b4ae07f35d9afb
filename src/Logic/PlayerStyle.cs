/*
 * Player race ids 1 to 5, with lookups that turn an id into a localized name (through L) or a
 * fixed English name, plus Gender codes.
 */
namespace Logic
{
    /// <summary>
    /// Class PlayerStyle
    /// Player Race&Style.
    /// @node_editor view_game_mode
    /// </summary>
    public class PlayerStyle
    {
        /// @name Player Style
        /// @{
        public const int vampire     =            1;    /// < vampire
        public const int mummy       =            2;    /// < mummy
        public const int witch       =            3;    /// < witch
        public const int cyclops     =            4;    /// < cyclops
        public const int soulsamurai =            5;    /// < SoulSamurai
        /// @}

        public static string DescCN(int style)
        {
            // An id outside 1 to 5 falls through every check and returns string.Empty.
            if (style == vampire) return L.PlayerStyle_1;
            if (style == mummy) return L.PlayerStyle_2;
            if (style == witch) return L.PlayerStyle_3;
            if (style == cyclops) return L.PlayerStyle_4;
            if (style == soulsamurai) return L.PlayerStyle_5;
            return string.Empty;
        }

        /// <summary>
        /// The English names are hard-coded rather than localized and cover the same ids as DescCN,
        /// so an unknown id again gives string.Empty.
        /// </summary>
        public static string DescEN(int style)
        {
            if (style == vampire) return "Vampire";
            if (style == mummy) return "Mummy";
            if (style == witch) return "Witch";
            if (style == cyclops) return "Cyclops";
            if (style == soulsamurai) return "SoulSamurai";
            return string.Empty;
        }
    };

    /// <summary>
    /// Gender codes: 0 neuter, 1 male, 2 female.
    /// </summary>
    public class Gender
    {
        public const int NEUTER = 0;
        public const int MALE   = 1;
        public const int FEMALE = 2;
    }
}
