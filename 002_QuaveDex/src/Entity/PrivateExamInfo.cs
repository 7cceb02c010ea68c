using System.Collections.Generic;

namespace QuaveDex.Entity
{
    /// <summary>
    /// 私有试卷的考试、科目历史
    /// </summary>
    public class PrivateExamInfo
    {
        /// <summary>
        /// 考试名称
        /// </summary>
        public IList<string> Exams { get; set; }

        /// <summary>
        /// 科目
        /// </summary>
        public IList<PrivateSubject> Subjects { get; set; }
    }
}
