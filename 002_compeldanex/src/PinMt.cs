namespace com.peldanex {
    /// <summary>
    /// 平台账户用户信息修改类型
    /// </summary>
    public enum PinMt {
        /// <summary>
        /// 不带平台账户
        /// </summary>
        NOMAINACCT = 1,
        /// <summary>
        /// 带平台账户
        /// </summary>
        HASMAINACCT = 2,
        /// <summary>
        /// 加密密码
        /// </summary>
        ECRYPTPWD = 3
    }
}
