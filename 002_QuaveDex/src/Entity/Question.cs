using System.Collections.Generic;

namespace QuaveDex.Entity
{
    /// <summary>
    /// 题目Model
    /// </summary>
    public class Question
    {        
        public string ID { get; set; }
        /// <summary>
        /// 试卷ID
        /// </summary>
        public string PaperID { get; set; }
        /// <summary>
        /// 题目标题
        /// </summary>
        public string QuestionName { get; set; }
        /// <summary>
        /// 题头的序号
        /// </summary>
        public int SortNo { get; set; }
        /// <summary>
        /// 1：是材料题
        /// </summary>
        public int IsMaterinal { get; set; }
        /// <summary>
        /// 题分数
        /// </summary>
        public double QuestionScore { get; set; }
        /// <summary>
        /// 父节点
        /// </summary>
        public int ParentID { get; set; }
        /// <summary>
        /// 题目类型
        /// </summary>
        public string TypeID { get; set; }
        /// <summary>
        /// 题目解析
        /// </summary>
        public string QuestionDesc { get; set; }
        /// <summary>
        /// 参考答案
        /// </summary>
        public string Answer { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        public string AddBy { get; set; }
        /// <summary>
        /// 考试选项（A###B###C###D###E###F###G###H###I【上传试卷时使用】）
        /// </summary>
        public string QuestionOption { get; set; }
        /// <summary>
        /// 考试选项列表【上传题库时使用】
        /// </summary>
        public IList<QuestionOptions> Options { get; set; }

        /// <summary>
        /// 试卷中的题号
        /// </summary>
        public int QuestionNo { get; set; }

        /// <summary>
        /// 题目级别
        /// </summary>
        public int QuestionLevel { get; set; }

        /// <summary>
        /// 题目类型
        /// </summary>
        public int QuestionType { get; set; }

        /// <summary>
        /// 题干ID
        /// </summary>
        public string HeadingID { get; set; }
    
    }
}
