using System;
using System.Collections.Generic;

namespace QuaveDex.Entity.ThreadEventArgs
{
    /// <summary>
    /// 下载种子题库后发出的事件 
    /// </summary>
    public class PublicItemsEventArgs:EventArgs
    {
        /// <summary>
        /// 下载种子题库的科目和专业
        /// </summary>
        public IList<SubjectItem> PublicItems { get; set; }
    }
}
