using System;
using System.Collections.Generic;

namespace FrameWork.GlobalCommon.CommonClass.Authorize
{
    /// <summary>
    ///  权限内存模型
    /// </summary>
    public class Authorizing
    {
        /// <summary>
        /// 厂家名
        /// </summary>
        public string FactoryName { get; set; }
        /// <summary>
        /// 使用者姓名
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 使用者电话
        /// </summary>
        public string UserPhoneNumber { get; set; }
        /// <summary>
        /// 测试启动
        /// </summary>
        public bool StartEnable { get; set; } = true;

        /// <summary>
        /// 测试联机
        /// </summary>
        public bool LinkEnable { get; set; } = true;
        /// <summary>
        /// 联机几路
        /// </summary>
        public int LinkNum { get; set; } = -1;
        /// <summary>
        /// 检测启动
        /// </summary>
        public bool SampleCheckEnable { get; set; } = true;
        /// <summary>
        /// 检测几路
        /// </summary>
        public int SampleCheckNum { get; set; } = 4;
        /// <summary>
        /// 静养启动
        /// </summary>
        public bool SampleSolidifyEnable { get; set; } = true;
        /// <summary>
        /// 静养几路
        /// </summary>
        public int SampleSolidifyNum { get; set; } = 4;
        /// <summary>
        /// 建立工程
        /// </summary>
        public bool CreateProjectEnable { get; set; } = true;
        /// <summary>
        /// 建立自由曲轴
        /// </summary>
        public bool CreateNCPEnable { get; set; } = false;
        /// <summary>
        /// 修改厂家名称
        /// </summary>
        public bool EditFactoryNameEnable { get; set; } = false;
        /// <summary>
        /// 电脑数-新增
        /// </summary>
        public int AllowNumLicNum { get; set; } = 2;
    }

    /// <summary>
    /// 加密狗配置文件
    /// </summary>
    public class DogFile 
    {
        /// <summary>
        /// 文件Id
        /// </summary>
        public string FileGUID { get; set; }
        /// <summary>
        /// 加密狗
        /// </summary>
        public Dictionary<string, Authorizing> DogList { get; set; }
        /// <summary>
        /// This is a DateTime here but a string in LicenseFile. The JSON is read straight into this
        /// class, so keep the type matching the file format.
        /// </summary>
        public DateTime ExportTime { get; set; }
        /// <summary>
        /// GetDogFile does not check this text. Only FileGUID is tested on a decoded dog file.
        /// </summary>
        public string DogVersion { get; set; }
    }

    /// <summary>
    /// 授权文件
    /// </summary>
    public class LicenseFile

    {
        /// <summary>
        /// 文件Id
        /// </summary>
        public string FileGUID { get; set; }
        /// <summary>
        /// 机器码
        /// </summary>
        public string MachineCode { get; set; }
        /// <summary>
        /// 最大机器码数量
        /// </summary>
        public int MachineCodeNum { get; set; }
        /// <summary>
        /// LICENSE授权时长
        /// </summary>
        public int AuthorzingTime { get; set; }
        /// <summary>
        /// 被授权模块
        /// </summary>
        public Authorizing LimitedModule { get; set; }

        /// <summary>
        /// 启用时间
        /// </summary>
        public DateTime StartTime { get; set; }
        /// <summary>
        /// 到期时间
        /// </summary>
        public DateTime EndTime { get; set; }
        /// <summary>
        /// 导出文件时间
        /// </summary>
        public string ExportTime { get; set; }
        /// <summary>
        /// LIcence文件版本
        /// </summary>
        public string LicenseVersion { get; set; }
        /// <summary>
        /// 用户名称
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 厂家名称
        /// </summary>
        public string Manufacturer { get; set; }
        /// <summary>
        /// 联系人号码
        /// </summary>
        public string PhoneNumber { get; set; }
        /// <summary>
        /// 授权软件名称
        /// </summary>
        public string SoftName { get; set; }
        /// <summary>
        /// 标准参数修改权限 
        /// </summary>
        public bool? NormalSetting { get; set; } = true;
        /// <summary>
        /// 特殊参数修改权限
        /// </summary>
        public bool? SpecialSetting { get; set; } = false;
    }

    /// <summary>
    /// 已加载过的授权文件
    /// </summary>
    public class LicBlack
    {
        /// <summary>
        /// 文件类型
        /// </summary>
        public string FileType { get; set; }

        /// <summary>
        /// 导出文件时间
        /// </summary>
        public DateTime ExportTime { get; set; }
        /// <summary>
        /// 文件版本
        /// </summary>
        public string Version { get; set; }
        /// <summary>
        /// 加载的授权文件Id
        /// </summary>
        public List<string> MacCode { get; set; } = new List<string>();
    } 
}
