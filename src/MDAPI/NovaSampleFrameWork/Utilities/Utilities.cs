/*
 * Defines the outcomes a login attempt can report.
 */
using System.Xml.Serialization;
using System.Security;
using System.Security.Cryptography;

namespace Nova.SampleFrameWork.Utilities
{
    #region Login State
    public enum LoginState
    {
        /// <summary>
        /// Invalid is 0, the enum's default value.
        /// </summary>
        Invalid,
        Success,
        Expired,
        DeviceNotFound,
        MemoryError,
    }
    #endregion
}
