/*
 * Holds a second table of fixed paths, built once at type initialization. Some are under the
 * application's base directory and some under the roaming "NovaLCT 2022" application data folder.
 * Its APPDATA_PATH and CONFIG_FOLDER are built the same way as the fields of the same names in
 * ApplicationConstants, so they yield the same strings.
 */
using System;
using System.IO;

namespace FrameWork.GlobalCommon.CommonApplication
{
    /// <summary>
    /// Has only static members and is used without creating an instance.
    /// </summary>
    public class ConstPathValue
    {
        /// <summary>
        /// The trailing separator is trimmed because APPLICATION_CONFIG_FILE appends
        /// @"\ToolConfig.ini" by plain concatenation. For example, D:\Tool\ becomes D:\Tool, giving
        /// D:\Tool\ToolConfig.ini. Path.Combine fields such as DogConfigPath put the separator
        /// back, so they match the ApplicationConstants versions.
        /// </summary>
        private static readonly string BasePath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
        /// <summary>
        /// 应用程序数据路径
        /// </summary>
        public static readonly string APPDATA_PATH = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\NovaLCT 2022\";
        /// <summary>
        /// 配置相关信息路径
        /// </summary>
        public static readonly string CONFIG_FOLDER = APPDATA_PATH + "Config\\";
        /// <summary>
        /// 应用程序配置路径
        /// </summary>
        public static readonly string APPLICATION_CONFIG_FILE = BasePath + @"\ToolConfig.ini";
        //认证方式配置文件
        public static readonly string DogConfigPath = Path.Combine(BasePath, @"Resource\Config\DogConfig.dog");
        /// <summary>
        /// 软件根目录(环境变量)
        /// </summary>
        public static readonly string SoftPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        /// <summary>
        /// 授权配置文件路径
        /// </summary>
        public static readonly string LicenseConfigPath = Path.Combine(SoftPath, @"NovaLCT 2022\CabinetToolLisence\NovaCabinetLic\LicenseConfig.lic");
        /// <summary>
        /// 授权黑名单路径
        /// </summary>
        public static readonly string LicenseBlackConfigPath = Path.Combine(BasePath, @"Resource\Config\blackLics.xml");

        /// <summary>
        /// 授权配置文件路径
        /// </summary>
        public static readonly string LicenseConfigPathDic = Path.Combine(SoftPath, @"NovaLCT 2022\CabinetToolLisence\NovaCabinetLic\");
        /// <summary>
        /// 加密文件产生临时文件夹
        /// </summary>
        public static readonly string EncryTempDic = Path.Combine(SoftPath, @"NovaLCT 2022\EncryTemp");
        /// <summary>
        /// 图像质量加密临时文件
        /// </summary>
        public static readonly string ImageQualityPath = Path.Combine(SoftPath, @"NovaLCT 2022\EncryTemp\ImageQuality.img");
        /// <summary>
        /// 模组文件夹
        /// </summary>
        public static readonly string ModuleFolderPath = Path.Combine(SoftPath, @"NovaLCT 2022\CabinetToolLibConfig\ModuleLib\ModuleFolder.txt");
        /// <summary>
        /// 柜体文件夹
        /// </summary>
        public static readonly string CabinteFolderPath = Path.Combine(SoftPath, @"NovaLCT 2022\CabinetToolLibConfig\CabinetLib\CabinetLibFolder.txt");
        /// <summary>
        /// 阈值配置文件路径
        /// </summary>
        public static readonly string ThresholdValueConfigPath = Path.Combine(BasePath, @"Resource\Config\ThresholdValue.xml");
        /// <summary>
        /// 命令配置文件路径
        /// </summary>
        public static readonly string CMDFilePath = Path.Combine(SoftPath, @"NovaLCT 2022\Command\");
        /// <summary>
        /// Path.Combine inserts the separator that BasePath lost.
        /// </summary>
        public static readonly string EqumentNSCardTypeXMLPath = Path.Combine(BasePath, @"Resource\Config\NSCardTypeXML.xml");
    }
}
