/*
 * Talks to a HASP dongle through Aladdin.HASP and to Windows through WMI.
 * `CheckDogStatusAndLoadPermission` is the main path. It logs in, compares the key's expiry with
 * the key's own clock, and reads read-only memory as underscore-separated user, factory and phone
 * text. From that it builds a permission set and an open-ended license, publishes them in the
 * static `DogState` and `Authorizing`, and writes the license encrypted to `DefaultLicensePath`.
 * All methods share the static `hasp` session, which each `Login` replaces. `GetMemory` and
 * `Logout` act on whatever session the last login created.
 */
using Aladdin.HASP;
using Common.Log;
using Frame.Utilities.Helper;
using FrameWork.GlobalCommon.CommonClass.Authorize;
using Nova.Codec.KeyCodec;
using System;
using System.Linq;
using System.Management;
using System.Text;
using System.Xml;

using FrameWork.GlobalCommon.CommonApplication;
using System.Text.RegularExpressions;

namespace Nova.SampleFrameWork.Utilities
{
    public class DogHelper
    {
        /// <summary>
        /// This is the feature the two-argument `Login` logs into.
        /// </summary>
        static int CABINET_DOG_FEATURE_ID = 1;

        /// <summary>
        /// Serializes the read-and-replace of `IsDogExist` in `LastDeviceIsDog`.
        /// </summary>
        private static object DOG_LOCK = new object();
        public static bool DogState = false;
        private const string SPERATOR = "_";
        /// <summary>
        /// The doubled backslash in this C# text leaves an escaped backslash inside the WQL string
        /// literal.
        /// </summary>
        private const string DEVICE_ID = "USB\\\\VID_0529&PID_0003";
        /// <summary>
        /// Limits license lookups to the license manager on the local machine.
        /// </summary>
        public const string localScope = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?> <haspscope>    <license_manager hostname =\"localhost\" /> </haspscope>";

        /// <summary>
        /// Vendor Crypting Code（VendorCode）
        /// </summary>
        private const string vendorCodeString = "YOUR_VENDOR_CODE";

        /// <summary>
        /// Holds the presence seen by the previous `LastDeviceIsDog` call, starting at false.
        /// </summary>
        private static bool IsDogExist = false;

        /// <summary>
        /// This session is replaced by every `Login`.
        /// </summary>
        private static Hasp hasp = new Hasp();

        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="featureId">授权ID</param>
        /// <returns></returns>
        public static bool Login(int featureId)
        {
            HaspFeature haspFeature = HaspFeature.FromFeature(featureId);
            hasp = new Hasp(haspFeature);
            HaspStatus haspStatus = hasp.Login(vendorCodeString, localScope);
            // Any status other than `StatusOk` counts as failure.
            return (haspStatus == HaspStatus.StatusOk);
        }

        /// <summary>
        /// 加密狗登录
        /// </summary>
        /// <param name="featureId">授权号:1</param>
        /// <param name="dogId">加密狗ID</param>
        /// <returns></returns>
        public static LoginState Login(int featureId, out string[] dogId)
        {
            dogId = null;

            HaspFeature haspFeature = HaspFeature.FromFeature(CABINET_DOG_FEATURE_ID);
            hasp = new Hasp(haspFeature);
            HaspStatus haspStatus = hasp.Login(vendorCodeString, localScope);
            switch (haspStatus)
            {
                case HaspStatus.StatusOk:
                    string sessionInfo = "";
                    HaspStatus haspStatus1 = hasp.GetSessionInfo(Hasp.SessionInfo, ref sessionInfo);
                    // A result of -1 means a perpetual license or no parsable `exp_date`, and is
                    // reported as `Expired`.
                    long time = GetExpireTimeStamp(sessionInfo);
                    if (time == -1)
                    {
                        return LoginState.Expired;
                    }
                    DateTime dateTime = DateTime.Now;
                    // Uses the key's real-time clock, so changing the PC clock does not move this
                    // comparison.
                    hasp.GetRtc(ref dateTime);
                    DateTime dateTimeStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                    // Turns that time into seconds since the Unix epoch, the same unit as
                    // `exp_date`. For example, an `exp_date` of 1700000000 against a clock of
                    // 1700000001 gives `Expired`.
                    long unixTimestamp = (long)(dateTime - dateTimeStart).TotalSeconds;
                    if (unixTimestamp > time)
                    {
                        return LoginState.Expired;
                    }
                    // `dogId` stays null if the info query fails, and `Success` is still returned.
                    GetInfo(vendorCodeString, out dogId);
                    break;
                case HaspStatus.HaspNotFound:
                    return LoginState.DeviceNotFound;
                default:
                    return LoginState.Invalid;
            }
            return LoginState.Success;
        }

        /// <summary>
        /// Returns `exp_date` as seconds only when the license type text is not "perpetual" and the
        /// value parses as a long.
        /// </summary>
        public static long GetExpireTimeStamp(string sessionInfo)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(sessionInfo);
            var nodeLicense = xmlDoc.SelectSingleNode("/hasp_info/feature/license/license");
            var nodeExpTime = xmlDoc.SelectSingleNode("/hasp_info/feature/license/exp_date");
            if (nodeExpTime != null && nodeLicense.InnerText != "perpetual" && long.TryParse(nodeExpTime.InnerText, out long timestamp))
            {
                return timestamp;
            }
            else
                return -1;
        }

        /// <summary>
        /// Reports whether presence changed since the last call, not whether the device is present
        /// now. The first call with a dongle attached returns true. On a query failure it returns
        /// false and keeps the stored state.
        /// </summary>
        public static bool LastDeviceIsDog()
        {
            try
            {
                string name = "SELECT * FROM Win32_PnPEntity WHERE DeviceID LIKE '%" + DEVICE_ID + "%'";
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(name))
                {
                    var searchCollection = searcher.Get();
                    lock (DOG_LOCK)
                    {
                        var oldState = IsDogExist;
                        IsDogExist = searchCollection.Count >= 1;
                        return oldState != IsDogExist;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(new MsgInfo()
                {
                    Caption = "获取设备列表失败",
                    Content = "ex = " + ex.StackTrace
                });
                return false;
            }

        }

        /// <summary>
        /// 获取加密狗内存
        /// </summary>
        /// <param name="haspFileId">只读内存或读写内存</param>
        /// <param name="startIndext"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static byte[] GetMemory(HaspFileId haspFileId, int startIndext = 0, int count = 0x70)
        {
            // Returns null if the current session is not logged in or the read fails. The defaults
            // read 0x70, that is 112 bytes, from offset 0.
            HaspFile haspFile = hasp.GetFile(haspFileId);
            if (!haspFile.IsLoggedIn())
            {
                return null;
            }

            HaspStatus status = HaspStatus.UnknownVcode;
            byte[] memory = new byte[count];
            status = haspFile.Read(memory, startIndext, count);
            if (status != HaspStatus.StatusOk)
            {
                return null;
            }

            return memory;
        }

        public static byte[] GetReadOnlyMemory(int startIndex = 0, int count = 0x70)
        {
            return GetMemory(HaspFileId.ReadOnly, startIndex, count);
        }

        /// <summary>
        /// 退出
        /// </summary>
        /// <returns></returns>
        public static bool Logout()
        {
            // Having no active session counts as a successful logout.
            if (hasp == null || !hasp.IsLoggedIn())
                return true;
            return hasp.Logout() == HaspStatus.StatusOk;
        }

        public static void GetInfo(string verCode, out string[] dogid)
        {
            dogid = null;
            string scope = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>" +
            "<haspformat root=\"hasp_info\">" +
            "    <hasp>" +
            "        <attribute name=\"id\" />" +
            "        <attribute name=\"type\" />" +
            "        <feature>" +
            "            <attribute name=\"id\" />" +
            "        </feature>" +
            "    </hasp>" +
            "</haspformat>";
            string info = "";
            // Asks the local license manager for every key, formatted with key id, key type and
            // feature id. The key ids are then pulled out of the returned XML.
            var status = Hasp.GetInfo(localScope, scope, verCode, ref info);
            if (status == HaspStatus.StatusOk)
            {
                dogid = XmlHelper.GetXmlDogIdsByXml(info, "hasp_info", "id");
            }
            else
            {
                info = null;
            }
        }

        /// <summary>
        /// This is the set published to `AuthorizingHelper`. It is cleared after a failed login.
        /// </summary>
        public static Authorizing Authorizing = null;

        /// <summary>
        /// 验证加密狗授权
        /// 这个函数可以灵活，当然也不止这几种方式，加密狗读写memory也是验证的方法之一
        /// </summary>
        /// <returns></returns>
        public static LoginState CheckDogStatusAndLoadPermission()
        {
            LoginState state = Login(1, out string[] dogId);
            bool oldState = state == LoginState.Success;
            // `DogState` reflects only the login. A later `MemoryError` return leaves it true and
            // leaves `Authorizing` as it was.
            DogState = oldState;
            if (oldState == false)
            {
                Authorizing = null;
                return state;
            }
            /*
             * 数据格式 xxx_xxxx_xxxx
             */
            string memoryFormat = @"^[\p{L}\p{N}]+(_[\p{L}\p{N}]+)*$";
            Authorizing authorizing = new Authorizing();
            byte[] memory = GetReadOnlyMemory();
            if (memory == null)
            {
                LogHelper.WriteLog(new MsgInfo()
                {
                    Caption = "读取加密狗只读内存失败",
                    Content = "memory == null"
                });
                return LoginState.MemoryError;
            }
            // Unused memory is zero-filled, so trailing NUL characters are trimmed before the
            // format check. The pattern requires letter-or-digit groups joined by single
            // underscores.
            string memoryStr = Encoding.UTF8.GetString(memory).TrimEnd((char)0);
            if (memoryStr == null || !Regex.IsMatch(memoryStr, memoryFormat))
            {
                LogHelper.WriteLog(new MsgInfo()
                {
                    Caption = "加密狗内存格式错误",
                    Content = "memoryStr:" + memoryStr
                });
                return LoginState.MemoryError;
            }

            // 授权信息加载
            var init = memoryStr.Split(SPERATOR.ToCharArray());
            // Field order is user, factory, phone. For example "abc_def_123" gives `UserName` abc,
            // `FactoryName` def and phone 123. Missing parts become null.
            authorizing.FactoryName = init?.ElementAtOrDefault(1);
            authorizing.UserName = init?.ElementAtOrDefault(0);
            authorizing.UserPhoneNumber = init?.ElementAtOrDefault(2);

            DateTime dtNow = DateTime.Now;
            // The hours from now to `DateTime.MaxValue` come to roughly 70 million, which fits in
            // an `int`.
            int totalHours = (int)(DateTime.MaxValue - dtNow).TotalHours;
            // Only `CreateNCPEnable` and the identity fields are set on `LimitedModule`. Every
            // other permission keeps the `Authorizing` defaults.
            LicenseFile licenseFile = new LicenseFile
            {
                FileGUID = Guid.NewGuid().ToString("D"),
                UserName = authorizing.UserName,
                AuthorzingTime = totalHours,
                Manufacturer = authorizing.FactoryName,
                PhoneNumber = authorizing.UserPhoneNumber,
                StartTime = DateTime.MinValue,
                EndTime = DateTime.MaxValue,
                MachineCodeNum = 2,
                ExportTime = null,
                LicenseVersion = "V1.0.1",
                NormalSetting = true,
                SpecialSetting = false,
                SoftName = "CabinetTool",
                MachineCode = GetUUID(),
                LimitedModule = new Authorizing
                {
                    CreateNCPEnable = true,
                    UserName = authorizing.UserName,
                    FactoryName = authorizing.FactoryName,
                    UserPhoneNumber = authorizing.UserPhoneNumber,
                }
            };
            // 创建文件
            Authorizing = licenseFile.LimitedModule;
            // Serialized with the system default encoding before encryption.
            byte[] bytes = Encoding.Default.GetBytes(JsonHelper.ToJson(licenseFile));
            // 文件加密
            DataFileKeyCodec.EncryptDatatoFile(bytes, ApplicationConstants.DefaultLicensePath);
            return state;
        }

        /// <summary>
        /// Returns the UUID of the last `Win32_ComputerSystemProduct` row, or null when there are
        /// no rows.
        /// </summary>
        public static string GetUUID()
        {
            string uuid = null;

            /* 创建查询对象 */
            var query = new SelectQuery("select * from Win32_ComputerSystemProduct"); // WMI        

            /* 创建搜索对象 */
            using (var searcher = new ManagementObjectSearcher(query))
            {
                /* 查询匹配所有属性 */
                foreach (var matObj in searcher.Get())
                {
                    using (matObj)
                    {
                        // 获取属性值 UUID 
                        uuid = matObj["UUID"].ToString();
                    }
                }
            }
            return uuid;
        }
    }
}
