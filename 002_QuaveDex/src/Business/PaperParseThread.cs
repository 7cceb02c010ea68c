/*
 * Processes a paper on a background thread. Parse copies the source into the temp folder and, for
 * Word papers, extracts the text and images. A resolver from TemplateResolveFactory then fills the
 * question list, and the questions are checked and written to an .xls sheet; if the paper has
 * images, the images and the sheet are packed into a zip. Resolver events pass through Error and
 * OutInfo, so _hasError records every reported problem. All events fire on the worker thread, and
 * the progress steps add 20, 30, 20 and 20.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using QuaveDex.Core;
using QuaveDex.Entity;
using QuaveDex.Entity.Enum;
using QuaveDex.Entity.ThreadEventArgs;
using QuaveDex.Util;
using QuaveDex.Utilities;

namespace QuaveDex.Business
{
    /// <summary>
    /// 说明：在后台线程中读取、解析、检查试卷，并生成上传用的Excel（有图片时为zip）
    /// </summary>
    public class PaperParseThread
    {
        #region Event
        public event EventHandler<OutInfoEventArgs> OnOutInfo;

        /// <summary>
        /// 解析进度（进度增量，提示）
        /// </summary>
        public event Action<int, string> OnPaperQuestionAnalysisFinshed;

        /// <summary>
        /// Excel生成完成（进度增量，提示）
        /// </summary>
        public event Action<int, string> OnSaveExcelFinshed;

        public event EventHandler<PaperParseAllFinshEventArgs> OnAllFinshed;

        /// <summary>
        /// 试卷中的错误
        /// </summary>
        public event EventHandler<OnErrorEventArgs> OnError;
        #endregion

        /// <summary>
        /// 及格分
        /// </summary>
        public double PassScore { get; set; }

        /// <summary>
        /// 提示的开头，如 “公开上传：”
        /// </summary>
        public string UploadNotice { get; set; }

        public Thread parseThread;

        /// <summary>
        /// Set by Error for every reported paper problem, including those from the resolver. It is
        /// read only for the closing summary.
        /// </summary>
        private bool _hasError;

        /// <summary>
        /// Excel试卷的题型名称
        /// </summary>
        private static readonly Dictionary<QuestionType, string> TypeNames = new Dictionary<QuestionType, string>()
        {
            { QuestionType.Single, "单选题" }, { QuestionType.Multi, "多选题" }, { QuestionType.Judge, "判断题" },
            { QuestionType.Blank, "填空题" }, { QuestionType.Material, "材料题" }, { QuestionType.Subjective, "问答题" },
            { QuestionType.Calculate, "计算题" }, { QuestionType.IndefiniteTerm, "不定项选择题" }, { QuestionType.Matching, "B1型题" }
        };

        public void Start(PaperParsePara para)
        {
            // IsBackground lets the process exit while a parse is still running. The parameter
            // object reaches Parse as its object argument.
            parseThread = new Thread(new ParameterizedThreadStart(Parse));
            parseThread.Name = "PaperParseThread";
            parseThread.IsBackground = true;
            parseThread.Start(para);
        }

        private void Parse(object obj)
        {
            PaperParsePara para = (PaperParsePara)obj;
            PaperParseAllFinshEventArgs result = new PaperParseAllFinshEventArgs() { PaperType = para.PaperType, Paper = para.Paper };
            try
            {
                // Working on a copy in the temp folder leaves the user's file untouched. An
                // earlier copy with the same name is overwritten.
                string tempFile = Path.Combine(AppConfig.TempPath, Path.GetFileName(para.FileFullName));
                Directory.CreateDirectory(AppConfig.TempPath);
                File.Copy(para.FileFullName, tempFile, true);

                TemplateResolveContext context = new TemplateResolveContext() { Parameter = para, SourceFilename = tempFile };
                List<string> images = new List<string>();
                // Only Word papers set Source and collect images here; other paper types reach the
                // resolver with just SourceFilename. WordUtils.ImageList is read straight after
                // the extraction.
                if (para.UploadPaperType == UploadPaperType.Word)
                {
                    context.Source = WordUtils.ExtractTextAndImage(tempFile);
                    images = WordUtils.ImageList;
                }
                Progress(OnPaperQuestionAnalysisFinshed, 20, "试卷读取完成。");

                TemplateResolveBase resolve = TemplateResolveFactory.CreateTemplateResolve(context);
                // Resolver errors go through Error, so they set _hasError just as the checks below
                // do.
                resolve.OnError += (s, e) => Error(e.Msg, e.ErrorReason);
                resolve.OnOutInfo += (s, e) => OutInfo(e.Msg, e.ErrorReason, e.IsFinsh);
                try
                {
                    resolve.TemplateResolve(context);
                }
                catch (ResolveException ex)
                {
                    // A ResolveException is reported as a paper error, and processing goes on with
                    // the questions collected so far. Any other exception reaches the outer catch
                    // and cancels the upload.
                    Error(ex.Message, "");
                }
                Progress(OnPaperQuestionAnalysisFinshed, 30, "试题解析完成。");

                List<PaperQuestions> questions = context.QuestionsList.ToList();
                CheckQuestions(para, questions);
                Progress(OnPaperQuestionAnalysisFinshed, 20, "试题检查完成。");

                // The sheet is named after the copied file: Exam.docx gives Exam.xls in the temp
                // folder.
                string xlsFile = Path.Combine(AppConfig.TempPath, Path.GetFileNameWithoutExtension(tempFile) + ".xls");
                SaveExcel(questions, xlsFile);
                result.UploadFileName = xlsFile;
                // With images, the upload file becomes a zip next to the sheet that holds each
                // image and the .xls. IsImagePaper tells the receiver which kind of file was
                // produced.
                if (images.Count > 0)
                {
                    result.IsImagePaper = true;
                    result.UploadFileName = Path.ChangeExtension(xlsFile, ".zip");
                    SaveZip(result.UploadFileName, images.Concat(new[] { xlsFile }));
                }
                Progress(OnSaveExcelFinshed, 20, "Excel生成完成。");

                // The summary mentions errors but does not cancel the upload; IsCancelUpload is
                // set only in the catch below.
                OutInfo(string.Format("{0}试卷解析完成，共 {1} 道题{2}。", UploadNotice, para.Paper.QuestionsCount, _hasError ? "，存在错误" : ""), "", true);
            }
            catch (Exception ex)
            {
                Logger.Error("试卷解析失败。", ex);
                result.IsCancelUpload = true;
                result.Msg = string.Format("试卷读取失败：{0}", ex.Message);
            }
            // Raised after both the success path and the caught-failure path. On failure, Msg
            // carries the exception text.
            if (OnAllFinshed != null)
            {
                OnAllFinshed(this, result);
            }
        }

        /// <summary>
        /// 检查敏感词、题号、总分与及格分、与合并试卷的重复题
        /// </summary>
        private void CheckQuestions(PaperParsePara para, List<PaperQuestions> questions)
        {
            // Only questions with SortNo above zero are checked. Section titles and materials
            // built with NextTitleSortNo carry negative numbers, so every check below skips them.
            List<PaperQuestions> items = questions.Where(q => q.SortNo > 0).ToList();
            foreach (PaperQuestions q in items)
            {
                string text = string.Join("\n", q.Title, q.Options, q.Answer, q.Analysis);
                // Each sensitive word found in a question's title, options, answer or analysis is
                // reported separately, so one question can produce several errors.
                foreach (string word in GlobalData.SensWords)
                {
                    if (text.Contains(word))
                    {
                        Error(string.Format("第 {0} 题含有敏感词“{1}”。", q.OrginID, word), "");
                    }
                }
            }

            if (para.IsCheckQuestionNo)
            {
                for (int i = 1; i < items.Count; i++)
                {
                    // Numbers run on through the paper; a new section or material may also start again at 1.
                    bool restarts = items[i].ParentQuestion != items[i - 1].ParentQuestion && items[i].OrginID == 1;
                    // Example: 1, 2, 3 and then 1 under a different parent passes. 3 followed by 5
                    // is an error, and so is 1 repeated under the same parent. ParentQuestion is
                    // compared by reference.
                    if (items[i].OrginID != items[i - 1].OrginID + 1 && !restarts)
                    {
                        Error(string.Format("第 {0} 题之后的题号为 {1}，题号不连续。", items[i - 1].OrginID, items[i].OrginID), "");
                    }
                }
            }

            // The score total is skipped for chapter exercises and for papers with no category.
            // Example: 50 questions worth 1 point each against a pass score of 60 report an error.
            if (para.PaperCategory != PaperCategory.ChapterExercises && para.PaperCategory != PaperCategory.Null)
            {
                double total = items.Sum(q => q.Score);
                if (total < PassScore)
                {
                    Error(string.Format("试题总分 {0} 小于及格分 {1}。", total, PassScore), "");
                }
            }

            // Questions are compared with the merged paper only within the same type. A duplicate
            // is reported as information, so it does not set _hasError, and only the first match
            // for each question is reported.
            if (para.ServerQuestionList != null)
            {
                foreach (PaperQuestions q in items)
                {
                    foreach (Question sq in para.ServerQuestionList)
                    {
                        if (QuestionTypeUtil.TranType(sq.TypeID) == q.QuestionType.ToString() && StringUtils.HasRepeat(q.Title, sq.QuestionName))
                        {
                            OutInfo(string.Format("第 {0} 题与合并试卷的第 {1} 题重复：{2}", q.OrginID, sq.QuestionNo, sq.QuestionName), "", false);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 按Excel模板的列写出题目：序号、题型、标题、分值、参考答案、解析、选项
        /// </summary>
        private void SaveExcel(List<PaperQuestions> questions, string fileName)
        {
            IWorkbook workbook = new HSSFWorkbook();
            ISheet sheet = workbook.CreateSheet("试卷");
            string[] header = { "序号", "题型", "标题", "分值", "参考答案", "解析", "选项A", "选项B", "选项C", "选项D", "选项E", "选项F", "选项G", "选项H", "选项I" };
            IRow row = sheet.CreateRow(0);
            for (int i = 0; i < header.Length; i++)
            {
                row.CreateCell(i).SetCellValue(header[i]);
            }
            int r = 1;
            foreach (PaperQuestions q in questions)
            {
                row = sheet.CreateRow(r++);
                string typeName;
                // A type with no entry in TypeNames, such as FreeChioce, leaves typeName null, and
                // the type cell is written empty.
                TypeNames.TryGetValue(q.QuestionType, out typeName);
                row.CreateCell(0).SetCellValue(q.SortNo);
                row.CreateCell(1).SetCellValue(typeName ?? "");
                row.CreateCell(2).SetCellValue(q.Title);
                row.CreateCell(3).SetCellValue(q.Score);
                row.CreateCell(4).SetCellValue(q.Answer);
                row.CreateCell(5).SetCellValue(q.Analysis);
                // Judge questions stop after the answer column, so their fixed options are not
                // written.
                if (q.QuestionType == QuestionType.Judge)
                {
                    continue;
                }
                string[] options = (q.Options ?? "").Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                // Options split on CRLF fill columns 6 to 14, at most nine (A to I). A leading
                // letter followed by an ASCII dot is cut off, so B.北京 becomes 北京. An option of two
                // characters or fewer is written unchanged.
                for (int i = 0; i < options.Length && i < 9; i++)
                {
                    row.CreateCell(6 + i).SetCellValue(options[i].Length > 2 && options[i][1] == '.' ? options[i].Substring(2) : options[i]);
                }
            }
            using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(fs);
            }
        }

        /// <summary>
        /// 图片与Excel打包
        /// </summary>
        private void SaveZip(string zipFile, IEnumerable<string> files)
        {
            // ZipFile.Open in Create mode fails when the file already exists, which is why it is
            // deleted first; File.Delete does nothing when the file is missing. Each entry is
            // named by its file name only.
            File.Delete(zipFile);
            using (ZipArchive zip = ZipFile.Open(zipFile, ZipArchiveMode.Create))
            {
                foreach (string file in files)
                {
                    zip.CreateEntryFromFile(file, Path.GetFileName(file));
                }
            }
        }

        private void Progress(Action<int, string> handler, int value, string msg)
        {
            if (handler != null)
            {
                handler(value, msg);
            }
        }

        private void OutInfo(string msg, string reason, bool isFinsh)
        {
            if (OnOutInfo != null)
            {
                OnOutInfo(this, new OutInfoEventArgs() { Msg = msg, ErrorReason = reason, IsFinsh = isFinsh });
            }
        }

        private void Error(string msg, string reason)
        {
            _hasError = true;
            if (OnError != null)
            {
                OnError(this, new OnErrorEventArgs() { Msg = msg, ErrorReason = reason });
            }
        }
    }
}
