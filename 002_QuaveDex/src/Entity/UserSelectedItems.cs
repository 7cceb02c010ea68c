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

        /// <summary>
        /// 公开、私有上传选择的考试、科目ID
        /// </summary>
        public string SelectedExam { get; set; }
        public string SelectedSubject { get; set; }

        /// <summary>
        /// 合作上传选择的考试、科目ID
        /// </summary>
        public string SelectedCPExam { get; set; }
        public string SelectedCPSubject { get; set; }

        /// <summary>
        /// 手动填写的考试、科目名称
        /// </summary>
        public string CustomExam { get; set; }
        public string CustomSubject { get; set; }
        public bool IsCustomChecked { get; set; }

        /// <summary>
        /// 当前的上传方式
        /// </summary>
        public Enum.UploadType OnUploadType { get; set; }
    }
}
