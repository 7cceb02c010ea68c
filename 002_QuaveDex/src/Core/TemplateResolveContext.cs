using System.Collections.Generic;
using QuaveDex.Entity;

namespace QuaveDex.Core
{
    /// <summary>
    /// 试卷解析上下文
    /// </summary>
    public class TemplateResolveContext
    {
        /// <summary>
        /// 解析参数
        /// </summary>
        public PaperParsePara Parameter { get; set; }

        /// <summary>
        /// 文档的文字（Word试卷）
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// 试卷文件（Excel试卷）
        /// </summary>
        public string SourceFilename { get; set; }

        /// <summary>
        /// 解析出的大题、材料与题目
        /// </summary>
        public IList<PaperQuestions> QuestionsList { get; set; } = new List<PaperQuestions>();
    }
}
