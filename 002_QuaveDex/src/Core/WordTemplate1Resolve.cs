/*
 * Turns the plain text of a Word paper (context.Source) into PaperQuestions records.
 * TemplateResolve cuts the source at big-question headings, lets GetQuestionTitle handle each
 * heading, and then sends the section body to one of three parsers. Material sections go to the
 * GetQuestion overload that appends into pqList by ref, B-type matching sections go to
 * GetMatchingQuestions, and all other sections go to the enumerable GetQuestion. The parsers share
 * two pieces of state. The last entry of _parentQuestion becomes the ParentQuestion of every
 * sub-question, and QuestionsCount numbers the sub-questions across the whole paper. Missing
 * answers, missing options or non-consecutive option letters raise ResolveException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using QuaveDex.Entity;
using QuaveDex.Entity.Enum;
using QuaveDex.Utilities;

namespace QuaveDex.Core
{
    /// <summary>
    /// 模版解析器实现类
    /// </summary>
    public class WordTemplate1Resolve : TemplateResolveBase
    {
        public WordTemplate1Resolve(TemplateResolveContext context)
            : base(context)
        {

        }

        public override void TemplateResolve(TemplateResolveContext context)
        {
            Paper paper = context.Parameter.Paper;
            List<PaperQuestions> pqList = context.QuestionsList as List<PaperQuestions>;
            string content = context.Source;
            // A heading must follow at least one line break and consist of one or two Chinese
            // numerals plus a dot, full-width dot, enumeration comma or full stop, so a heading on
            // the very first line without a preceding break is not found.
            Regex qTypeRegex = new Regex(@"[\r\n]+([一二三四五六七八九十]{1,2})[.．、。]");//匹配一、二、三、四、五
            QuestionType qType = QuestionType.Null;//题型
            double score = 0;
            string questionsText = string.Empty;
            MatchCollection mcs = qTypeRegex.Matches(content);
            // When the check reports duplicate big-question numbers, nothing is parsed and
            // paper.QuestionsCount is left unchanged.
            if (CheckQuestionAndAnswerNo(content, mcs, "存在重复的大题序号"))
            {
                return;
            }
            for (int i = 0; i < mcs.Count; i++)
            {
                string qType_no = mcs[i].Groups[1].Value;

                //一行结束到下一个行开始
                questionsText = GetContentInMatchCollection(content, mcs, i).Replace("　", "");
                // A true result skips the section body entirely, so no parent is recorded for it.
                if (GetQuestionTitle(pqList, questionsText, mcs, i, qType_no, ref qType, ref score)) continue;                
                _parentQuestion = _parentQuestion ?? new List<PaperQuestions>();
                // The entry last appended to pqList at this point is recorded as the parent that
                // the following sub-questions attach to.
                _parentQuestion.Add(pqList[pqList.Count - 1]);
                // Recognises B-type headings such as 一、B1型题, with the digit written either plainly
                // or inside the 【sub|1】 markup.
                Regex isMatchingQuestion_Regex = new Regex(@"[\r\n]+([一二三四五六七八九十]{1,2})[.．、。]B(【sub\|[12]】|[12])型题", RegexOptions.Compiled);
                // The material test runs first, so a section that matches both the material and
                // the B-type patterns is parsed as material.
                if (Regex.IsMatch(questionsText, material_begin_regex_string))
                {
                    //材料
                    Regex material_regex = new Regex(material_regex_string);
                    MatchCollection mMC = material_regex.Matches(questionsText);
                    // A true result from the material check skips this section and moves on to the
                    // next heading.
                    if (CheckMaterialQuestion(qType, questionsText, mMC))
                    {
                        continue;
                    }
                    for (int m = 0; m < mMC.Count; m++)
                    {
                        //得到材料题id
                        string qm_no = mMC[m].Groups[1].Value;
                        string mText = GetMaterialText(pqList, i, m, qm_no, mMC, questionsText);
                        // Each material block is parsed with the Material type and per-question
                        // scoring, and its questions are appended directly into pqList through the
                        // ref parameter.
                        GetQuestion(mText, score, QuestionType.Material, isMaterial: true, isSetScoreAlone: true, pqList: ref pqList);
                    }
                }
                else if (isMatchingQuestion_Regex.IsMatch(questionsText))
                {
                    pqList.AddRange(GetMatchingQuestions(questionsText, score));
                }
                else
                {
                    pqList.AddRange(GetQuestion(questionsText, qType, score));
                }
            }

            // Only runs when parsing completes; a ResolveException thrown earlier leaves the
            // paper's count unset.
            paper.QuestionsCount = this.QuestionsCount;
        }

        /// <summary>
        /// 解析题目
        /// </summary>
        /// <param name="questionsText"></param>
        /// <param name="qType"></param>
        /// <returns></returns>
        private IEnumerable<PaperQuestions> GetQuestion(string questionsText, QuestionType qType, double score)
        {
            // The patterns come from the base class; group 1 of a question match is the question
            // number.
            Regex qBeginRegex = new Regex(question_regex_pattern, RegexOptions.Compiled);
            Regex optRegex = new Regex(options_regex_pattern, RegexOptions.Compiled);
            Regex ansRegex = new Regex(answer_regex_pattern, RegexOptions.Compiled);
            Regex parseRegex = new Regex(analysis_mark_regex_pattern, RegexOptions.Compiled);

            string title, qno, options = "", analysis = "", answer;
            char ch = 'a';
            Match match_next, match_ans, match_analysis;
            List<PaperQuestions> pqList = new List<PaperQuestions>();
            MatchCollection mcs = qBeginRegex.Matches(questionsText);
            string qt;
            int qtLength = 0;
            StringBuilder sbInfo = new StringBuilder();
            foreach (Match m in mcs)
            {
                match_next = m.NextMatch();
                var qno_group = m.Groups[1];
                qno = qno_group.Value.Trim();
                string qContent;
                // NextMatch gives the start of the following question, which bounds this
                // question's body; the last question runs to the end of the section.
                if (match_next != null && match_next.Success)
                {
                    // The body runs from just past the question number to the start of the next
                    // question; the +1 skips the separator after the number, and the -1 keeps the
                    // length within the next question's start.
                    qtLength = match_next.Index - qno_group.Index - qno_group.Length - 1;
                    qContent = questionsText.Substring(qno_group.Index + qno_group.Length + 1, qtLength);
                }
                else
                {
                    qContent = questionsText.Substring(qno_group.Index + qno_group.Length + 1);
                }
                match_ans = ansRegex.Match(qContent);
                // A question with no answer marker stops the whole resolve with an exception
                // instead of being skipped.
                if (!match_ans.Success) throw new ResolveException(string.Format("题目“{0}”缺少答案。", qContent));
                answer = match_ans.Groups[1].Value.Trim();
                match_analysis = parseRegex.Match(qContent);
                if (match_analysis.Success)
                {
                    // The analysis is everything after the analysis marker, with surrounding line
                    // breaks and spaces trimmed.
                    analysis = qContent.Substring(match_analysis.Index + match_analysis.Length).Trim('\r', '\n', ' ');
                }
                else
                {
                    analysis = "";
                }
                if (IsChoiceQuestion(qType))//选择题
                {
                    MatchCollection opt_match = optRegex.Matches(qContent);
                    // Zero options is an error, while one to three options only adds a warning to
                    // sbInfo and parsing continues.
                    if (opt_match.Count == 0) throw new ResolveException(string.Format("题目“{0}”缺少选项。", qContent));
                    if (opt_match.Count < 4)
                    {
                        sbInfo.AppendFormat("\r\n第 {0} 题选项少于 4 个是否存在错误。", qno);
                    }
                    GroupCollection groups = null;
                    List<string> opts = new List<string>();

                    //判断序号是否连续
                    for (int i = 0; i < opt_match.Count; i++)
                    {
                        groups = opt_match[i].Groups;
                        // The letter 65 is 'A', so option i must start with the i-th capital
                        // letter; for options labelled A, B, D the check at i = 2 expects C, finds
                        // D and throws.
                        ch = (char)(65 + i);
                        if (groups[1].Value[0] != ch)
                        {
                            throw new ResolveException(string.Format("选项“{0}”与上一个选项序号不连续。", groups[0].Value.Trim('\r', '\n')));
                        }

                        // Options are normalised to the form "A.text" and later joined with CRLF.
                        opts.Add(string.Format("{0}.{1}", ch, groups[2].Value.Trim()));
                    }

                    options = string.Join("\r\n", opts.ToArray());

                    //取选择题的题干
                    title = qContent.Substring(0, opt_match[0].Index).Trim('\r', '\n', ' ');
                }
                else
                {
                    if (qType == QuestionType.Judge)
                    {
                        // Judge questions get the fixed options 对 and 错, and the answer is
                        // normalised by CorrectJudgeQuestionAnswer.
                        options = "对\r\n错";
                        answer = CorrectJudgeQuestionAnswer(answer);
                    }
                    // For non-choice questions the stem is the text before the answer marker.
                    title = qContent.Substring(0, match_ans.Index).Trim('\r', '\n', ' ');
                }

                // The counter is shared across all sections, so the first question here gets the
                // previous total plus one.
                ++QuestionsCount;
                // The question number must be all digits, or int.Parse throws a FormatException.
                PaperQuestions pq = GetQuestionModel(QuestionsCount, title, options, score, answer, analysis, qType, int.Parse(qno), "");
                if (_parentQuestion != null)
                {
                    pq.ParentQuestion = _parentQuestion[_parentQuestion.Count - 1];
                }
                pqList.Add(pq);
            }
            if (sbInfo.Length > 0)
            {
                qt = pqList[0].ParentQuestion.Title;
                // Titles longer than ten characters are cut to their first nine plus "..."; for
                // example, a 12-character title shows as 9 characters followed by "...".
                sbInfo.Insert(0, string.Format("在 “{0}”：", qt.Length > 10 ? qt.Substring(0, 9) + "..." : qt));
                // The warnings are reported through the event and the parsed questions are still
                // returned.
                OnOutInfoEvent(sbInfo.ToString(), "", false);
            }

            return pqList;
        }

        private IEnumerable<PaperQuestions> GetMatchingQuestions(string questionsText, double score)
        {
            Regex matchingQuestions_Regex = new Regex(matching_regex_pattern, RegexOptions.Compiled);
            Regex options_Regex = new Regex(options_regex_pattern, RegexOptions.Compiled);
            Regex subQuestions_Regex = new Regex(question_regex_pattern, RegexOptions.Compiled);
            Regex subAnswer_Regex = new Regex(answer_regex_pattern, RegexOptions.Compiled);
            Regex subAnalysis_Regex = new Regex(analysis_regex_pattern, RegexOptions.Compiled);
            string qno, subTitle, answer, analysis;
            char ch = 'a';
            Match m_analysis_Next;
            List<PaperQuestions> pqList = new List<PaperQuestions>();
            // Each piece after the first split point is one matching group; splits[0], the text
            // before the first group, is ignored.
            string[] splits = matchingQuestions_Regex.Split(questionsText);
            string tmp;
            for (int i = 1; i < splits.Length; i++)
            {
                tmp = splits[i];

                //取选项
                MatchCollection mcs = options_Regex.Matches('\t' + tmp);
                List<string> opts = new List<string>();
                for (int j = 0; j < mcs.Count; j++)
                {
                    ch = (char)(65 + j);
                    // The same consecutive-letter rule as choice questions applies: option j must
                    // be the j-th capital letter.
                    if (mcs[j].Groups[1].Value[0] != ch)//判断序号是否连续
                    {
                        throw new ResolveException(string.Format("选项“{0}”与上一个选项序号不连续。", mcs[j].Groups[0].Value.Trim('\r', '\n')));
                    }

                    // Unlike the choice-question path, the option text is not trimmed here.
                    opts.Add(string.Format("{0}.{1}", ch, mcs[j].Groups[2].Value));
                }
                string options = string.Join("\r\n", opts.ToArray());

                //取小题
                mcs = subQuestions_Regex.Matches(tmp);
                foreach (Match m in mcs)
                {
                    qno = m.Groups[1].Value;
                    subTitle = m.Groups[2].Value;
                    // The answer is the first answer match at or after the sub-question's start,
                    // which is not limited to this sub-question's own text.
                    answer = subAnswer_Regex.Match(tmp, m.Index).Groups[1].Value;
                    m_analysis_Next = m.NextMatch();
                    if (m_analysis_Next.Success)
                    {
                        // The analysis search is limited to the span from this sub-question up to
                        // the next one.
                        analysis = subAnalysis_Regex.Match(tmp, m.Index, m_analysis_Next.Index - m.Index).Groups[1].Value;
                    }
                    else
                    {
                        analysis = subAnalysis_Regex.Match(tmp, m.Index).Groups[1].Value;
                    }

                    analysis = analysis.Trim(':', '：');
                    ++QuestionsCount;
                    // Every matching sub-question is stored with the Single type.
                    PaperQuestions pq = GetQuestionModel(QuestionsCount, subTitle, options, score, answer, analysis, QuestionType.Single, int.Parse(qno), "");
                    if (_parentQuestion != null)
                    {
                        pq.ParentQuestion = _parentQuestion[_parentQuestion.Count - 1];
                    }
                    pqList.Add(pq);
                }
            }

            return pqList;
        }

        /// <summary>
        /// 得到问题
        /// </summary>
        /// <param name="content"></param>
        private void GetQuestion(string content, double qs, QuestionType qt, bool isMaterial, bool isSetScoreAlone, ref List<PaperQuestions> pqList)
        {
            Regex qRegex = new Regex(paper_question_regex_string);
            MatchCollection MC = qRegex.Matches(content);

            Regex regexAnswer = new Regex(answer_regex_pattern, RegexOptions.Compiled);
            Regex regexParse = new Regex(parse_regex_string, RegexOptions.Compiled);

            // The parent id is computed once, so every question in this content shares it.
            string paperQuestionParentId = GetMaterialParentId(isMaterial, pqList);

            string qno;
            QuestionType qtWhile = qt;
            double qsWhile = 0;
            for (int i = 0; i < MC.Count; i++)
            {
                // The original type and score are restored on each pass, because
                // GetQuestionTitleAndOption and GetQuestionScore can change them for a single
                // question.
                qt = qtWhile;
                qsWhile = qs;
                //题号
                qno = MC[i].Groups[1].Value;
                var qname = string.Empty;
                string answer;
                string qContent = GetContentInMatchCollection(content, MC, i);

                Match aMatch = regexAnswer.Match(qContent);
                Match pMatch = regexParse.Match(qContent);
                bool isBlankPGd = false;

                //含题干和选项的内容
                string titleAndOptionsText = GetQuestionTitleAndOptionText(qContent, aMatch, pMatch);
                //答案
                string anwserValue = aMatch.Success ? aMatch.Groups[1].Value : "";
                //截取答案标记之后的内容
                int answerIndex = qContent.IndexOf("答案】");
                // When both markers exist, the answer is the text between 答案】 and 【解析】; otherwise
                // it is everything after 答案】.
                if (answerIndex > -1 && qContent.IndexOf("【解析】") > -1)
                {
                    // The +3 skips "答案】" and then a colon, if one follows; the answer is the text up
                    // to 【解析】 with line breaks removed, overriding the regex answer.
                    string answerText = qContent.Substring(answerIndex + 3, qContent.IndexOf("【解析】") - answerIndex - 3).TrimStart(':', '：');
                    answerText = answerText.Replace("\r\n", "");
                    anwserValue = answerText;
                }
                else if (answerIndex > -1)
                {
                    string answerText = qContent.Substring(answerIndex + 3).TrimStart(':', '：');
                    answerText = answerText.Replace("\r\n", "");
                    anwserValue = answerText;
                }
                //是否是判断题
                if (qt == QuestionType.Judge)
                {
                    anwserValue = CorrectJudgeQuestionAnswer(anwserValue);
                }
                // Derives the question name and option text, and may change qt and isBlankPGd for
                // this question.
                GetQuestionTitleAndOption(titleAndOptionsText, out qname, out answer, ref qt, qno, ref isBlankPGd, anwserValue, isMaterial);
                // Gets this question's score and may also rewrite qname.
                qsWhile = GetQuestionScore(qs, isSetScoreAlone, qno, ref qname);

                //解析处理
                string analysis = pMatch.Success ? pMatch.Groups[1].Value : "";
                // "【解析】：" is five characters long, so +5 starts right after the marker and its
                // full-width colon.
                if (qContent.IndexOf("【解析】：") > -1)
                {
                    string qParse = qContent.Substring(qContent.IndexOf("【解析】：") + 5);
                    // When the remaining text names a .jpg or .png file (in any letter case), all
                    // of it replaces the analysis captured by the regex.
                    if (qParse.ToLower().IndexOf(".jpg") > -1 || qParse.ToLower().IndexOf(".png") > -1)
                    {
                        analysis = qParse;
                    }
                }
                //验证问题上下文
                ValidateQuestionForWordTemplate(qt, qno, ref anwserValue, ref analysis, isMaterial, paperQuestionParentId, ref answer, titleAndOptionsText, isBlankPGd, ref qname);
                ++QuestionsCount;
                PaperQuestions pq = GetQuestionModel(QuestionsCount, qname, answer, qsWhile, anwserValue, analysis, qt, int.Parse(qno), paperQuestionParentId);

                if (_parentQuestion != null)
                {
                    pq.ParentQuestion = _parentQuestion[_parentQuestion.Count - 1];
                }
                pqList.Add(pq);
            }
        }

        /// <summary>
        /// 根据qContent和正则的matchs结果截取题干和选项的部分内容
        /// </summary>
        /// <param name="qContent"></param>
        /// <param name="answerMatch"></param>
        /// <param name="parseMatch"></param>
        /// <returns></returns>
        private string GetQuestionTitleAndOptionText(string qContent, Match answerMatch, Match parseMatch)
        {
            string newQname = string.Empty;
            // The cut is made at whichever marker comes first; for example, an answer marker at 40
            // and an analysis marker at 25 keep characters 0 to 24.
            if (answerMatch.Success && parseMatch.Success)
            {
                newQname = qContent.Substring(0, answerMatch.Index > parseMatch.Index ? parseMatch.Index : answerMatch.Index);
            }
            else if (answerMatch.Success)
            {
                newQname = qContent.Substring(0, answerMatch.Index);
            }
            else if (parseMatch.Success)
            {
                newQname = qContent.Substring(0, parseMatch.Index);
            }
            else
            {
                // With neither marker found, the whole content counts as stem and options.
                newQname = qContent;
            }
            return newQname;
        }

        /// <summary>
        /// 从题干中得到答案
        /// </summary>
        /// <param name="qname"></param>
        /// <returns></returns>
        private string GetAnswerFromQuestionTitle(ref string qname)
        {
            // Matches half- or full-width parentheses that contain only the letters A to I,
            // commas, ×, √ or whitespace, including empty ones.
            Regex repAsRegex = new Regex(@"[（(]([ABCDEFGHI,，×√\s]*)[）)]");
            MatchCollection repAsMatchs = repAsRegex.Matches(qname);
            string ans = string.Empty;
            if (repAsMatchs.Count > 0)
            {
                //读取最后一个括号内的答案
                //eg: 一次函数y=kx+b（k>0.b>0)的大致图象是()     
                Match repAsMatchLast = repAsMatchs[repAsMatchs.Count - 1];
                // String.Replace swaps every occurrence of that bracket text, not only the last
                // one, and the change reaches the caller through ref.
                qname = qname.Replace(repAsMatchLast.Value, "（）");
                // Separators are stripped, so "(A, C)" yields "AC".
                ans = repAsMatchLast.Groups[1].Value.Trim().Replace(",", "").Replace("，", "").Replace(" ", "");
            }
            return ans;
        }
    }
}
