namespace FrameWork.GlobalCommon.CommonConst
{
    /// <summary>
    /// 授权方式类型
    /// </summary>
    public  enum AuthorizingType
    {
        /// <summary>
        /// 未知方式
        /// </summary>
        Unknown,
        /// <summary>
        /// 授权方式
        /// </summary>
        License,
        /// <summary>
        /// 软件加密狗授权方式
        /// </summary>
        Dog
    }
}
