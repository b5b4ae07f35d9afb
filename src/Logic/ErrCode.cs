namespace Logic
{
    /// <summary>
    /// Class ErrCode
    /// 错误码类
    /// </summary>
    public class ErrCode
    {
        /// @name Error code for login
        /// @{
        // LOGIN_FAILED - 登录失败
        public const int LOGIN_FAILED = 0;
        // LOGIN_AUTH_OK - 登录认证成功
        public const int LOGIN_AUTH_OK = 1;
        // LOGIN_AUTH_ACC_NOT_EXIST - 指定的用户名不存在
        public const int LOGIN_AUTH_ACC_NOT_EXIST = 2;
        // LOGIN_AUTH_PWD_ERROR - 密码错误
        public const int LOGIN_AUTH_PWD_ERROR = 3;
        // LOGIN_AUTH_BLOCKED - 帐户已被冻结，不允许登录
        public const int LOGIN_AUTH_BLOCKED = 4;
        // LOGIN_AUTH_LOCKED - 帐户已被锁定，登录请求不被授权
        public const int LOGIN_AUTH_LOCKED = 5;
        // LOGIN_AUTH_BROKEN - 帐户信息被损坏，不被信任
        public const int LOGIN_AUTH_BROKEN = 6;
        // LOGIN_AUTH_DB_INVALID - 数据库无效返回或者访问失败
        public const int LOGIN_AUTH_DB_INVALID = 7;
        // LOGIN_AUTH_TIMEOUT - 授权超时
        public const int LOGIN_AUTH_TIMEOUT = 8;
        // LOGIN_AUTH_ACC_NOT_ACTIVE - 帐户未激活
        public const int LOGIN_AUTH_ACC_NOT_ACTIVE = 9;
        /// @}
    };
}
