/*
 * Appends timestamped error entries to the single log file set in LogFilePath. Error does nothing
 * until that path is set.
 */
using System;
using System.IO;
using System.Text;

namespace QuaveDex.Utilities
{
    public class Logger
    {
        private static readonly object _lock = new object();

        /// <summary>
        /// 日志文件，由程序启动时设置（AppConfig.LogFilePath）
        /// </summary>
        public static string LogFilePath { get; set; }

        /// <summary>
        /// 记录错误：时间、信息和异常追加到日志文件
        /// </summary>
        public static void Error(string message, Exception exception)
        {
            if (string.IsNullOrEmpty(LogFilePath))
            {
                return;
            }
            string text = string.Format("【{0:yyyy-MM-dd HH:mm:ss}】ERROR {1}\r\n{2}\r\n", DateTime.Now, message, exception);
            // The lock stops entries from the parse and upload worker threads from interleaving.
            // The exception is formatted with its ToString text, which includes the stack trace.
            lock (_lock)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(LogFilePath));
                File.AppendAllText(LogFilePath, text, Encoding.UTF8);
            }
        }
    }
}
