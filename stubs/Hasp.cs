// Stand-in for Aladdin.HASP, the Sentinel HASP dongle API (a USB device and its licence).
// No key is ever present: Login and GetInfo answer HaspNotFound, nothing is logged in, reads fail.
using System;

namespace Aladdin.HASP
{
    public enum HaspStatus
    {
        StatusOk,
        HaspNotFound,
        UnknownVcode,
    }

    public enum HaspFileId
    {
        ReadOnly,
    }

    public class HaspFeature
    {
        public static HaspFeature FromFeature(int feature)
        {
            return new HaspFeature();
        }
    }

    public class HaspFile
    {
        public bool IsLoggedIn()
        {
            return false;
        }

        public HaspStatus Read(byte[] buffer, int offset, int length)
        {
            return HaspStatus.HaspNotFound;
        }
    }

    public class Hasp
    {
        /// <summary>
        /// Format of the session information (feature, licence, expiry)
        /// </summary>
        public const string SessionInfo = "<haspformat format=\"sessioninfo\"/>";

        public Hasp()
        {
        }

        public Hasp(HaspFeature feature)
        {
        }

        public HaspStatus Login(string vendorCode, string scope)
        {
            return HaspStatus.HaspNotFound;
        }

        public bool IsLoggedIn()
        {
            return false;
        }

        public HaspStatus Logout()
        {
            return HaspStatus.HaspNotFound;
        }

        public HaspStatus GetSessionInfo(string format, ref string info)
        {
            return HaspStatus.HaspNotFound;
        }

        public HaspStatus GetRtc(ref DateTime time)
        {
            return HaspStatus.HaspNotFound;
        }

        public HaspFile GetFile(HaspFileId fileId)
        {
            return new HaspFile();
        }

        public static HaspStatus GetInfo(string scope, string format, string vendorCode, ref string info)
        {
            return HaspStatus.HaspNotFound;
        }
    }
}
