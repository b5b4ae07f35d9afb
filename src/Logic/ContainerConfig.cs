/*
 * Numeric ids for containers and for the position groups (pages) inside them, plus helpers that
 * build user and client page numbers and that test which group a position string belongs to. The
 * test helpers parse a position through POS.Read into a page and x, y coordinates. They compare
 * only the page against a group constant, so any coordinates inside the right page match.
 */
namespace Logic
{
    /// <summary>
    /// Class ContainerConfig
    /// </summary>
    public class ContainerConfig
    {
        #region Constants

        // Object　Type 
        public const int BAGGAGE_CONTAINER = 1;         // 随身道具存储
        public const int SHOP_CONTAINER = 2;            // 商城道具存储
        public const int ONLINEMALL_CONTAINER = 3;      // 在线商城道具存储
        public const int TRADE_CONTAINER = 4;           // 交易柜道具存储
        public const int MISC_CONTAINER = 5;            // 杂项,进入游戏时的一些不确定的东西
        public const int EXPRESS_CONTAINER = 99;        // 快件箱
        public const int AUCTION_CONTAINER = 100;       // 拍卖行
        public const int NORMAL_STORE = 101;            // 普通仓库
        /// <summary>
        /// DIMENSION_X has no initializer, so it defaults to 0, giving the three dimension codes 0,
        /// 1 and 2. Unlike the constants around them, these three are mutable statics.
        /// </summary>
        public static int DIMENSION_X;          // 容器排放方式
        public static int DIMENSION_Y = 1;      // 容器排放方式
        public static int DIMENSION_Z = 2;      // 容器排放方式
        // 默认的存储key值
        public const int DEFAULT_KSORT = 100000000;

        // 组的分配
        public const int POS_EQUIP_GROUP = 0;         // 装备位置
        public const int POS_ITEM_GROUP = 1;          // 道具位置
        public const int POS_PET_GROUP = 2;           // 宠物位置
    
        public const int POS_STALL_GROUP = 7;         // 摆摊位置
        public const int POS_TRADE_GROUP = 8;         // 交易位置
        public const int POS_SELL_GROUP = 9;          // 出售位置
        public const int POS_TRADEABLE_ATTRIB_GROUP = 10; // 是否可交易性

        public const int POS_SHOP_STORE_GROUP = 102;  // 商店仓库位置
        public const int POS_PET_STORE_GROUP = 120;   // 宠物栏位置

        public const int POS_COMPOUND_SOURCE_GROUP = 126; // 合成位置原料过渡格
        public const int POS_COMPOUND_PRODUCE_GROUP = 127; // 合成位置产物过渡格


        public const int POS_MATERIAL_ITEM_GROUP = 141; // 材料类型物品

        // 140 to 150 have been used by chip/equip system
        public const int POS_EQUIP_ITEM_GROUP = 142; // 装备类型物品
        public const int POS_SWAP_GROUP = 998;        // 替代组:如果组满的话可以放到这里 
        public const int POS_ZOMBIE_GROUP = 999;      // 僵尸组:组都满了
        public const int CLIENT_TEMP_PAGE = 1000;     // 默认的客户端临时容器
        /// <summary>
        /// Offsets x from NORMAL_STORE (101), so x = 5 gives 106; USER_GROUP computes the same
        /// value.
        /// </summary>
        public static int USER_CONTAINER(int x)
        {
            return ContainerConfig.NORMAL_STORE + x;
        }
        public static int USER_GROUP(int x)
        {
            return x + ContainerConfig.NORMAL_STORE;
        }
        /// <summary>
        /// Client pages start right after CLIENT_TEMP_PAGE: x = 0 gives 1001 and x = 3 gives 1004.
        /// </summary>
        public static int CLIENT_PAGE(int x)
        {
            return x + 1001;
        }
        public const int POS_TEMP_SWAP_GROUP = 132;   // 临时替代组

        public const int POS_LIMIT_MALL_PAGE = 113;   // 限量商城的临时容器
        public const int POS_HOT_MALL_PAGE = 110;     // 热销商城的临时容器
        public const int POS_MISSION_BAGGAGE_GROUP = 125; // 任务行囊的临时容器
        public const int POS_SPECIAL_GROUP = 143;  // 存储服务器上下线命令供GM管理使用
        /// <summary>
        /// Each IS_*_POS helper passes its own group constant to IsPage. A string that POS.Read
        /// cannot parse yields false rather than an error.
        /// </summary>
        public static bool IS_TRADE_POS(string pos)
        {
            return IsPage(pos, ContainerConfig.POS_TRADE_GROUP);
        }
        public static bool IS_STALL_POS(string pos)
        {
            return IsPage(pos, ContainerConfig.POS_STALL_GROUP);
        }
        public static bool IS_SWAP_POS(string pos)
        {
            return IsPage(pos, ContainerConfig.POS_SWAP_GROUP);
        }
        public static bool IS_ZOMBIE_POS(string pos)
        {
            return IsPage(pos, ContainerConfig.POS_ZOMBIE_GROUP);
        }
        public static bool IS_SELL_POS(string pos)
        {
            return IsPage(pos, ContainerConfig.POS_SELL_GROUP);
        }
        public static bool IS_ITEM_POS(string pos)
        {
            return IsPage(pos, ContainerConfig.POS_ITEM_GROUP);
        }
        public static bool IS_PET_POS(string pos)
        {
            return IsPage(pos, ContainerConfig.POS_PET_GROUP);
        }
        public static bool IS_EQUIP_POS(string pos)
        {
            return IsPage(pos, ContainerConfig.POS_EQUIP_GROUP);
        }
        public static bool IS_TRADEABLE_ATTRIB_POS(string pos)
        {
            return IsPage(pos, ContainerConfig.POS_TRADEABLE_ATTRIB_GROUP);
        }
        /// <summary>
        /// POS.Read fills p, x and y, and x and y are then ignored. The short-circuit skips the
        /// page check when parsing fails. The result is true only for a parsed page equal to the
        /// requested group, so a position in page 8 matches only IS_TRADE_POS.
        /// </summary>
        private static bool IsPage(string pos, int page)
        {
            int p, x, y;
            if (!POS.Read(pos, out p, out x, out y) || p != page)
            {
                return false;
            }
            return true;
        }
        #endregion
    };
}
