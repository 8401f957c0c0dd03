/*
 * Reads the LastRunningTime entry from the appSettings of the running executable's .config file;
 * the null-conditional turns a missing key into a null result instead of an exception.
 */
using System.Configuration;

namespace Common.ConfigAPPSet
{
    /// <summary>
    /// 程序配置文件(.config)帮助类
    /// </summary>
    public class AppConfigHelp
    {
        /// <summary>
        /// 上次运行时间(加密后的字节, 以'-'连接), 没有时为null
        /// </summary>
        /// <returns></returns>
        public static string GetLastRunningTime()
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            return config.AppSettings.Settings["LastRunningTime"]?.Value;
        }
    }
}
