/*
 * Builds, once when the type is initialized, the file and folder paths the application reads and
 * writes, as static strings. The paths come from four kinds of roots. PROGRAM_FATH is the
 * executable's startup folder plus a backslash. BASE_PATH is the AppDomain base directory, joined
 * with Path.Combine. APPDATA_PATH is "NovaLCT 2022" under the per-user roaming application data
 * folder. The user's documents and desktop folders are the fourth. Many fields are built from ones
 * declared above them, such as TEMP_FOLDER from APPDATA_PATH and SEND_FILE_DIRECTORY from
 * TEMP_FOLDER, so their textual order matters. Only strings are produced here; no folder or file
 * is checked or created.
 */
using System;
using System.IO;

namespace FrameWork.GlobalCommon.CommonApplication
{
    /// <summary>
    /// 运用程序的常量
    /// </summary>
    public static class ApplicationConstants
    {
        /// <summary>
        /// Static field initializers run in textual order, so this field must stay above every
        /// Path.Combine field that reads it. If it were moved below them, they would see null and
        /// Path.Combine would throw, failing type initialization. The base directory normally ends
        /// with a separator, and Path.Combine joins the relative tails either way. For example, a
        /// base of D:\Tool\ gives ChipConfig = D:\Tool\Resource\Config\ChipConfig.xml. The field is
        /// not readonly, but the derived paths are computed once. Assigning it later would not
        /// change any of them.
        /// </summary>
        private static string BASE_PATH = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// 程序位置
        /// </summary>
        public static readonly string PROGRAM_FATH = System.Windows.Forms.Application.StartupPath + "\\";

        /// <summary>
        /// 软件根目录(环境变量)
        /// </summary>
        public static readonly string SoftPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

        /// <summary>
        /// ApplicationData_NovaLCT
        /// </summary>
        public static readonly string APPDATA_PATH = SoftPath + @"\NovaLCT 2022\";
        /// <summary>
        /// Config目录
        /// </summary>
        public static readonly string CONFIG_FOLDER = APPDATA_PATH + "Config\\";
        /// <summary>
        /// 新芯片的RamTable 的名称
        /// </summary>
        public static readonly string RAM_TABLE_NAME_NEW = "NewRamTable.bin";
        /// <summary>
        /// 新芯片的RamTable 的路径
        /// </summary>
        public static readonly string CHIP_NEWRAMTABLE_FILENAME = ApplicationConstants.PROGRAM_FATH + @"CommonData\" + RAM_TABLE_NAME_NEW;

        /// <summary>
        /// 我的文档路径
        /// </summary>
        public static readonly String MYDOCUMENT_PATH = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\NovaLCT 2022\";

        /// <summary>
        /// 桌面路径
        /// </summary>
        public static readonly String DESKTOP_PATH = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

        /// <summary>
        /// GrayBit文件的详细路径
        /// </summary>
        public static readonly string GrayBitFileInfo = ApplicationConstants.PROGRAM_FATH + @"GrayBitFile.xls";

        /// <summary>
        /// GrayBit配置文件的详细路径
        /// </summary>
        public static readonly string GrayBitConfigFileInfo = ApplicationConstants.PROGRAM_FATH + @"Config\GrayBitConfigFile.xml";


        /// <summary>
        /// Ramtable名称
        /// </summary>
        public static readonly string RAM_TABLE_NAME = "RamTable.bin";

        /// <summary>
        /// GammaRamtable的路径
        /// </summary>
        public static readonly string CHIP_RAMTABLE_FILENAME = ApplicationConstants.PROGRAM_FATH + @"CommonData\" + RAM_TABLE_NAME;

        /// <summary>
        /// 芯片配置文件的存储路径
        /// </summary>
        public static readonly string ChipConfig = Path.Combine(BASE_PATH, @"Resource\Config\ChipConfig.xml");
        /// <summary>
        /// 临时文件目录
        /// </summary>
        public static readonly string TEMP_FOLDER = ApplicationConstants.APPDATA_PATH + "Temp\\";
        /// <summary>
        /// 临时文件目录
        /// </summary>
        public static readonly string PROGRAM_FOLDER = ApplicationConstants.APPDATA_PATH + "ProgramTemp\\";
        /// <summary>
        /// 要发送文件的目录
        /// </summary>
        public static readonly string SEND_FILE_DIRECTORY = ApplicationConstants.TEMP_FOLDER + "tampFileData\\";
        /// <summary>
        /// 临时配置文件
        /// </summary>
        public static readonly string CONFIG_FILE = ApplicationConstants.TEMP_FOLDER + @"\Config.xml";
        /// <summary>
        /// 配置文件名称
        /// </summary>
        public static readonly string CONFIG_FILENAME = "Config.xml";
        /// <summary>
        /// OE调节时候，修改的临时文件
        /// </summary>
        public static readonly string TEMP_OE_FILE = ApplicationConstants.TEMP_FOLDER + "TempOEFile.tmp";
        /// <summary>
        /// Gamma调节时候，修改的临时文件
        /// </summary>
        public static readonly string TEMP_GAMMA_FILE = ApplicationConstants.TEMP_FOLDER + "TempGamma.tmp";
        /// <summary>
        /// Green Gamma调节时候，修改的临时文件
        /// </summary>
        public static readonly string TEMP_GREEN_GAMMA_FILE = ApplicationConstants.TEMP_FOLDER + "TempGreenGamma.tmp";
        /// <summary>
        /// Blue Gamma调节时候，修改的临时文件
        /// </summary>
        public static readonly string TEMP_BLUE_GAMMA_FILE = ApplicationConstants.TEMP_FOLDER + "TempBlueGamma.tmp";
        /// <summary>
        /// Gamma调节时候，修改的临时文件
        /// </summary>
        public static readonly string TEMP_EXTEND_GAMMA_FILE = ApplicationConstants.TEMP_FOLDER + "TempExtendGamma.tmp";
        /// <summary>
        /// Gamma调节时候，修改的临时文件
        /// </summary>
        public static readonly string TEMP_EXTEND_GREEN_GAMMA_FILE = ApplicationConstants.TEMP_FOLDER + "TempExtendGreenGamma.tmp";
        /// <summary>
        /// Gamma调节时候，修改的临时文件
        /// </summary>
        public static readonly string TEMP_EXTEND_BLUE_GAMMA_FILE = ApplicationConstants.TEMP_FOLDER + "TempExtendBlueGamma.tmp";
        /// <summary>
        /// 12Bit宽度调节时候，修改的临时文件
        /// </summary>
        public static readonly string TEMP_12BITGAMMA_FILE = ApplicationConstants.TEMP_FOLDER + "Temp12BitGamma.tmp";
        /// <summary>
        /// 12Bit宽度调节时候，修改的临时文件
        /// </summary>
        public static readonly string TEMP_GREEN_12BITGAMMA_FILE = ApplicationConstants.TEMP_FOLDER + "TempGreen12BitGamma.tmp";
        /// <summary>
        /// 12Bit宽度调节时候，修改的临时文件
        /// </summary>
        public static readonly string TEMP_BLUE_12BITGAMMA_FILE = ApplicationConstants.TEMP_FOLDER + "TempBlue12BitGamma.tmp";
        /// <summary>
        /// 10Bit宽度调节时候，修改的临时文件
        /// </summary>
        public static readonly string TEMP_10BITGAMMA_FILE = ApplicationConstants.TEMP_FOLDER + "Temp10BitGamma.tmp";
        /// <summary>
        /// 10Bit宽度调节时候，修改的临时文件
        /// </summary>
        public static readonly string TEMP_GREEN_10BITGAMMA_FILE = ApplicationConstants.TEMP_FOLDER + "TempGreen10BitGamma.tmp";
        /// <summary>
        /// 10Bit宽度调节时候，修改的临时文件
        /// </summary>
        public static readonly string TEMP_BLUE_10BITGAMMA_FILE = ApplicationConstants.TEMP_FOLDER + "TempBlue10BitGamma.tmp";
        /// <summary>
        /// 行轮扫信息时候，修改的临时文件
        /// </summary>
        public static readonly string TEMP_SCANNER_RUNLINE_FILE = ApplicationConstants.TEMP_FOLDER + "TempScannerRunLine.tmp";
        /// <summary>
        /// 临时二进制文件
        /// </summary>
        public static readonly string TEMP_BIN_FILE = ApplicationConstants.TEMP_FOLDER + "temp.bin";

        /// <summary>
        /// 动态DLL链接库位置
        /// </summary>
        public static readonly string ChipDLL = Path.Combine(BASE_PATH, @"Resource\ChipLib\");
        /// <summary>
        /// CommonData文件夹路径
        /// </summary>
        public static readonly string COMMONDATA_PATH = PROGRAM_FATH + @"CommonData\";
        /// <summary>
        /// 新芯片，数模变换的RamTable 的名称
        /// </summary>
        public static readonly string NEW_OE_TABLE_NAME = "RamETable.bin";
        /// <summary>
        /// 单人使用认证配置文件
        /// </summary>
        public static readonly string DogConfigPath = Path.Combine(BASE_PATH, @"Resource\Config\DogConfig.dog");
        /// <summary>
        /// 默认授权许可文件
        /// </summary>
        public static readonly string DefaultLicensePath = Path.Combine(BASE_PATH, @"Resource\Config\LicenseConfig.lic");
        /// <summary>
        /// 设备配置文件
        /// </summary>
        public static readonly string DeviceConfig = Path.Combine(BASE_PATH, @"Resource\Config\DeviceConfig.xml");
        /// <summary>
        /// 硬件初始化配置文件
        /// </summary>
        public static readonly string AsynDeviceFilePath = Path.Combine(BASE_PATH, @"Resource\Config\HardwareInfo.xml");
        /// <summary>
        /// 烧录配置文件
        /// </summary>
        public static readonly string BurnConfig = Path.Combine(BASE_PATH, @"Resource\Config\BurnConfig.xml");
        /// <summary>
        /// 伽玛矫正配置文件
        /// </summary>
        public static readonly string GammaCorrectConfig = Path.Combine(BASE_PATH, @"Resource\Config\GammaCorrectConfig.xml");
        /// <summary>
        /// 功能配置文件
        /// </summary>
        public static readonly string FuntionConfig = Path.Combine(BASE_PATH, @"Resource\Config\FunctionConfig.xml");
        /// <summary>
        /// 扫描板信息配置文件
        /// </summary>
        public static readonly string ScanBordInfoConfig = Path.Combine(BASE_PATH, @"Resource\Config\ScanBordInfo.xml");
      
        /// <summary>
        /// 柜体方案配置文件
        /// </summary>
        public static readonly string CabinetSolutionPath = Path.Combine(BASE_PATH, @"Resource\Config\CabinetSolution.json");
        /// <summary>
        /// 权限配置文件
        /// </summary>
        public static readonly string PermissionManagerPath = Path.Combine(BASE_PATH, @"Resource\Config\FuncPermission.json");
        /// <summary>
        /// 格式刷路径
        /// </summary>
        public static readonly string FormatBrushFolderPath = Path.Combine(BASE_PATH, @"Resource\FormatBrush\");
        /// <summary>
        /// A10sPro接收卡功能链路配置文件
        /// </summary>
        public static readonly string A10sProReceiveCardFunctionsConfig = Path.Combine(BASE_PATH, @"Resource\Config\A10sProReceiveCardFunctionsConfig.xml");
        /// <summary>
        /// A8sPro接收卡功能链路配置文件
        /// </summary>
        public static readonly string A8sProReceiveCardFunctionsConfig = Path.Combine(BASE_PATH, @"Resource\Config\A8sProReceiveCardFunctionsConfig.xml");
        /// <summary>
        /// A8sN接收卡功能链路配置文件
        /// </summary>
        public static readonly string A8sNReceiveCardFunctionsConfig = Path.Combine(BASE_PATH, @"Resource\Config\A8sNReceiveCardFunctionsConfig.xml");
        /// <summary>
        /// A5sPlus接收卡功能链路配置文件
        /// </summary>
        public static readonly string A5sPlusReceiveCardFunctionsConfig = Path.Combine(BASE_PATH, @"Resource\Config\A5sPlusProReceiveCardFunctionsConfig.xml");

        /// <summary>
        /// ImageQuality引擎程序路径
        /// </summary>
        public static readonly string ImageQualityEngineExePath = ApplicationConstants.PROGRAM_FATH + @"ImageQualityEngine\QualityAdjust.exe";

        /// <summary>
        /// 红灰度系数绑定文件名
        /// </summary>
        public static readonly string RED_GRAYCOEF_FILENAME = ApplicationConstants.PROGRAM_FATH + @"CommonData\Coef_R.bin";

        /// <summary>
        ///绿灰度系数绑定文件名
        /// </summary>
        public static readonly string GREEN_GRAYCOEF_FILENAME = ApplicationConstants.PROGRAM_FATH + @"CommonData\Coef_G.bin";

        /// <summary>
        /// 蓝灰度系数绑定文件名
        /// </summary>
        public static readonly string BLUE_GRAYCOEF_FILENAME = ApplicationConstants.PROGRAM_FATH + @"CommonData\Coef_B.bin";

        /// <summary>
        /// Magnitude绑定文件名
        /// </summary>
        public static readonly string MAGNITUDE_FILENAME = ApplicationConstants.PROGRAM_FATH + @"CommonData\CaliLUTSubSecMagBits.bin";

        /// <summary>
        /// 芯片型号列表的路径(XM11920G)
        /// </summary>
        public static readonly string CHIP_XM11920G_FILENAME = ApplicationConstants.PROGRAM_FATH + @"Resource\CommonData\XM11920GDefault.csv";

        /// <summary>
        /// 芯片型号列表的路径(XM11201G)
        /// </summary>
        public static readonly string CHIP_XM11201G_FILENAME = ApplicationConstants.PROGRAM_FATH + @"Resource\CommonData\XM11201GDefault.csv";

        /// <summary>
        /// 芯片型号列表的路径(XM11202G)
        /// </summary>
        public static readonly string CHIP_XM11202G_FILENAME = ApplicationConstants.PROGRAM_FATH + @"Resource\CommonData\XM11202GDefault.csv";

        /// <summary>
        /// 芯片型号列表的路径(XM10480G)
        /// </summary>
        public static readonly string CHIP_XM10480G_FILENAME = ApplicationConstants.PROGRAM_FATH + @"Resource\CommonData\XM10480GDefault.csv";

        /// <summary>
        /// 芯片使用列表的路径
        /// </summary>
        public static readonly string CHIPUSED_FILENAME = @"ChipUsed.config";

        /// <summary>
        /// 新版 OE 模块的描述文件
        /// </summary>
        public static readonly string NEW_OE_DISCRIPTION_FILENAME = ApplicationConstants.PROGRAM_FATH + @"CommonData\" + NEW_OE_TABLE_NAME;
        
        /// <summary>
        /// 单角度矫正高低灰度点
        /// </summary>
        public static readonly string XM11202_DETECTPOINT_FILENAME = ApplicationConstants.PROGRAM_FATH + @"CommonData\XM11202DetectData.bin";

        /// <summary>
        /// 伽玛矫正文件路径
        /// </summary>
        public static readonly string GrayGammaFilePath = Path.Combine(BASE_PATH, @"Resource\GrayGammaFile\");
        /// <summary>
        /// 伽玛计算测试数据输出路径
        /// </summary>
        public static readonly string FineGrayOutputFilePath = ApplicationConstants.APPDATA_PATH + @"ImageEngineTemp\TestData";
        /// <summary>
        /// MG算法配置文件路径
        /// </summary>
        public static readonly string MGAlgorithmConfigFilePath = Path.Combine(BASE_PATH, @"Resource\Config\MGAlgorithmConfig.xml");

        /// <summary>
        /// 更新提示中文
        /// </summary>
        public static readonly string UpdateTip_zh = Path.Combine(BASE_PATH, @"Resource\Readme\UpdateDesc-zh.txt");
        /// <summary>
        /// 更新提示英文
        /// </summary>
        public static readonly string UpdateTip_en = Path.Combine(BASE_PATH, @"Resource\Readme\UpdateDesc-en.txt");

    }
}
