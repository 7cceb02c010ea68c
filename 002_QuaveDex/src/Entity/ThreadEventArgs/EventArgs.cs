/*
 * Payloads for events raised by worker threads when exam lists are loaded, messages or errors are
 * reported, paper parsing finishes or an upload fails. Each is a plain property bag derived from
 * System.EventArgs. Program subscribes the main form to the init thread's public and private exam
 * events.
 */
using System;
using QuaveDex.Entity.Enum;

namespace QuaveDex.Entity.ThreadEventArgs
{
    /// <summary>
    /// 公开考试获取完成
    /// </summary>
    public class PublicExamEventArgs : EventArgs
    {
        /// <summary>
        /// Null unless the sender sets it; no default instance is created here.
        /// </summary>
        public ExamInfomation ExamInfo { get; set; }
    }

    /// <summary>
    /// 私有考试读取完成
    /// </summary>
    public class PrivateExamEventArgs : EventArgs
    {
        /// <summary>
        /// Defaults to false, so a sender that never sets it reports failure.
        /// </summary>
        public bool IsSucess { get; set; }
        public PrivateExamInfo PrivateExams { get; set; }
    }

    /// <summary>
    /// 输出信息
    /// </summary>
    public class OutInfoEventArgs : EventArgs
    {
        public string Msg { get; set; }
        public string ErrorReason { get; set; }
        /// <summary>
        /// Like IsSucess, this is false unless the sender sets it.
        /// </summary>
        public bool IsFinsh { get; set; }
    }

    /// <summary>
    /// 试卷错误
    /// </summary>
    public class OnErrorEventArgs : EventArgs
    {
        public string Msg { get; set; }
        public string ErrorReason { get; set; }
    }

    /// <summary>
    /// 试卷解析全部完成
    /// </summary>
    public class PaperParseAllFinshEventArgs : EventArgs
    {
        /// <summary>
        /// 试卷无法读取，取消上传
        /// </summary>
        public bool IsCancelUpload { get; set; }
        public string Msg { get; set; }
        public PaperType PaperType { get; set; }
        /// <summary>
        /// The same Paper type that PaperParsePara.Paper carries.
        /// </summary>
        public Paper Paper { get; set; }
        /// <summary>
        /// 试卷含图片（上传 .zip）
        /// </summary>
        public bool IsImagePaper { get; set; }
        /// <summary>
        /// 要上传的文件
        /// </summary>
        public string UploadFileName { get; set; }
    }

    /// <summary>
    /// 上传出错
    /// </summary>
    public class UploadThreadOnErrorEventArgs : EventArgs
    {
        public string Msg { get; set; }
        public Exception Exception { get; set; }
    }
}
