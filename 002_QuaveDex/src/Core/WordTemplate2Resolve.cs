/*
 * Rewrites a Word paper whose answers all follow an 【答案部分】 marker so that each answer sits right
 * after its own question, then passes the result to the inherited template-one parsing.
 * TemplateResolve splits the source at the marker and splits both halves into sections at
 * Chinese-numeral headings. For each question section, GetAnswers builds a number-to-answer map
 * and InsertAnswers splices those answers in. context.Source is replaced only after every section
 * succeeds; a failed duplicate check returns early with Source unchanged and no base parsing.
 */
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace QuaveDex.Core
{
    /// <summary>
    /// Word模板二：题目在前，【答案部分】之后按题号给出答案和解析。
    /// 答案按题号放回各题之后，再按模板一解析。
    /// </summary>
    public class WordTemplate2Resolve : WordTemplate1Resolve
    {
        public WordTemplate2Resolve(TemplateResolveContext context)
            : base(context)
        {
        }

        public override void TemplateResolve(TemplateResolveContext context)
        {
            // Half-width and full-width brackets are both accepted, so [答案部分] and 【答案部分】 both mark
            // the split.
            Match marker = Regex.Match(context.Source, @"[\[【]答案部分[】\]]");
            string questionPart = context.Source.Substring(0, marker.Index);
            // The leading line break lets a section heading at the very start of the answer part
            // match the [\r\n]+ prefix of the section pattern.
            string answerPart = "\r\n" + context.Source.Substring(marker.Index + marker.Length);

            // 大题：题目部分与答案部分各自的 “一、” 标题
            Regex sectionRegex = new Regex(@"[\r\n]+([一二三四五六七八九十]{1,2})[.．、。]");
            MatchCollection sections = sectionRegex.Matches(questionPart);
            MatchCollection answerSections = sectionRegex.Matches(answerPart);
            if (CheckQuestionAndAnswerNo(answerPart, answerSections, "答案部分存在重复的大题序号"))
            {
                return;
            }

            // Text before the first heading, such as the paper title, is kept as is. With no
            // headings the whole question part is kept and no answers are inserted.
            StringBuilder source = new StringBuilder(sections.Count > 0 ? questionPart.Substring(0, sections[0].Index) : questionPart);
            for (int i = 0; i < sections.Count; i++)
            {
                // 答案部分有与题目相同数量的大题时按大题对应，否则题号在全卷中连续
                string answers = answerSections.Count == sections.Count ? GetContentInMatchCollection(answerPart, answerSections, i) : answerPart;
                Dictionary<string, string> answerByNo = GetAnswers(answers);
                if (answerByNo == null)
                {
                    return;
                }
                source.Append(InsertAnswers(GetContentInMatchCollection(questionPart, sections, i), answerByNo));
            }
            context.Source = source.ToString();
            base.TemplateResolve(context);
        }

        /// <summary>
        /// 题号对应的答案与解析，写成 “【答案】：…” 的形式；题号重复时为 null
        /// </summary>
        private Dictionary<string, string> GetAnswers(string answers)
        {
            MatchCollection mcs = new Regex(paper_question_regex_string).Matches(answers);
            if (CheckQuestionAndAnswerNo(answers, mcs, "答案部分存在重复的题号"))
            {
                return null;
            }
            Dictionary<string, string> answerByNo = new Dictionary<string, string>();
            for (int i = 0; i < mcs.Count; i++)
            {
                string text = GetContentInMatchCollection(answers, mcs, i).Substring(mcs[i].Length).Trim('\r', '\n', ' ', '\t');
                if (!Regex.IsMatch(text, answer_regex_pattern))
                {
                    text = "【答案】" + text;
                }
                // Normalises the tags, e.g. "[答案] B" becomes "【答案】：B" and "【解析】:见教材" becomes
                // "【解析】：见教材".
                text = Regex.Replace(text, @"[【\[](答案|解析)[】\]][:：]?[ \t]*", "【$1】：");
                answerByNo[mcs[i].Groups[1].Value] = text;
            }
            return answerByNo;
        }

        /// <summary>
        /// 在大题的每道题之后放入它的答案
        /// </summary>
        private string InsertAnswers(string section, Dictionary<string, string> answerByNo)
        {
            // Boundaries are the start of every material and question plus the section end. After
            // sorting, the first boundary past a question's start is where that question's text
            // ends.
            List<int> ends = new List<int>();
            foreach (Match m in new Regex(material_regex_string).Matches(section))
            {
                ends.Add(m.Index);
            }
            MatchCollection questions = new Regex(paper_question_regex_string).Matches(section);
            foreach (Match m in questions)
            {
                ends.Add(m.Index);
            }
            ends.Add(section.Length);
            ends.Sort();

            StringBuilder text = new StringBuilder(section);
            // Working from the last question back means each insertion lies after every offset
            // still to be used, so the earlier offsets stay valid.
            for (int i = questions.Count - 1; i >= 0; i--)
            {
                string answer;
                if (!answerByNo.TryGetValue(questions[i].Groups[1].Value, out answer))
                {
                    continue;
                }
                int end = ends.Find(e => e > questions[i].Index);
                text.Insert(end, "\r\n" + answer);
            }
            return text.ToString();
        }
    }
}
