using System.Collections.Generic;

namespace QuaveDex.Entity
{
    /// <summary>
    /// 考试、科目、试卷类型信息
    /// </summary>
    public class ExamInfomation
    {
        /// <summary>
        /// 版本
        /// </summary>
        public int Edition { get; set; }

        /// <summary>
        /// 考试列表
        /// </summary>
        public List<Exam> Exams { get; set; } = new List<Exam>();

        /// <summary>
        /// 科目列表
        /// </summary>
        public IList<Subject> Subjects { get; set; } = new List<Subject>();

        /// <summary>
        /// 试卷类型列表
        /// </summary>
        public IList<SubjectItem> Items { get; set; } = new List<SubjectItem>();
    }
}
