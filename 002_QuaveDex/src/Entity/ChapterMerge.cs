namespace QuaveDex.Entity
{
    /// <summary>
    /// 章节合并Model
    /// </summary>
    public class ChapterMerge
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
        /// 专业ID
        /// </summary>
        public string ItemID { get; set; }


        /// <summary>
        /// 旧章节ID
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 节点名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 父ID
        /// </summary>
        public string ParentID { get; set; }

        /// <summary>
        /// 排序号
        /// </summary>
        public int SortNo { get; set; }

        /// <summary>
        /// 1，章，2，节
        /// </summary>
        public int IsLevel { get; set; }
    }
}
