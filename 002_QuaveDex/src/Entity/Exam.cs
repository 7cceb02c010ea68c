namespace QuaveDex.Entity
{
    /// <summary>
    /// 考试Model
    /// </summary>
    public class Exam
    {
        /// <summary>
        /// 考试ID
        /// </summary>
        public string ExamID { get; set; }

        /// <summary>
        /// 考试名称
        /// </summary>
        public string ExamName { get; set; }

        /// <summary>
        /// 考试名称的拼音首字母
        /// </summary>
        public string PinYin { get; set; }
    }
}
