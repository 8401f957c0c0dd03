/*
 * Console sample run as Example.exe [language] [export-path]. It loads the tool config, lets the
 * first argument replace the stored language, saves the config and applies that language. It then
 * prints the dongle status, the UUID and the current authorization as JSON. It exports the license
 * to the second argument when one is given, and finally calls DogHelper.Logout.
 */
using Frame.Utilities.Helper;
using FrameWork.GlobalCommon.CommonApplication;
using FrameWork.GlobalCommon.CommonClass.Authorize;
using FrameWork.GlobalCommon.CommonConst;
using FrameWork.GlobalCommon.CommonMode.AuthorizeHelper;
using Nova.SampleFrameWork.Utilities;
using System;
using System.IO;

namespace Example
{
    /// <summary>
    /// 调用方(箱体工具)的示例: Example.exe [language] [export-path]
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            // When LoadConfigFile returns false, the out value is replaced with a new ToolConfig,
            // so later lines never work on whatever the failed load left in config.
            if (!ToolConfig.LoadConfigFile(ConstPathValue.APPLICATION_CONFIG_FILE, out ToolConfig config))
            {
                config = new ToolConfig();
            }
            if (args.Length > 0)
            {
                config.LastLangExtern = args[0];
            }
            // The config is saved on every run, even without a language argument, so the file
            // holds the language this run goes on to use.
            ToolConfig.SaveConfigFile(ConstPathValue.APPLICATION_CONFIG_FILE, config);
            Console.WriteLine("LastLangExtern: " + config.LastLangExtern);

            // The language is applied before the widths are read, so the printed widths are the
            // ones for config.LastLangExtern.
            LangParamsValue.Instance.SetLangChange(config.LastLangExtern);
            Console.WriteLine("TitleWidth: " + LangParamsValue.Instance.TitleWidth + ", TabItemWidth: " + LangParamsValue.Instance.TabItemWidth + ", CorrectWidth: " + LangParamsValue.Instance.CorrectWidth);

            Console.WriteLine("Dog: " + DogHelper.CheckDogStatusAndLoadPermission());
            Console.WriteLine("LastDeviceIsDog: " + DogHelper.LastDeviceIsDog());
            Console.WriteLine("UUID: " + DogHelper.GetUUID());

            Authorizing authorizing = CommonConstValue.Instance.Authorizing;
            Console.WriteLine("AuthorizingType: " + CommonConstValue.Instance.authorizingType);
            Console.WriteLine("Authorizing: " + JsonHelper.ToJson(authorizing));

            // The second argument is the export file path; File.Exists only reports whether a file
            // is at that path after SaveLicense returns.
            if (args.Length > 1)
            {
                AuthorizingHelper.SaveLicense(args[1]);
                Console.WriteLine("License exported: " + File.Exists(args[1]));
            }
            // Logout comes after every DogHelper and authorization call above.
            DogHelper.Logout();
        }
    }
}
