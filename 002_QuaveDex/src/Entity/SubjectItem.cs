namespace QuaveDex.Entity
{
    /// <summary>
    /// 种子下载表科目专业
    /// </summary>
    public class SubjectItem
    {
        /// <summary>
        /// 种子ＩＤ
        /// </summary>
        public string SeedID { get; set; }

        /// <summary>
        /// 科目ID
        /// </summary>
        public string SubjectID { get; set; }

        /// <summary>
        /// 科目名称
        /// </summary>
        public string Body { get; set; }

        /// <summary>
        /// 专业ID
        /// </summary>
        public string ItemID { get; set; }

        /// <summary>
        /// 专业
        /// </summary>
        public string Name { get; set; }
    }
}
