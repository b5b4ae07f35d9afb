namespace Logic
{
    /// <summary>
    /// Class CommConfig
    /// </summary>
    public class CommConfig
    {
        // CLIENT_USER - 连接为玩家，不作特殊处理
        public const int CLIENT_USER = 1;

        // INTERNAL_COMM - 连接为游戏内部通讯连接
        public const int INTERNAL_COMM = 2;

        // FROM_SERVER - 表示消息的来源
        public const int FROM_SERVER = 4;

        // MAX_PACKET_SIZE - 发送数据块的最大值
        public const int MAX_PACKET_SIZE = 1048576;
    };
}
