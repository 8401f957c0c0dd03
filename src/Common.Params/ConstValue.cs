namespace Common.Params
{
    /// <summary>
    /// 全局参数
    /// </summary>
    public class ConstValue
    {
        private ConstValue()
        {
        }
        public static ConstValue Instance = new ConstValue();
        /// <summary>
        /// 是否为箱体工具
        /// </summary>
        public bool IsCabinetTool = true;
        /// <summary>
        /// 标准参数修改权限
        /// </summary>
        public bool? NormalSetting { get; set; }
        /// <summary>
        /// 特殊参数修改权限
        /// </summary>
        public bool? SpecialSetting { get; set; }
    }
}
