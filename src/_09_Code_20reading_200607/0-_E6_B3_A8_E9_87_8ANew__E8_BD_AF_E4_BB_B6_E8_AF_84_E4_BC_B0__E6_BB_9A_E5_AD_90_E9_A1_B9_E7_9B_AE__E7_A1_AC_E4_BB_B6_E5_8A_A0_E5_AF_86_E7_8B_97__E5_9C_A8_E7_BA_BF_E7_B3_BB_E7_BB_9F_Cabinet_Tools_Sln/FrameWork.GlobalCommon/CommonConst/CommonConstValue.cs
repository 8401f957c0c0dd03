/*
 * Keeps the application's authorization state in one shared instance, `Instance`, behind a private
 * constructor. Its `Authorizing` property is not cached. Each read calls
 * `AuthorizingHelper.GetAuthorizing`, which loads `LicenseFile` and `DogFile` into this instance
 * and records the chosen source in `authorizingType`.
 */
using FrameWork.GlobalCommon.CommonClass.Authorize;
using FrameWork.GlobalCommon.CommonMode.AuthorizeHelper;
using System.Collections.Generic;
using System.Reflection;

namespace FrameWork.GlobalCommon.CommonConst
{
    public class CommonConstValue
    {
        private CommonConstValue()
        {
        }
        // 卡接口
        public object IChip { get; set; }
        /// <summary>
        /// 是否需要驱动发送芯片参数
        /// </summary>
        public bool IsDriverChipParamsSendRealTime = false;
        /// <summary>
        /// 是否停止传输数据（IP通讯）
        /// </summary>
        public bool IsStopRealTime = true;
        /// <summary>
        /// 加密狗授权信息
        /// </summary>
        public AuthorizingType authorizingType = AuthorizingType.Unknown;
        public DogFile DogFile { get; set; }
        public LicenseFile LicenseFile { get; set; }
        public static CommonConstValue Instance = new CommonConstValue();

        /// <summary>
        /// Every get repeats the clock check. While `LicenseFile` is still null, it also tries to
        /// decrypt the license file again, so callers that read this often pay that cost each time.
        /// </summary>
        public Authorizing Authorizing
        {
            get
            {
                return AuthorizingHelper.GetAuthorizing();
            }
        }

        public static Dictionary<string, Assembly> loadedAssemblies = new Dictionary<string, Assembly>();
    }
}
