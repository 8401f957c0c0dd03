/*
 * Appends one tab-separated line (timestamp, caption, content) per call to Security.log in the
 * application base directory, using a single static lock to serialise writers within the process.
 */
using System;
using System.IO;

namespace Common.Log
{
    /// <summary>
    /// 日志信息
    /// </summary>
    public class MsgInfo
    {
        /// <summary>
        /// 标题
        /// </summary>
        public string Caption { get; set; }
        /// <summary>
        /// 内容
        /// </summary>
        public string Content { get; set; }
    }

    /// <summary>
    /// 日志帮助类
    /// </summary>
    public class LogHelper
    {
        /// <summary>
        /// All WriteLog calls in the process share this lock, so concurrent callers append whole
        /// lines one at a time instead of interleaving.
        /// </summary>
        private static readonly object LOG_LOCK = new object();

        /// <summary>
        /// 日志文件路径(程序目录)
        /// </summary>
        private static readonly string LogFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Security.log");

        /// <summary>
        /// 追加一行日志：时间、标题、内容
        /// </summary>
        /// <param name="msgInfo"></param>
        public static void WriteLog(MsgInfo msgInfo)
        {
            // The timestamp has millisecond precision; a null Caption or Content becomes an empty
            // field because string concatenation treats null as empty, while a null msgInfo throws
            // here.
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "\t" + msgInfo.Caption + "\t" + msgInfo.Content + Environment.NewLine;
            lock (LOG_LOCK)
            {
                // AppendAllText creates the file when it does not exist yet.
                File.AppendAllText(LogFilePath, line);
            }
        }
    }
}
