using QuaveDex.Entity.Enum;

namespace QuaveDex.Entity
{
    /// <summary>
    /// 解析出的试卷题目（大题标题、材料与题目）
    /// </summary>
    public class PaperQuestions
    {
        /// <summary>
        /// 序号：标题为负数，题目从1开始
        /// </summary>
        public int SortNo { get; set; }
        public QuestionType QuestionType { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// 选项，每行一个：A.xxx
        /// </summary>
        public string Options { get; set; }
        public string Answer { get; set; }
        /// <summary>
        /// 解析
        /// </summary>
        public string Analysis { get; set; }
        public double Score { get; set; }
        /// <summary>
        /// 所属的大题或材料
        /// </summary>
        public PaperQuestions ParentQuestion { get; set; }
        /// <summary>
        /// 材料题的父ID
        /// </summary>
        public string ParentID { get; set; }
        /// <summary>
        /// 大题或材料下的题目数量
        /// </summary>
        public int QuestionCount { get; set; }
        /// <summary>
        /// 在原文档中的题号（Excel为行号）
        /// </summary>
        public int OrginID { get; set; }
    }
}
