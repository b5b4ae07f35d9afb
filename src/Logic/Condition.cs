/*
 * Defines the bit flags that say when and on whom an effect applies, a table from letters to those
 * flags, and the numeric ids and configuration names of server types. Each flag is a distinct
 * power of two, so flags can be combined with bitwise OR and tested with AND without overlapping.
 */
using System.Collections.Generic;
using Logic.LPC;

namespace Logic
{
    /// <summary>
    /// 生效模式
    /// </summary>
    public class ApplyConfig
    {
        public const int APPLY_IN_NORMAL = 0x01;
        public const int APPLY_IN_COMBAT = 0x02;

        public const int APPLY_ON_SELF = 0x10;
        public const int APPLY_ON_MEMBER = 0x40;
        public const int APPLY_ON_PET = 0x20;

        public const int APPLY_ON_TEAM = 0x80;
        public const int APPLY_ON_OPPONENT = 0x100;
        public const int APPLY_ON_ENEMIES = 0x200;

        public const int APPLY_ALWAYS = 0x400;

        public const int APPLY_ON_WHOLE = 0x800;
        public const int APPLY_ON_GENERAL = 0x1000;
        public const int APPLY_ON_RANGE = 0x2000;
        public const int APPLY_ON_DEAD = 0x4000;

        /// <summary>
        /// Maps one letter to one flag. For example, 'N' and 'S' together give 0x01 | 0x10 = 0x11.
        /// A letter that is not in the table has no entry, so an indexer lookup for it throws
        /// KeyNotFoundException.
        /// </summary>
        public static Dictionary<char, int> applyFlagValue;

        /// <summary>
        /// Runs once, before ApplyConfig is first used. Add throws on a repeated key, so each
        /// letter can appear only once.
        /// </summary>
        static ApplyConfig()
        {
            applyFlagValue = new Dictionary<char, int>();
            applyFlagValue.Add('N', APPLY_IN_NORMAL);
            applyFlagValue.Add('C', APPLY_IN_COMBAT);
            applyFlagValue.Add('S', APPLY_ON_SELF);
            applyFlagValue.Add('P', APPLY_ON_PET);
            applyFlagValue.Add('M', APPLY_ON_MEMBER);
            applyFlagValue.Add('T', APPLY_ON_TEAM);
            applyFlagValue.Add('O', APPLY_ON_OPPONENT);
            applyFlagValue.Add('E', APPLY_ON_ENEMIES);
            applyFlagValue.Add('A', APPLY_ALWAYS);
            applyFlagValue.Add('W', APPLY_ON_WHOLE);
            applyFlagValue.Add('G', APPLY_ON_GENERAL);
            applyFlagValue.Add('R', APPLY_ON_RANGE);
            applyFlagValue.Add('D', APPLY_ON_DEAD);
        }
    }

    // 服务器类型
    public class CfgType
    {
        public const int CFG_TYPE_AAA = 2;
        public const int CFG_TYPE_GS = 5;
        public const int CFG_TYPE_CONSOLE = 6;

        public const string CFG_AAA_ACCOUNT = "aaa_account";
        public const string CFG_AAA_LOGIN = "aaa_login";
        public const string CFG_SERVICE_GS = "gs";
    }
}
