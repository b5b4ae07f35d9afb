namespace Logic
{
    /// <summary>
    /// Class ObjectType
    /// Object Type
    /// @node_editor view_game_mode
    /// </summary>
    public class ObjectType
    {
        /// @name Object Type
        /// @{
        // 所有类型
        public const int OBJECT_TYPE_USER = 2;                      //玩家类型
        /// <summary>
        /// Each type is a separate bit, so types can be combined with | and tested with &amp;.
        /// </summary>
        public const int OBJECT_TYPE_MONSTER = 4;                   //NPC
        public const int OBJECT_TYPE_NPC = 8; 	                    //无战斗NPC
        public const int OBJECT_TYPE_ITEM = 16;                     // 道具类型
        public const int OBJECT_TYPE_MASTER = 32;                  // 管理者（提示者)
        public const int OBJECT_TYPE_CONTAINER = 64;              //盛装容器类型，主要用于寄送装备
        public const int OBJECT_TYPE_DRAMA = 128;                //世界环境
        public const int OBJECT_TYPE_GANG = 256;                //战帮
        /// <summary>
        /// 2 | 4 | 8 = 14. Test with (type &amp; OBJECT_TYPE_CHAR) != 0 to match any player,
        /// monster or NPC.
        /// </summary>
        public const int OBJECT_TYPE_CHAR = (OBJECT_TYPE_USER | OBJECT_TYPE_MONSTER | OBJECT_TYPE_NPC);
        /// <summary>
        /// 0xFFFF sets all bits through 32768, which covers every type above.
        /// </summary>
        public const int OBJECT_TYPE_ALL = (0xFFFF);
        /// @}
    };
}
