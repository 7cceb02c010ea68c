/*
 * Reads an uploaded Excel paper into a DataTable and turns each non-empty row into either a stem
 * (negative sort number) or a question, adding both to the context's question list in sheet order.
 * Stems are tracked in _parentQuestion, which holds one stem or a stem plus a nested material
 * stem. Each question is attached to the last entry, counted, renumbered from 1 and validated, and
 * takes a stem's score when its own is zero. For each stem the following row is parsed in advance
 * to decide nesting and to check that earlier stems received questions. Most problems only go to
 * PaperHasError; rows before the first stem with an empty or positive sort number stop the walk.
 */
using System;
using System.Collections.Generic;
using QuaveDex.Entity;
using QuaveDex.Entity.Enum;
using QuaveDex.Utilities;
using System.Data;

namespace QuaveDex.Core
{
    /// <summary>
    /// Excel试卷解析类
    /// </summary>
    public class ExcelTemplateResolve : TemplateResolveBase
    {
        /// <summary>
        /// Column count of the sheet; caps how many option columns GetQuestionFromRow reads.
        /// </summary>
        private int _columns = 0;
        /// <summary>
        /// Row count, used to tell whether a stem has a following row to look ahead at.
        /// </summary>
        private int _rows = 0;
        /// <summary>
        /// Number of stems seen so far. Its negation becomes the stem's sort number, so the third
        /// stem is stored as -3 whatever its sheet value.
        /// </summary>
        private int _sortNo = 0;
        /// <summary>
        /// Row parsed in advance after the latest stem; null when that stem was on the last row or
        /// the next row was blank.
        /// </summary>
        private PaperQuestions _nextQuestion;
        private DataTable _questionTable;
        /// <summary>
        /// Set by every GetQuestionFromRow call, look-ahead included: true when the sort cell
        /// parsed as an integer.
        /// </summary>
        private bool _hasSortNo;
        /// <summary>
        /// True when the score cell parsed as a number, which lets ValidateQuestion tell an
        /// explicit 0 from a blank or non-numeric cell.
        /// </summary>
        private bool _hasSocre;
        /// <summary>
        /// Makes the error for a positive sort number before any stem fire only once per paper.
        /// </summary>
        private bool _hasShowPaperTitleError;
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="context">文件解析上下文</param>
        public ExcelTemplateResolve(TemplateResolveContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Excel试卷解析方法
        /// </summary>
        /// <param name="context">文件解析上下文</param>
        public override void TemplateResolve(TemplateResolveContext context)
        {
            Paper paper = context.Parameter.Paper;
            IList<PaperQuestions> questions = context.QuestionsList;
            _questionTable = ExcelUtils.Read(context.SourceFilename, 0);
            if (_questionTable != null && _questionTable.Rows.Count > 0)
            {
                this._columns = _questionTable.Columns.Count;
                this._rows = _questionTable.Rows.Count;
                //出去列名行
                int rowNo = 1;
                bool isBreak = false;
                foreach (DataRow row in _questionTable.Rows)
                {
                    // rowNo is the sheet row number: the header is row 1, so the DataRow at index
                    // 0 gets 2 and the row at index i gets i + 2.
                    rowNo++;
                    if (row != null)
                    {
                        PaperQuestions question = GetQuestionFromRow(row, rowNo, ref isBreak);
                        if (question != null)
                        {
                            // isBreak means a row before any stem lacked a sort number, and
                            // GetQuestion returns false for a positive sort number before any
                            // stem; either one ends the walk, and later rows are never read.
                            if (isBreak||!GetQuestion(questions, rowNo, question))
                            {
                                break;
                            }
                        }

                    }
                }
                //验证如果父节点已经存在没有判断子节点存在，但是由于材料下面没有题目无法进行验证。
                ValidateParentQuestionHasQuestion();
                // QuestionsCount counts question rows only, not stems.
                paper.QuestionsCount = QuestionsCount;
            }
        }

        /// <summary>
        /// 获取试卷的题目
        /// </summary>
        /// <param name="questionsList">题目列表</param>
        /// <param name="rowNo">题目行号</param>
        /// <param name="question">题目</param>
        /// <returns>是否正常获取返回true，否则返回false</returns>
        private bool GetQuestion(IList<PaperQuestions> questionsList, int rowNo, PaperQuestions question)
        {
            //验证题干没有序号
            if (CommonValidate(rowNo, question))
            {
                // The false result makes TemplateResolve stop reading rows.
                return false;
            }
            if (question.SortNo < 0)//题干
            {
                _sortNo++;
                //下一题#89821802
                PaperQuestions nextQuestion = null;
                // The current row sits at index rowNo - 2, so the next row is index rowNo - 1.
                // With 10 data rows, a stem at rowNo 11 (index 9) fails 10 < 10 and gets no
                // look-ahead.
                if ((rowNo - 1) < _rows)//不是最后一行
                {
                    // This parse reports no errors, but it overwrites _hasSortNo and _hasSocre.
                    // The stem branch does not read them afterwards, and the main loop parses the
                    // next row again before using it.
                    nextQuestion = GetQuestionFromRow(_questionTable.Rows[rowNo - 1], rowNo + 1);
                }
                //上一题是题干并且上一题不是材料题，下一题也是题干也是材料题 #90144830
                if (nextQuestion != null && nextQuestion.SortNo < 0
                    && nextQuestion.QuestionType == QuestionType.Material
                    && question.QuestionType == QuestionType.Material
                    && this._parentQuestion != null && this._parentQuestion[0].QuestionType != QuestionType.Material)
                {
                    // A material stem that opens a run of material stems under a non-material
                    // parent starts a new top-level list instead of nesting, and it skips the
                    // empty-stem check in SetParentQuestionTitle.
                    this._parentQuestion = new List<PaperQuestions>();
                    this._parentQuestion.Add(question);
                }
                else
                {
                    // The previous stem is checked against its own look-ahead, so the look-ahead
                    // of this stem is kept only after it.
                    SetParentQuestionTitle(question);
                }
                _nextQuestion = nextQuestion;
                // Stems are added as title entries numbered -_sortNo, not with their sheet sort
                // number.
                questionsList.Add(GetQuestionTitleModel(-this._sortNo, question.Title, question.QuestionType, rowNo));

            }
            else//题目
            {
                // The question is counted against the innermost stem before validation, so an
                // invalid question still counts as present.
                SetQuestionCount();
                ValidateQuestion(rowNo, question);
                if (_parentQuestion != null)
                {
                    // The question attaches to the last entry, which is the nested material stem
                    // when two are held.
                    question.ParentQuestion = this._parentQuestion[_parentQuestion.Count - 1];
                }
                QuestionsCount++;
                // Questions are renumbered 1, 2, 3 across the whole paper, ignoring the sort
                // numbers in the sheet.
                question.SortNo = QuestionsCount;
                questionsList.Add(question);

            }
            return true;
        }
        /// <summary>
        /// 验证如果父节点中的引用子节点数量，同时已经验证父节点也没有验证子节点存在的情况
        /// </summary>
        private bool ValidateParentQuestionHasQuestion()
        {
            //材料下面没有题目或者题干下面没有题目
            if (this._parentQuestion != null
                && ((this._parentQuestion.Count == 1 //一个题干没有题目
                         && this._parentQuestion[0].QuestionCount == 0)))
            {
                // A lone stem with no questions is reported only when the latest look-ahead was a
                // non-material stem. When this runs from SetParentQuestionTitle, that look-ahead
                // is normally the new stem itself: non-material stems on rows 2 and 3 give an
                // error for row 2.
                if (this._nextQuestion != null && this._nextQuestion.QuestionType != QuestionType.Material
                    && this._nextQuestion.SortNo < 0)
                        {
                            ShowErrorInfo(_parentQuestion[0].OrginID, "题干下不存在题目");
                            return false;
                        }
            }
            else if (this._parentQuestion != null && this._parentQuestion.Count == 2 && this._parentQuestion[1].QuestionCount == 0)//两个题干其中第二个题干没有题目
            {
                // A nested material stem with no questions is reported whatever row follows it.
                ShowErrorInfo(_parentQuestion[1].OrginID, "题干下不存在题目");
                return false;
            }
            // Both callers ignore the result; the error itself is recorded through ShowErrorInfo.
            return true;
        }
        /// <summary>
        /// 设置节点题目数量
        /// </summary>
        private void SetQuestionCount()
        {
            if (this._parentQuestion != null)
            {
                // Increments the innermost stem's count. The list never holds more than two
                // entries, because SetParentQuestionTitle only adds a second entry or replaces
                // index 1.
                if (_parentQuestion.Count == 1)
                {
                    _parentQuestion[0].QuestionCount++;
                }
                else if (this._parentQuestion.Count == 2)
                {
                    _parentQuestion[1].QuestionCount++;
                }
            }
        }
        /// <summary>
        /// 设置当前父节点
        /// </summary>
        /// <param name="question">当前题干</param>
        private void SetParentQuestionTitle(PaperQuestions question)
        {           
            // Checks the stem about to be replaced, so it must run before _parentQuestion changes.
            ValidateParentQuestionHasQuestion();
            // A material stem nests under an existing stem: it is added as the second entry, or it
            // replaces the previous nested one. Any other stem, or the first stem, starts a fresh
            // one-entry list and drops the earlier entries.
            if (question.QuestionType == QuestionType.Material && _parentQuestion != null && _parentQuestion.Count >= 1)
            {
                if (_parentQuestion.Count >= 2)
                {
                    _parentQuestion[1] = question;
                }
                else
                {
                    _parentQuestion.Add(question);
                }
            }
            else
            {
                _parentQuestion = new List<PaperQuestions>();
                _parentQuestion.Add(question);
            }

        }
        /// <summary>
        /// 验证题目的合法性
        /// </summary>
        /// <param name="rowNo">题目行号</param>
        /// <param name="question">验证的题目</param>
        private void ValidateQuestion(int rowNo, PaperQuestions question)
        {
            if (question.QuestionType == QuestionType.Material)
            {
                // Rows reach this method only from the question branch, where SortNo is already 0
                // or more. A material row is therefore reported here and skips the remaining
                // checks and revisions.
                if (!_hasSortNo||question.SortNo>=0)
                {
                    ShowErrorInfo(rowNo, "材料题序号必须为负数");
                    return;
                }
            }
            // Blank means empty after removing CRLF pairs and spaces. Reporting does not stop the
            // later checks, so one row can produce several errors.
            if (string.IsNullOrEmpty(question.Answer.Replace("\r\n", "").Replace(" ", "")))
            {
                ShowErrorInfo(rowNo,"没有参考答案");
                
            }
            if (string.IsNullOrEmpty(question.Options))
            {
                // Choice types need options. Judge rows get fixed options in GetQuestionFromRow
                // when their sort number is 0 or more.
                if (question.QuestionType == QuestionType.Single || question.QuestionType == QuestionType.Multi || question.QuestionType == QuestionType.IndefiniteTerm)
                {
                    ShowErrorInfo(rowNo,"没有选项");
                    
                }
            }
            // A multi-select answer needs at least two characters after trimming CR and LF from
            // its ends: "A" is reported and "AB" passes. Inner spaces or separators count toward
            // the length.
            if (question.QuestionType==QuestionType.Multi)
            {
                //多选题答案小于两个
                if (question.Answer.Trim('\r', '\n').Length < 2)
                {
                    ShowErrorInfo(rowNo,"多选题答案小于两个");
                    
                }
                
            }
            if (question.Score<0)
            {
                ShowErrorInfo(rowNo, "分数不能为负数");
            }
            else if (question.Score==0)
            {
                // A zero score takes the nearest positive stem score. With no such stem, the
                // message depends on whether the cell held a number (an explicit 0) or was blank
                // or non-numeric.
                double tempScore = GetParentQuestionScore();
                //没有节点存在
                if (tempScore==0)
                {
                    if (_hasSocre)
                    {
                        ShowErrorInfo(rowNo, "没有分值");
                    }
                    else
                    {
                        ShowErrorInfo(rowNo, "分值只能为正整数");
                    }
                }
                else
                {
                    question.Score = tempScore;
                }
            }
            // Only choice and judge types keep their options; every other type has them cleared
            // before the answer is revised.
            if (question.QuestionType!=QuestionType.Single
                &&question.QuestionType!=QuestionType.Multi
                &&question.QuestionType!=QuestionType.IndefiniteTerm
                &&question.QuestionType!=QuestionType.Judge)
            {
                question.Options = "";
            }

            string tempAnswer = question.Answer;
            // The answer is passed by ref, and whatever comes back replaces question.Answer. The
            // row number is passed as the location text.
            ValidateAndReviseAnswer(question.QuestionType, rowNo.ToString(), null, question.Options, ref tempAnswer);
            question.Answer = tempAnswer;
            question.Title = TitleContenHandler(question.Title);
        }

        /// <summary>
        /// 获取题干的分数
        /// </summary>
        /// <returns></returns>
        public double GetParentQuestionScore()
        {
            // Searches from the innermost stem outward. A stem scored 2 holding a material stem
            // scored 0 gives 2. Returns 0 when no stem is held or none has a positive score.
            if (_parentQuestion!=null&&_parentQuestion.Count>0)
            {
                for (int i = _parentQuestion.Count - 1; i >= 0; i--)
                {
                    if (_parentQuestion[i].Score>0)
                    {
                        return _parentQuestion[i].Score;
                    }                    
                }                
            }
            return 0;
        }

        /// <summary>
        /// 显示错误信息
        /// </summary>
        /// <param name="rowNo">出错行号</param>
        /// <param name="msg">错误信息</param>
        private void ShowErrorInfo(int rowNo, string msg)
        {
            // Prefixes the message with the row's location text from GetQuestionLocationInfo.
            string info = string.Format("{0}，{1}！", GetQuestionLocationInfo(rowNo), msg);
            PaperHasError(info);
        }

        /// <summary>
        /// 常用验证
        /// </summary>
        /// <param name="rowNo">题目行号</param>
        /// <param name="question">被验证的题目</param>
        /// <returns>完整</returns>
        private bool CommonValidate(int rowNo, PaperQuestions question)
        {
            bool hasError = false;
            // Returns true, which stops the walk, only for the first row before any stem whose
            // sort number is a positive integer. An empty title is reported without stopping.
            if (_parentQuestion == null && _hasSortNo && question.SortNo>0 && !_hasShowPaperTitleError)
            {
                _hasShowPaperTitleError = true;
                ShowErrorInfo(rowNo, "序号不能为正数（试题必须以题干开始，而题干序号为负数）");
                hasError = true;
            }
            if (string.IsNullOrEmpty(question.Title.Replace("\r\n", "").Replace(" ", "")))
            {
                ShowErrorInfo(rowNo, "标题不能为空");                
            }
            return hasError;
        }

        /// <summary>
        /// 从DataRow 中获取题目
        /// </summary>
        /// <param name="row">Excel中的一行</param>
        /// <param name="rowNo">行号</param>
        /// <param name="isShowError">是否显示错误信息</param>
        /// <param name="isBreak">是否停止主函数继续处理试卷</param>
        /// <returns></returns>
        private PaperQuestions GetQuestionFromRow(DataRow row, int rowNo, bool isShowError, ref bool isBreak)
        {
            //是否有内容
            object[] items = row.ItemArray;
            bool isEmpty = false;
            // isEmpty becomes true as soon as any cell has text. DBNull cells print as an empty
            // string, so a row where isEmpty stays false yields null.
            foreach (object item in items)
            {
                if (item != null && item.ToString() != "")
                {
                    isEmpty = true;
                    break;
                }
            }
            if (!isEmpty)//空行
            {
                return null;
            }
            //序号
            string temp = row["序号"] == null ? "" : row["序号"].ToString().Trim();
            // Only the reporting parse flags a missing sort number before the first stem. The row
            // is still returned, but the caller stops without processing it.
            if (isShowError && this._parentQuestion == null && string.IsNullOrEmpty(temp))//出现题目之前没有序号
            {
                string info = string.Format("{0}序号不能为空！", GetQuestionLocationInfo(rowNo));
                PaperHasError(info);
                isBreak = true;
            }
            int no = 0;
            // An unparsable sort number leaves no at 0, so the caller treats the row as a
            // question, not a stem.
            _hasSortNo = int.TryParse(temp, out no);
            //题型
            string questionType = row["题型"] == null ? "" : row["题型"].ToString().Trim();
            //标题
            string title = row["标题"] == null ? "" : row["标题"].ToString().Trim();
            //分数
            temp = row["分值"] == null ? "" : row["分值"].ToString().Trim();
            double score = 0;
            _hasSocre = double.TryParse(temp, out score);
            //参考答案
            string answer = row["参考答案"] == null ? "" : row["参考答案"].ToString().Trim();
            //解析
            string parse = row["解析"] == null ? "" : row["解析"].ToString().Trim();
            //选项
            string options = string.Empty;
            //题目类型特殊处理
            QuestionType tempType = GetQuestionType(questionType);
            // An unrecognised type is reported and the row dropped only in the reporting parse; a
            // look-ahead still builds a question with that type.
            if (isShowError && tempType == QuestionType.FreeChioce)
            {
                string info = string.Format("请标明Excel试卷第 \"{0}行\" 题型，（题目类型只能为 多选题、单选题、判断题、填空题、材料题、问答题、计算题）！", rowNo);
                PaperHasError(info);
                return null;
            }
            //选择题选项处理
            if (tempType == QuestionType.Single
            || tempType == QuestionType.Multi
            || tempType == QuestionType.IndefiniteTerm)
            {
                int j = 0;
                // Options come from consecutive cells starting at column index 6, at most nine of
                // them and never past the last column. The first blank cell ends the list.
                for (int i = 6; i < this._columns && i < 6 + 9; i++)
                {
                    if (row[i] != null && row[i].ToString().Trim() != "")
                    {
                        options = string.Format("{0}{1}.{2}\r\n", options, _optionNo[j++], OptionConentHandler(row[i].ToString()));
                    }
                    else
                    {
                        break;
                    }
                }
                // Removes the trailing CRLF, so two filled cells give two lines joined by one
                // CRLF. An empty result stays empty.
                options = options.Length > 2 ? options.Substring(0, options.Length - 2) : "";
            }
            //判断题选项特殊处理
            if (tempType == QuestionType.Judge && no >= 0)
            {
                // Judge rows get a fixed two-line option list, but only when their sort number is
                // 0 or more, unparsable ones included.
                options = "对\r\n错";
            }
            // Updated on every parse, look-ahead included.
            _currentQuestionTypeStr = questionType;
            return GetQuestionModel(no, title, options, score, answer, parse, GetQuestionType(questionType), rowNo, "");
        }

        /// <summary>
        /// 从DataRow 中获取题目
        /// </summary>
        /// <param name="row">Excel中的一行</param>
        /// <param name="rowNo">行号</param>
        /// <param name="isBreak">是否停止主函数继续处理试卷</param>
        /// <returns></returns>
        private PaperQuestions GetQuestionFromRow(DataRow row,int rowNo,ref bool isBreak)
        {
            // Reporting parse used by the main loop.
            return this.GetQuestionFromRow(row, rowNo, true, ref isBreak);
        }

        /// <summary>
        /// 从DataRow 中获取题目
        /// </summary>
        /// <param name="row">Excel中的一行</param>
        /// <param name="rowNo">行号</param>
        /// <returns></returns>
        private PaperQuestions GetQuestionFromRow(DataRow row, int rowNo)
        {
            // Silent parse used for look-ahead; the local isBreak is discarded.
            bool isBreak = false;
            return this.GetQuestionFromRow(row, rowNo, false, ref isBreak);
        }
    }
}
