/*
 * Decides which permission set the application runs with. A non-cabinet build gets a fixed full
 * set at once. Otherwise an encrypted last-run time must not be later than the current China
 * Standard Time, or the default set is returned. After that an unexpired license file is
 * preferred, cached in `CommonConstValue.Instance`, then the dongle state published by
 * `DogHelper`, with the winner stored in `authorizingType`. `GetLicenseFile` checks a license
 * against an encrypted list of already loaded file ids and copies its setting flags into
 * `ConstValue.Instance`. `SaveLicense` re-encrypts a license file to another path.
 */
using Common.ConfigAPPSet;
using Common.Log;
using Common.Params;
using Frame.Utilities.Helper;
using FrameWork.GlobalCommon.CommonApplication;
using FrameWork.GlobalCommon.CommonClass.Authorize;
using FrameWork.GlobalCommon.CommonConst;
using Nova.Codec.KeyCodec;
using Nova.SampleFrameWork.Utilities;
using System;
using System.Linq;
using System.Text;
using static FrameWork.GlobalCommon.CommonConst.CommonConstValue;

namespace FrameWork.GlobalCommon.CommonMode.AuthorizeHelper
{
    public class AuthorizingHelper
    {
        public static Authorizing GetAuthorizing()
        {
            try
            {
                // The non-cabinet case skips every check and leaves `authorizingType` unchanged.
                if (ConstValue.Instance.IsCabinetTool == false)
                {
                    return NoCab_Authorizing;
                }
                // `Instance` here is `CommonConstValue.Instance`, reached through the static
                // using.
                if (Instance == null)
                {
                    return Authorizing;
                }
                // 避免时间调到之前外发
                try
                {
                    string runningTime = AppConfigHelp.GetLastRunningTime();
                    if (string.IsNullOrEmpty(runningTime))
                    {
                        LogHelper.WriteLog(new MsgInfo() { Content = "LastRunningTime为空" });
                        return Authorizing;
                    }

                    // The stored run time is byte values in decimal text joined by '-'. For
                    // example "12-200-7" becomes {12, 200, 7}. `byte.Parse` throws on text or
                    // values above 255, and the catch below turns that into the default set.
                    string[] strlist = runningTime.Split('-').ToArray();
                    byte[] arr = new byte[strlist.Length];
                    for (int i = 0; i < strlist.Length; i++)
                    {
                        arr[i] = byte.Parse(strlist[i]);
                    }
                    byte[] dst = null;
                    if (!DataFileKeyCodec.DecryptData(arr, ref dst))
                    {
                        LogHelper.WriteLog(new MsgInfo() { Content = "解密失败。" });
                        return Authorizing;
                    }
                    // Converts local now to China Standard Time before comparing. A recorded last
                    // run later than this means the clock was set back.
                    var timenow = TimeZoneInfo.ConvertTimeToUtc(DateTime.Now, TimeZoneInfo.Local);
                    DateTime bejingTime = TimeZoneInfo.ConvertTimeFromUtc(timenow, TimeZoneInfo.FindSystemTimeZoneById("China Standard Time"));
                    // The decrypted bytes are read with the system default encoding and parsed
                    // with the current culture.
                    var lastTime = DateTime.Parse(Encoding.Default.GetString(dst));
                    if (lastTime > bejingTime)
                    {
                        LogHelper.WriteLog(new MsgInfo() { Content = "由于时间错误，导致的授权错误。" });
                        return Authorizing;
                    }
                }
                catch(Exception ex)
                {
                    LogHelper.WriteLog(new MsgInfo() { Content = "由于时间异常，导致的授权错误," +ex.Message });
                    return Authorizing;
                }
                // The license is read from disk only while nothing is cached. A null result is
                // simply retried on the next call.
                if (Instance.LicenseFile == null)
                {
                    LicenseFile licenseFile = GetLicenseFile(CommonApplication.ConstPathValue.LicenseConfigPath);
                    if (licenseFile != null)
                    {
                        Instance.LicenseFile = licenseFile;
                    }
                }
                // Only dates are compared, so a cached license stays valid until the end of its
                // `EndTime` day.
                if (Instance.LicenseFile != null && Instance.LicenseFile.FileGUID != null && Instance.LicenseFile.EndTime.Date >= DateTime.Now.Date)
                {
                    Instance.authorizingType = AuthorizingType.License;
                    return Instance.LicenseFile.LimitedModule;
                }
                if (Instance.DogFile == null)
                {
                    DogFile dongFile = GetDogFile(ApplicationConstants.DogConfigPath);
                    if (dongFile != null)
                    {
                        Instance.DogFile = dongFile;
                    }
                }
                // Both values are set by `DogHelper.CheckDogStatusAndLoadPermission`. Either a
                // successful login or a previously loaded set selects the dongle path.
                if (DogHelper.DogState || DogHelper.Authorizing != null)
                {
                    Instance.authorizingType = AuthorizingType.Dog;
                    return DogHelper.Authorizing;
                }
                Instance.authorizingType = AuthorizingType.Unknown;
            }
            catch (Exception ex)
            {
                // Any unexpected failure is logged and yields the default set, with
                // `authorizingType` keeping its previous value.
                LogHelper.WriteLog(new MsgInfo() { Content = "权限加载异常:" + ex.Message + ex.StackTrace});
            }
            return Authorizing;
        }

        /// <summary>
        /// 默认权限
        /// </summary>
        private static Authorizing Authorizing = new Authorizing();

        /// <summary>
        /// 跳过加密狗使用
        /// </summary>
        private static Authorizing NoCab_Authorizing = new Authorizing()
        {
            CreateNCPEnable = true,
            CreateProjectEnable = true,
            LinkNum = -1,
            LinkEnable = true,
            FactoryName = "Nova",
            UserName = "Nova"
        };

        /// <summary>
        /// 加解密加载过程
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private static DogFile GetDogFile(string fileName)
        {
            DogFile configFile = null;
            // Null comes back only when decryption fails. Otherwise the parsed object is returned
            // whatever its `FileGUID` is.
            if (DataFileKeyCodec.DecryptFiletoData(fileName, out byte[] strBytes))
            {
                string json = Encoding.Default.GetString(strBytes);
                if ((configFile = JsonHelper.FromJson<DogFile>(json)).FileGUID != null)
                {
                    return configFile;
                }
            }
            return configFile;
        }

        /// <summary>
        /// Takes one of two paths, chosen by whether the list of already loaded file ids can be
        /// decrypted.
        /// </summary>
        public static LicenseFile GetLicenseFile(string fileName)
        {
            LicBlack licBlack = null;
            LicenseFile configFile = null;
            // When that list exists, a license is accepted only if its `FileGUID` is not listed
            // and `EndTime` is later than now. Otherwise null is returned, and the setting flags
            // are copied only on acceptance.
            if (DataFileKeyCodec.DecryptFiletoData(CommonApplication.ConstPathValue.LicenseBlackConfigPath, out byte[] strBytes))
            {
                string json = Encoding.Default.GetString(strBytes);
                if ((licBlack = JsonHelper.FromJson<LicBlack>(json)) != null)
                {
                    if (DataFileKeyCodec.DecryptFiletoData(fileName, out byte[] strBytes1))
                    {
                        string json1 = Encoding.Default.GetString(strBytes1);
                        if ((configFile = JsonHelper.FromJson<LicenseFile>(json1)).FileGUID != null)
                        {
                            if (!licBlack.MacCode.Contains(configFile.FileGUID) && configFile.EndTime > DateTime.Now)
                            {
                                // 普通参数
                                ConstValue.Instance.NormalSetting = configFile?.NormalSetting;
                                // 特殊参数
                                ConstValue.Instance.SpecialSetting = configFile?.SpecialSetting;
                                return configFile;
                            }
                            configFile = null;
                        }
                    }
                }
            }
            else
            {
                // Without the list there is no expiry check here. The flags are copied from
                // whatever parsed, before the `FileGUID` test.
                if (DataFileKeyCodec.DecryptFiletoData(fileName, out byte[] strBytes1))
                {
                    string json1 = Encoding.Default.GetString(strBytes1);
                    configFile = JsonHelper.FromJson<LicenseFile>(json1);
                    // 普通参数
                    ConstValue.Instance.NormalSetting = configFile?.NormalSetting;
                    // 特殊参数
                    ConstValue.Instance.SpecialSetting = configFile?.SpecialSetting;
                    if (configFile.FileGUID != null)
                    {
                        return configFile;
                    }
                }
            }
            return configFile;
        }

        /// <summary>
        /// Does nothing if the source cannot be decrypted. The JSON is read with the default
        /// encoding, passed through `LicenseFile` so only its properties survive, and written back
        /// as UTF-8.
        /// </summary>
        public static void SaveLicense(string filePath, string licenseFilePath = null)
        {
            if (licenseFilePath == null)
            {
                licenseFilePath = CommonApplication.ConstPathValue.LicenseConfigPath;
            }
            if (DataFileKeyCodec.DecryptFiletoData(licenseFilePath, out byte[] strBytes))
            {
                string json = Encoding.Default.GetString(strBytes);
                LicenseFile fileConfig = JsonHelper.FromJson<LicenseFile>(json);
                DataFileKeyCodec.EncryptDatatoFile(Encoding.UTF8.GetBytes(JsonHelper.ToJson(fileConfig)), filePath);
            }
        }
    }
}
