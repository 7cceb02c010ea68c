namespace QuaveDex.Entity
{
    /// <summary>
    /// 题目选项Model
    /// </summary>
    public class QuestionOptions
    {

        #region Model
        /// <summary>
        /// Options belong to a question through QuestionID.
        /// </summary>
        public string ID { get; set; }
        /// <summary>
        /// 题目ID
        /// </summary>
        public string QuestionID { set; get; }
        /// <summary>
        /// 选项名称
        /// </summary>
        public string OptionName { set; get; }
        /// <summary>
        /// 排序号
        /// </summary>
        public string SortNo { set; get; }
        /// <summary>
        /// 创建者
        /// </summary>
        public string AddBy { set; get; }
        #endregion Model

    }
}
