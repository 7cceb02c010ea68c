namespace QuaveDex.Entity
{
    /// <summary>
    /// 专业 科目Model
    /// </summary>
    public class UserSelectedItems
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
        /// 上次选择成功后的科目ID
        /// </summary>
        public string LastSelectedSubJectID { get; set; }

        /// <summary>
        /// 上次选择成功后的专业ID
        /// </summary>
        public string LastSelectedItemID { get; set; }
    }
}
