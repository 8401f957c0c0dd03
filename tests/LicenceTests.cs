/*
 * Tests licence-file reading, the blacklist, licence export, dongle checks and the Authorizing
 * fallback. They work through shared static state: the fixed licence and blacklist paths, the exe
 * config's appSettings, Security.log and CommonConstValue. Each file a test creates is added to
 * the files list, and Dispose clears that state before the next test. Log checks compare only the
 * text written after a recorded length.
 */
using Common.Params;
using Frame.Utilities.Helper;
using FrameWork.GlobalCommon.CommonApplication;
using FrameWork.GlobalCommon.CommonClass.Authorize;
using FrameWork.GlobalCommon.CommonConst;
using FrameWork.GlobalCommon.CommonMode.AuthorizeHelper;
using Nova.Codec.KeyCodec;
using Nova.SampleFrameWork.Utilities;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Text;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// 共享静态状态(授权文件、appSettings、日志、CommonConstValue)的测试, 不并行运行
    /// </summary>
    public class LicenceTests : IDisposable
    {
        private static readonly string LogPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Security.log");
        private static readonly string BlackListPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Resource\Config\blackLics.xml");
        /// <summary>
        /// Every path in this list is deleted in Dispose, including temp files added later by
        /// TempFile.
        /// </summary>
        private readonly List<string> files = new List<string> { ConstPathValue.LicenseConfigPath, BlackListPath };

        public void Dispose()
        {
            // Files go first, then the LastRunningTime setting, then the cached licence, so the
            // next test starts with none of them.
            files.ForEach(File.Delete);
            SetLastRunningTime(null);
            CommonConstValue.Instance.LicenseFile = null;
        }

        private string TempFile()
        {
            // A unique .lic name in the temp folder is registered for deletion before anything is
            // written to it.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".lic");
            files.Add(path);
            return path;
        }

        /// <summary>
        /// 写入一个已过期的授权文件
        /// </summary>
        private static string WriteExpiredLicence(string path)
        {
            // The licence expired two days ago and has distinctive values: NormalSetting false,
            // SpecialSetting true and CreateNCPEnable true. Tests can then tell whether these
            // values were copied or refused.
            LicenseFile licence = new LicenseFile
            {
                FileGUID = Guid.NewGuid().ToString("D"),
                EndTime = DateTime.Now.AddDays(-2),
                NormalSetting = false,
                SpecialSetting = true,
                LimitedModule = new Authorizing { CreateNCPEnable = true }
            };
            // The licence is serialized to JSON, encoded with the system default code page and
            // encrypted to the file. Its GUID is returned so tests can identify it later.
            DataFileKeyCodec.EncryptDatatoFile(Encoding.Default.GetBytes(JsonHelper.ToJson(licence)), path);
            return licence.FileGUID;
        }

        private void SetLastRunningTime(DateTime? time)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // The old value is removed before any Add, so the key never appears twice.
            config.AppSettings.Settings.Remove("LastRunningTime");
            if (time != null)
            {
                string path = TempFile();
                DataFileKeyCodec.EncryptDatatoFile(Encoding.Default.GetBytes(time.Value.ToString("yyyy-MM-dd HH:mm:ss")), path);
                // The stored value is the encrypted file's bytes written as decimals joined by
                // '-'. For example, bytes 12, 200, 7 become "12-200-7".
                config.AppSettings.Settings.Add("LastRunningTime", string.Join("-", File.ReadAllBytes(path)));
            }
            config.Save(ConfigurationSaveMode.Full);
        }

        /// <summary>
        /// 在新的应用程序域中读取授权文件, 其工作目录不是程序目录(如从快捷方式启动)
        /// </summary>
        private static bool IsRefusedFromOtherDirectory(string path)
        {
            string directory = Environment.CurrentDirectory;
            // The new domain reuses this domain's setup, so it loads the same assemblies and
            // config but starts with fresh static state.
            AppDomain domain = AppDomain.CreateDomain("Shortcut", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // The working directory is process-wide, so the other domain also runs with the
                // temp folder as its current directory.
                Environment.CurrentDirectory = Path.GetTempPath();
                domain.SetData("path", path);
                // The lambda captures nothing, so it can run in the other domain. The path goes
                // in, and the refusal result comes back, through the domain's data slots.
                domain.DoCallBack(() => AppDomain.CurrentDomain.SetData("refused", AuthorizingHelper.GetLicenseFile((string)AppDomain.CurrentDomain.GetData("path")) == null));
                return (bool)domain.GetData("refused");
            }
            finally
            {
                // The working directory is restored and the domain unloaded even if the callback
                // throws.
                Environment.CurrentDirectory = directory;
                AppDomain.Unload(domain);
            }
        }

        private static string LogSince(long length)
        {
            if (!File.Exists(LogPath))
            {
                return "";
            }
            // Only text appended since the recorded length is returned. For example, a length of
            // 120 before and 150 now gives the last 30 characters.
            return File.ReadAllText(LogPath).Substring((int)length);
        }

        private static long LogLength()
        {
            // A missing log counts as length 0, matching LogSince's empty result.
            return File.Exists(LogPath) ? File.ReadAllText(LogPath).Length : 0;
        }

        [Fact]
        public void Authorizing_IsTheDefaultSetWithoutLastRunningTimeWithClockSetBackAndWithExpiredLicence()
        {
            long log = LogLength();
            SetLastRunningTime(null);
            Assert.False(CommonConstValue.Instance.Authorizing.CreateNCPEnable);
            // With no LastRunningTime, CreateNCPEnable must be denied and the reason logged.
            Assert.Contains("LastRunningTime为空", LogSince(log));

            // This is Beijing time (UTC+8). A last run one day in the future stands for a clock
            // set back.
            DateTime beijingNow = DateTime.UtcNow.AddHours(8);
            log = LogLength();
            SetLastRunningTime(beijingNow.AddDays(1));
            Assert.False(CommonConstValue.Instance.Authorizing.CreateNCPEnable);
            Assert.Contains("由于时间错误", LogSince(log));

            log = LogLength();
            // A last run one day ago is accepted, so any refusal in this step comes from the
            // expired licence.
            SetLastRunningTime(beijingNow.AddDays(-1));
            string guid = WriteExpiredLicence(ConstPathValue.LicenseConfigPath);
            CommonConstValue.Instance.authorizingType = AuthorizingType.License;
            Assert.False(CommonConstValue.Instance.Authorizing.CreateNCPEnable);
            // The expired licence switches the type from License to Unknown. It is still loaded,
            // as the GUID check shows, and nothing is logged.
            Assert.Equal(AuthorizingType.Unknown, CommonConstValue.Instance.authorizingType);
            Assert.Equal(guid, CommonConstValue.Instance.LicenseFile.FileGUID);
            Assert.Equal("", LogSince(log));
        }

        [Fact]
        public void GetLicenseFile_CopiesSettingsAndRefusesBlacklistedOrUndecryptableFiles()
        {
            string path = TempFile();
            string guid = WriteExpiredLicence(path);
            // The settings are cleared first so the asserts below can only pass if GetLicenseFile
            // copied them from the licence.
            ConstValue.Instance.NormalSetting = null;
            ConstValue.Instance.SpecialSetting = null;
            Assert.Equal(guid, AuthorizingHelper.GetLicenseFile(path).FileGUID);
            Assert.False(ConstValue.Instance.NormalSetting);
            Assert.True(ConstValue.Instance.SpecialSetting);

            LicBlack black = new LicBlack { MacCode = { guid } };
            // The blacklist holds the licence's GUID in MacCode and is encrypted the same way as a
            // licence.
            DataFileKeyCodec.EncryptDatatoFile(Encoding.Default.GetBytes(JsonHelper.ToJson(black)), BlackListPath);
            Assert.Null(AuthorizingHelper.GetLicenseFile(path));
            // The blacklisted file is also refused when the working directory is not the program
            // directory.
            Assert.True(IsRefusedFromOtherDirectory(path));

            File.Delete(BlackListPath);
            // Once the blacklist is gone, plain text that cannot be decrypted is still refused.
            File.WriteAllText(path, "not a licence");
            Assert.Null(AuthorizingHelper.GetLicenseFile(path));
        }

        [Fact]
        public void SaveLicense_ExportsTheSameLicenceAndNothingWithoutSource()
        {
            string source = TempFile();
            string target = TempFile();
            string guid = WriteExpiredLicence(source);
            AuthorizingHelper.SaveLicense(target, source);
            Assert.True(DataFileKeyCodec.DecryptFiletoData(target, out byte[] data));
            // The export is decrypted and read as UTF-8 to confirm it carries the source's GUID.
            Assert.Equal(guid, JsonHelper.FromJson<LicenseFile>(Encoding.UTF8.GetString(data)).FileGUID);

            File.Delete(target);
            // The new temp path is never written, so the source does not exist and no target may
            // be created.
            AuthorizingHelper.SaveLicense(target, TempFile());
            Assert.False(File.Exists(target));
        }

        [Fact]
        public void CheckDogStatusAndLoadPermission_FindsNoDongle()
        {
            // Authorizing is set to a non-null value so the test shows that a failed check clears
            // it.
            DogHelper.Authorizing = new Authorizing();
            Assert.Equal(LoginState.DeviceNotFound, DogHelper.CheckDogStatusAndLoadPermission());
            Assert.False(DogHelper.DogState);
            Assert.Null(DogHelper.Authorizing);
            Assert.Null(DogHelper.GetReadOnlyMemory());
            Assert.True(DogHelper.Logout());
        }

        [Fact]
        public void LastDeviceIsDog_IsFalseWithNoDonglePlugged()
        {
            long log = LogLength();
            Assert.False(DogHelper.LastDeviceIsDog());
            // Finding no dongle must write nothing to the log.
            Assert.Equal("", LogSince(log));
        }
    }
}
