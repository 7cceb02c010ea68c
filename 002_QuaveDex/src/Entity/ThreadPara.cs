/*
 * Parameter bags handed to the worker threads for startup downloads, update checks, page loading,
 * paper parsing and upload. They carry no logic. Program.CreateInitThreadPara fills
 * InitThreadPara, and PaperParsePara is what TemplateResolveContext.Parameter holds.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using QuaveDex.Entity.Enum;
using QuaveDex.Services;

namespace QuaveDex.Entity
{
    /// <summary>
    /// 启动线程参数
    /// </summary>
    public class InitThreadPara
    {
        public string PublicExamUrl { get; set; }
        public string PublicItemUrl { get; set; }
        /// <summary>
        /// Null when no user was logged in at startup, as set by Program.CreateInitThreadPara.
        /// </summary>
        public string CPExamUrl { get; set; }
    }

    /// <summary>
    /// 升级线程参数
    /// </summary>
    public class UpdateThreadPara
    {
        public bool IsNeedConfrim { get; set; }
        public ServerProject ServerProject { get; set; }
    }

    /// <summary>
    /// 打开网页线程参数
    /// </summary>
    public class LoadUrlThreadPara
    {
        public string Url { get; set; }
        /// <summary>
        /// A WinForms control, so it may only be used on the thread that created it.
        /// </summary>
        public WebBrowser WebBrowser { get; set; }
    }

    /// <summary>
    /// 试卷解析线程参数
    /// </summary>
    public class PaperParsePara
    {
        public string FileFullName { get; set; }
        /// <summary>
        /// False unless the caller sets it.
        /// </summary>
        public bool IsCheckQuestionNo { get; set; }
        public PaperType PaperType { get; set; }
        /// <summary>
        /// The same Paper type that is reported back in PaperParseAllFinshEventArgs.Paper.
        /// </summary>
        public Paper Paper { get; set; }
        public PaperCategory PaperCategory { get; set; }
        public UploadPaperType UploadPaperType { get; set; }

        /// <summary>
        /// 合并上传时服务器上已有的题目
        /// </summary>
        public List<Question> ServerQuestionList { get; set; }
    }

    /// <summary>
    /// 上传线程参数
    /// </summary>
    public class UploadThreadPara
    {
        public PaperType PaperType { get; set; }
        public string UploadFullName { get; set; }
        public string Url { get; set; }

        /// <summary>
        /// 试卷信息（JSON）
        /// </summary>
        public string Args { get; set; }
    }
}
