namespace QuaveDex.Entity
{
    /// <summary>
    /// 科目Model
    /// </summary>
    public class Subject
    {
        /// <summary>
        /// 考试ID
        /// </summary>
        public string ExamID { get; set; }

        /// <summary>
        /// 科目ID
        /// </summary>
        public string SubjectID { get; set; }

        /// <summary>
        /// 科目名称
        /// </summary>
        public string SubjectName { get; set; }
    }
}
