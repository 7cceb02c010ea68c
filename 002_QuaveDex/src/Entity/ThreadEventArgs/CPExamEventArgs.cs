using System;

namespace QuaveDex.Entity.ThreadEventArgs
{
    /// <summary>
    /// 采集试卷入库线程完成后发出的事件
    /// </summary>
    public class CPExamEventArgs:EventArgs
    {
        /// <summary>
        /// 采集考试的信息（试卷下载）
        /// </summary>
        public ExamInfomation CPExamInfo { get; set; }
    }
}
