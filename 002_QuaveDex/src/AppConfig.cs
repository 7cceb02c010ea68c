/*
 * Builds local file paths and server addresses from two roots: the folder the executable started
 * from and the ServerUrl value in the application's settings. Local paths are combined under the
 * start-up folder. Cache file paths add a file name to the end of the cache folder. Web addresses
 * place a fixed route after ServerUrl. Nothing is stored, so each read reflects the current
 * setting and start folder.
 */
using System.Windows.Forms;
using System.IO;

namespace QuaveDex
{
    /// <summary>
    /// 说明：项目配置
    /// </summary>
    public static class AppConfig
    {
        /// <summary>
        /// 服务器地址
        /// </summary>
        public static string ServerUrl
        {
            get
            {
                // Read on every access, so a change to the setting at run time shows up in each
                // address built from it.
                return Properties.Settings.Default.ServerUrl;
            }
        }

        /// <summary>
        /// 程序根目录
        /// </summary>
        public static string Root
        {
            get
            {
                return Application.StartupPath;
            }
        }

        /// <summary>
        /// Excel临时文件夹
        /// </summary>
        public static string TempPath
        {
            get
            {
                // The trailing backslash lets callers append a file name directly; for example, a
                // start folder of C:\App gives C:\App\temp\.
                return Path.Combine(Root, "temp\\");
            }
        }

        /// <summary>
        /// 日志文件
        /// </summary>
        public static string LogFilePath
        {
            get
            {
                // This only names the path; reading it does not create the Log folder or the file.
                return Path.Combine(Root, "Log\\log.txt");
            }
        }

        /// <summary>
        /// 自录入历史
        /// </summary>
        public static string CacheFilePath
        {
            get
            {
                // The trailing backslash is needed because the three .dat paths below use plain
                // string concatenation rather than Path.Combine; without it, "pe.dat" would be
                // glued onto the folder name.
                return Path.Combine(Root, "cache\\");
            }
        }

        /// <summary>
        /// 自录入历史数据
        /// </summary>
        public static string PrivateExamFullPath { get { return CacheFilePath + "pe.dat"; } }

        /// <summary>
        /// 最近试卷记录
        /// </summary>
        public static string LatestExamFullPath { get { return CacheFilePath + "le.dat"; } }

        /// <summary>
        /// 序列号记录
        /// </summary>
        public static string SerialNumberFullPath { get { return CacheFilePath + "sn.dat"; } }

        /// <summary>
        /// 题解录入
        /// </summary>
        public static string UploadExplainUrl
        {
            get
            {
                // The route begins with a slash and no separator is added, so a ServerUrl ending
                // in a slash gives a doubled slash in the address.
                return string.Format("{0}/Users/UploadExplain?my=1", ServerUrl);
            }
        }

        /// <summary>
        /// word模板一
        /// </summary>
        public static string WordTemplateOneUrl
        {
            get
            {
                // The template file name contains non-ASCII characters and is inserted into the
                // address without escaping.
                return string.Format("{0}/Upload/Templates/模板一.docx", ServerUrl);
            }
        }

        /// <summary>
        /// word模板二
        /// </summary>
        public static string WordTemplateTwoUrl
        {
            get
            {
                return string.Format("{0}/Upload/Templates/模板二.docx", ServerUrl);
            }
        }

        /// <summary>
        /// excel模板
        /// </summary>
        public static string ExcelTemplateUrl
        {
            get
            {
                return string.Format("{0}/Upload/Templates/模板.xls", ServerUrl);
            }
        }

        /// <summary>
        /// 自录入解析查看 - 地址
        /// </summary>
        public static string PrivatePaperExplainUrl
        {
            get
            {
                // The text after # is a fragment that points to a section of the FAQ page;
                // browsers keep it on the client rather than sending it to the server.
                return string.Format("{0}/faq#privateExplain", ServerUrl);
            }
        }

        /// <summary>
        /// 外网注册联网版用户
        /// </summary>
        public static string RegisterUrl
        {
            get
            {
                return string.Format("{0}/users/register", ServerUrl);
            }
        }

        /// <summary>
        /// 忘记密码
        /// </summary>
        public static string FindPwd
        {
            get
            {
                return string.Format("{0}/Users/FindPsw", ServerUrl);
            }
        }

        /// <summary>
        /// 官网地址
        /// </summary>
        public static string OfficialWebsite
        {
            get
            {
                // Kept as its own address; it reads the same ServerUrl setting.
                return Properties.Settings.Default.ServerUrl;
            }
        }
    }
}
