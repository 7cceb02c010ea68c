/*
 * Base class for paper resolvers. Subclasses implement TemplateResolve and fill
 * context.QuestionsList, using the shared regex patterns, the factory methods that build
 * PaperQuestions, and validators that report problems through OnError rather than throwing. The
 * Word helpers work on match positions: text is cut into spans from one match to the next. Section
 * titles and materials get negative sort numbers, and _parentQuestion tracks the current section
 * and material so that questions can be tied to them. PaperParseThread treats every OnError as a
 * paper error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using QuaveDex.Entity;
using QuaveDex.Entity.Enum;
using QuaveDex.Entity.ThreadEventArgs;
using QuaveDex.Utilities;

namespace QuaveDex.Core
{
    /// <summary>
    /// 试卷解析基类：各模板共用的格式、验证和题目创建
    /// </summary>
    public abstract class TemplateResolveBase
    {
        #region 格式
        /// <summary>
        /// 题号与题干首行，如 “1．下列……”（1：题号，2：题干）
        /// </summary>
        protected string question_regex_pattern = @"[\r\n]+[ \t]*(\d+)[.．、]([^\r\n]*)";

        /// <summary>
        /// 选项，如 “A．选项”（1：字母，2：内容）
        /// </summary>
        protected string options_regex_pattern = @"[\r\n\t]+[ ]*([A-I])[.．、]([^\r\n\t]*)";

        /// <summary>
        /// 答案（1：答案）
        /// </summary>
        protected string answer_regex_pattern = @"[【\[]答案[】\]][:：]?[ \t]*([^\r\n]*)";

        /// <summary>
        /// 解析标记
        /// </summary>
        protected string analysis_mark_regex_pattern = @"[【\[]解析[】\]][:：]?";

        /// <summary>
        /// 一行解析（1：解析）
        /// </summary>
        protected string analysis_regex_pattern = @"[【\[]解析[】\]]([^\r\n]*)";

        /// <summary>
        /// 共用备选答案的分组，如 “（1～3题共用备选答案）”
        /// </summary>
        protected string matching_regex_pattern = @"[（(]\d+[~～\-－至到]\d+题共用备选答案[）)]";

        /// <summary>
        /// 大题中含材料
        /// </summary>
        protected string material_begin_regex_string = @"[\r\n]+[ \t]*[【\[]材料\d+[】\]]";

        /// <summary>
        /// 材料（1：材料序号）
        /// </summary>
        protected string material_regex_string = @"[\r\n]+[ \t]*[【\[]材料(\d+)[】\]]";

        /// <summary>
        /// 材料下的题目（1：题号）
        /// </summary>
        protected string paper_question_regex_string = @"[\r\n]+[ \t]*(\d+)[.．、]";

        /// <summary>
        /// 解析，至题目结束（1：解析）
        /// </summary>
        protected string parse_regex_string = @"[【\[]解析[】\]][:：]?([\s\S]*)";
        #endregion

        /// <summary>
        /// 当前的大题、材料，最后一项为当前题目的父节点
        /// </summary>
        protected List<PaperQuestions> _parentQuestion;

        /// <summary>
        /// 已解析的题目数量
        /// </summary>
        protected int QuestionsCount;

        /// <summary>
        /// 选项序号
        /// </summary>
        protected readonly char[] _optionNo = "ABCDEFGHI".ToCharArray();

        /// <summary>
        /// 当前题型的名称
        /// </summary>
        protected string _currentQuestionTypeStr;

        /// <summary>
        /// 试卷中的错误
        /// </summary>
        public event EventHandler<OnErrorEventArgs> OnError;

        /// <summary>
        /// 解析中的提示
        /// </summary>
        public event EventHandler<OutInfoEventArgs> OnOutInfo;

        protected TemplateResolveBase(TemplateResolveContext context)
        {
        }

        /// <summary>
        /// 解析试卷，题目加入 context.QuestionsList
        /// </summary>
        public abstract void TemplateResolve(TemplateResolveContext context);

        #region 输出
        /// <summary>
        /// 试卷有错误，试卷不会上传
        /// </summary>
        protected void PaperHasError(string info)
        {
            if (OnError != null)
            {
                OnError(this, new OnErrorEventArgs() { Msg = info, ErrorReason = "" });
            }
        }

        /// <summary>
        /// 输出提示
        /// </summary>
        protected void OnOutInfoEvent(string msg, string reason, bool isFinish)
        {
            if (OnOutInfo != null)
            {
                OnOutInfo(this, new OutInfoEventArgs() { Msg = msg, ErrorReason = reason, IsFinsh = isFinish });
            }
        }

        /// <summary>
        /// Excel试卷中的位置
        /// </summary>
        protected string GetQuestionLocationInfo(int rowNo)
        {
            return string.Format("Excel试卷第 {0} 行", rowNo);
        }
        #endregion

        #region 题目
        /// <summary>
        /// 创建题目
        /// </summary>
        protected PaperQuestions GetQuestionModel(int sortNo, string title, string options, double score, string answer, string analysis, QuestionType type, int orginId, string parentId)
        {
            // Null options, answer and analysis become empty strings, so later string handling
            // gets no null from this method. The title is stored as given, and ParentQuestion is
            // left unset.
            return new PaperQuestions()
            {
                SortNo = sortNo,
                Title = title,
                Options = options ?? "",
                Score = score,
                Answer = answer ?? "",
                Analysis = analysis ?? "",
                QuestionType = type,
                OrginID = orginId,
                ParentID = parentId
            };
        }

        /// <summary>
        /// 创建大题标题或材料
        /// </summary>
        protected PaperQuestions GetQuestionTitleModel(int sortNo, string title, QuestionType type, int orginId)
        {
            // Section titles and materials get score 0 and empty options, answer and analysis.
            // Callers give them a negative sort number, so CheckQuestions skips them.
            return GetQuestionModel(sortNo, title, "", 0, "", "", type, orginId, "");
        }

        /// <summary>
        /// 由题型名称得到题型，不能识别时为 FreeChioce
        /// </summary>
        protected QuestionType GetQuestionType(string typeName)
        {
            // The order of the tests matters because the names overlap. The B-type test runs
            // first, then 不定项 before the single and multi tests, and material before calculate, so
            // 材料计算题 becomes Material. The B pattern accepts names such as B1型题 and B2型题.
            string name = StringUtils.ToDBC(typeName ?? "");
            if (Regex.IsMatch(name, @"B(【sub\|[12]】|[12])型题")) return QuestionType.Matching;
            if (name.Contains("不定项")) return QuestionType.IndefiniteTerm;
            if (name.Contains("单选") || name.Contains("单项选择")) return QuestionType.Single;
            if (name.Contains("多选") || name.Contains("多项选择")) return QuestionType.Multi;
            if (name.Contains("判断")) return QuestionType.Judge;
            if (name.Contains("填空")) return QuestionType.Blank;
            if (name.Contains("材料") || name.Contains("案例") || name.Contains("阅读理解")) return QuestionType.Material;
            if (name.Contains("计算")) return QuestionType.Calculate;
            if (name.Contains("问答") || name.Contains("简答") || name.Contains("论述") || name.Contains("主观")) return QuestionType.Subjective;
            return QuestionType.FreeChioce;
        }

        /// <summary>
        /// 题干：去掉首尾的空白与换行
        /// </summary>
        protected string TitleContenHandler(string text)
        {
            // The trim set includes the full-width space U+3000 that is common in Chinese text.
            return (text ?? "").Trim('\r', '\n', ' ', '\t', '　');
        }

        /// <summary>
        /// 选项内容：去掉首尾空白和开头的 “A.”
        /// </summary>
        protected string OptionConentHandler(string text)
        {
            // Example: " B． 上海 " becomes 上海. Only one leading letter and its mark are removed.
            return Regex.Replace((text ?? "").Trim(), @"^[A-I][.．、]\s*", "").Trim();
        }

        /// <summary>
        /// 单选、多选、不定项
        /// </summary>
        protected bool IsChoiceQuestion(QuestionType type)
        {
            return type == QuestionType.Single || type == QuestionType.Multi || type == QuestionType.IndefiniteTerm;
        }

        /// <summary>
        /// 判断题答案统一为 “对” 或 “错”
        /// </summary>
        protected string CorrectJudgeQuestionAnswer(string answer)
        {
            // Judge options are fixed as 对 then 错, which is why A maps to 对 and B maps to 错. Any
            // other input is returned in its converted, trimmed, upper-case form, so IsJudgeAnswer
            // rejects it.
            string a = StringUtils.ToDBC(answer ?? "").Trim().ToUpper();
            switch (a)
            {
                case "对": case "√": case "正确": case "是": case "T": case "Y": case "A":
                    return "对";
                case "错": case "×": case "X": case "错误": case "否": case "F": case "N": case "B":
                    return "错";
            }
            return a;
        }

        private static bool IsJudgeAnswer(string answer)
        {
            return answer == "对" || answer == "错";
        }

        /// <summary>
        /// 验证选择题答案：字母必须在选项之内，单选只能有一个；答案整理为大写字母
        /// </summary>
        protected bool ValidateAndReviseAnswer(QuestionType type, string no, string title, string options, ref string answer)
        {
            if (type == QuestionType.Judge)
            {
                // The judge answer is normalized through the ref parameter even when it then fails
                // the check.
                answer = CorrectJudgeQuestionAnswer(answer);
                if (!IsJudgeAnswer(answer))
                {
                    PaperHasError(string.Format("第 {0} 题是判断题，答案只能为“对”或“错”。", no));
                    return false;
                }
                return true;
            }
            // Blank, material, subjective and every other non-choice type pass without checks.
            if (!IsChoiceQuestion(type))
            {
                return true;
            }
            // Whitespace and separators are removed, so "a, c" becomes AC.
            string revised = Regex.Replace(StringUtils.ToDBC(answer ?? "").ToUpper(), @"[\s,，、;；.。]", "");
            // optionCount is the number of CRLF-separated options. With four options, only A to D
            // are allowed: E (index 4) fails, and so does any character that is not a letter.
            int optionCount = string.IsNullOrEmpty(options) ? 0 : options.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Length;
            foreach (char ch in revised)
            {
                int index = Array.IndexOf(_optionNo, ch);
                if (index < 0 || index >= optionCount)
                {
                    PaperHasError(string.Format("第 {0} 题答案“{1}”不在选项之内。", no, answer));
                    return false;
                }
            }
            // An empty revised answer gets through the letter loop. Multi and IndefiniteTerm then
            // accept it, while Single fails this length check.
            if (type == QuestionType.Single && revised.Length != 1)
            {
                PaperHasError(string.Format("第 {0} 题是单选题，答案“{1}”只能有一个选项。", no, answer));
                return false;
            }
            // answer is replaced only on success. On failure the caller keeps the text it passed
            // in.
            answer = revised;
            return true;
        }
        #endregion

        #region Word模板
        /// <summary>
        /// 序号有重复时报告错误并返回 true
        /// </summary>
        protected bool CheckQuestionAndAnswerNo(string content, MatchCollection matches, string message)
        {
            // Only the first duplicate is reported. Numbers are compared as text, so 1 and 01
            // count as different.
            HashSet<string> numbers = new HashSet<string>();
            foreach (Match m in matches)
            {
                if (!numbers.Add(m.Groups[1].Value))
                {
                    PaperHasError(string.Format("{0}：“{1}”。", message, m.Groups[1].Value));
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 第 i 个匹配开始到下一个匹配之前的内容
        /// </summary>
        protected string GetContentInMatchCollection(string content, MatchCollection matches, int i)
        {
            int start = matches[i].Index;
            // The span includes the match itself, and the last match runs to the end of content.
            // Example: matches at 10 and 50 in an 80-character text give [10,50) and [50,80).
            int end = i + 1 < matches.Count ? matches[i + 1].Index : content.Length;
            return content.Substring(start, end - start);
        }

        /// <summary>
        /// 大题标题，如 “一、单选题（每题1分）”：得到题型和每题分值，标题加入列表。题型不能识别时报告错误并返回 true。
        /// </summary>
        protected bool GetQuestionTitle(List<PaperQuestions> list, string text, MatchCollection matches, int i, string typeNo, ref QuestionType type, ref double score)
        {
            // Only the first non-blank line is the title. Example: 一、单选题（每题2分） gives the name
            // 单选题（每题2分）, the type name 单选题, type Single and score 2.
            string title = text.TrimStart('\r', '\n', ' ', '\t');
            int lineEnd = title.IndexOfAny(new[] { '\r', '\n' });
            title = (lineEnd < 0 ? title : title.Substring(0, lineEnd)).Trim();
            string name = Regex.Replace(title, @"^[一二三四五六七八九十]{1,2}[.．、。]", "");
            _currentQuestionTypeStr = Regex.Replace(name, @"[（(][^）)]*[）)]", "").Trim();
            type = GetQuestionType(name);
            // For an unknown type, score is left unchanged and no title entry is added.
            if (type == QuestionType.FreeChioce)
            {
                PaperHasError(string.Format("第{0}大题“{1}”的题型无法识别。", typeNo, title));
                return true;
            }
            Match scoreMatch = Regex.Match(StringUtils.ToDBC(name), @"(\d+(\.\d+)?)分");
            // The first number followed by 分 is used, so 每题1.5分 gives 1.5. With no such number the
            // per-question score is 0.
            score = scoreMatch.Success ? double.Parse(scoreMatch.Groups[1].Value) : 0;
            // orginId is the 1-based section index, i+1.
            list.Add(GetQuestionTitleModel(NextTitleSortNo(list), title, type, i + 1));
            return false;
        }

        /// <summary>
        /// 大题标题和材料的序号：-1、-2……依次排下去
        /// </summary>
        private static int NextTitleSortNo(List<PaperQuestions> list)
        {
            // Counting the existing negatives gives the next number: with -1 and -2 already in the
            // list, it returns -3.
            return -(list.Count(q => q.SortNo < 0) + 1);
        }

        /// <summary>
        /// 材料大题中没有材料或材料序号重复时报告错误并返回 true
        /// </summary>
        protected bool CheckMaterialQuestion(QuestionType type, string text, MatchCollection matches)
        {
            // A material section with no 【材料n】 marker is an error. Otherwise the material numbers
            // must be unique.
            if (matches.Count == 0)
            {
                PaperHasError(string.Format("“{0}”中没有材料。", _currentQuestionTypeStr));
                return true;
            }
            return CheckQuestionAndAnswerNo(text, matches, "存在重复的材料序号");
        }

        /// <summary>
        /// 第 m 个材料：材料内容加入列表并作为其题目的父节点，返回材料下题目的内容
        /// </summary>
        protected string GetMaterialText(List<PaperQuestions> list, int i, int m, string materialNo, MatchCollection matches, string text)
        {
            // Substring drops the 【材料n】 marker. The first numbered line splits the rest into
            // material text before it and questions after it; with no numbered line, all of it is
            // material and "" is returned.
            string content = GetContentInMatchCollection(text, matches, m).Substring(matches[m].Length);
            Match first = new Regex(paper_question_regex_string).Match(content);
            string material = first.Success ? content.Substring(0, first.Index) : content;
            string questions = first.Success ? content.Substring(first.Index) : "";
            PaperQuestions pq = GetQuestionTitleModel(NextTitleSortNo(list), TitleContenHandler(material), QuestionType.Material, int.Parse(materialNo));
            // The material is placed under the first entry of _parentQuestion. The list is then
            // cut back to that entry and the material is appended, so the latest material replaces
            // any earlier one as the last entry.
            pq.ParentQuestion = _parentQuestion != null && _parentQuestion.Count > 0 ? _parentQuestion[0] : null;
            list.Add(pq);
            _parentQuestion = _parentQuestion ?? new List<PaperQuestions>();
            if (_parentQuestion.Count > 1)
            {
                _parentQuestion.RemoveRange(1, _parentQuestion.Count - 1);
            }
            _parentQuestion.Add(pq);
            return questions;
        }

        /// <summary>
        /// 材料题目的父ID：最后一个材料的序号
        /// </summary>
        protected string GetMaterialParentId(bool isMaterial, List<PaperQuestions> list)
        {
            if (!isMaterial)
            {
                return "";
            }
            // This depends on each material being added before its questions. The last material
            // added is the parent, and its negative sort number becomes the ID, for example "-3".
            PaperQuestions material = list.LastOrDefault(q => q.QuestionType == QuestionType.Material && q.SortNo < 0);
            return material == null ? "" : material.SortNo.ToString();
        }

        /// <summary>
        /// 从题干和选项的文字中分出题干与选项；材料下的题目由选项和答案定出题型
        /// </summary>
        protected void GetQuestionTitleAndOption(string text, out string title, out string options, ref QuestionType type, string no, ref bool isBlank, string answer, bool isMaterial)
        {
            MatchCollection mcs = new Regex(options_regex_pattern).Matches(text);
            List<string> opts = new List<string>();
            for (int i = 0; i < mcs.Count; i++)
            {
                // Option letters must run A, B, C and so on in order, and collection stops at the
                // first gap: A, B, D reports D and keeps A and B.
                if (mcs[i].Groups[1].Value[0] != _optionNo[i])
                {
                    PaperHasError(string.Format("第 {0} 题的选项“{1}”与上一个选项序号不连续。", no, mcs[i].Value.Trim('\r', '\n', '\t')));
                    break;
                }
                // Options are rebuilt as the letter, an ASCII dot and the trimmed text. SaveExcel
                // later strips exactly that two-character prefix.
                opts.Add(string.Format("{0}.{1}", _optionNo[i], mcs[i].Groups[2].Value.Trim()));
            }
            title = mcs.Count > 0 ? text.Substring(0, mcs[0].Index) : text;
            // Everything before the first option is the title, with a leading question number such
            // as 12． removed.
            title = Regex.Replace(title.Trim('\r', '\n', ' ', '\t'), "^" + no + "[.．、]", "").Trim();
            options = string.Join("\r\n", opts.ToArray());
            // A question under a material takes its type from its content. Options with a
            // multi-letter answer give Multi (for example "A C" becomes AC), and options with a
            // single letter give Single. Without options, a judge-style answer gives Judge, two or
            // more underscores in the title give Blank, and anything else is Subjective.
            if (type == QuestionType.Material)
            {
                string ans = Regex.Replace(StringUtils.ToDBC(answer ?? "").ToUpper(), @"[\s,，、]", "");
                if (opts.Count > 0)
                {
                    type = ans.Length > 1 ? QuestionType.Multi : QuestionType.Single;
                }
                else if (IsJudgeAnswer(CorrectJudgeQuestionAnswer(ans)))
                {
                    type = QuestionType.Judge;
                }
                else if (Regex.IsMatch(title, @"_{2,}"))
                {
                    type = QuestionType.Blank;
                }
                else
                {
                    type = QuestionType.Subjective;
                }
            }
            if (type == QuestionType.Judge)
            {
                // Judge questions get the options 对 then 错, which is the order
                // CorrectJudgeQuestionAnswer relies on for A and B.
                options = "对\r\n错";
            }
            isBlank = type == QuestionType.Blank;
        }

        /// <summary>
        /// 题目分值：单独设分时取题干中的 “（2分）” 并从题干去掉，否则为大题的每题分值
        /// </summary>
        protected double GetQuestionScore(double score, bool isSetScoreAlone, string no, ref string title)
        {
            if (!isSetScoreAlone)
            {
                return score;
            }
            // Example: 下列说法正确的是（2分） returns 2 and leaves the title without （2分）. Only the first
            // such mark is used, and without one the section score applies.
            Match m = Regex.Match(title, @"[（(]\s*(\d+(\.\d+)?)\s*分\s*[）)]");
            if (!m.Success)
            {
                return score;
            }
            title = title.Remove(m.Index, m.Length).Trim();
            return double.Parse(m.Groups[1].Value);
        }

        /// <summary>
        /// 验证Word试卷的题目：题干、答案、选项
        /// </summary>
        protected void ValidateQuestionForWordTemplate(QuestionType type, string no, ref string answer, ref string analysis, bool isMaterial, string parentId, ref string options, string text, bool isBlank, ref string title)
        {
            // Trimming happens first, so answers and titles made only of whitespace count as
            // missing.
            answer = (answer ?? "").Trim('\r', '\n', ' ', '\t');
            analysis = (analysis ?? "").Trim('\r', '\n', ' ', '\t');
            title = TitleContenHandler(title);
            // A missing title is reported but checking goes on. A missing answer, or missing
            // options for a choice type, ends the checks here, because the answer check needs
            // both.
            if (string.IsNullOrEmpty(title))
            {
                PaperHasError(string.Format("第 {0} 题缺少题干。", no));
            }
            if (string.IsNullOrEmpty(answer))
            {
                PaperHasError(string.Format("第 {0} 题缺少答案。", no));
                return;
            }
            if (IsChoiceQuestion(type) && string.IsNullOrEmpty(options))
            {
                PaperHasError(string.Format("第 {0} 题缺少选项。", no));
                return;
            }
            // The return value is not needed, because any failure has already been reported
            // through OnError.
            ValidateAndReviseAnswer(type, no, title, options, ref answer);
        }
        #endregion
    }
}
