/*
 * Tests the Word paper parser and the Excel reader end to end on files written at run time. The
 * Word tests parse a template through Papers.Parse and then read the generated upload file back
 * through the Excel resolver, so the assertions check the parsed paper after a round trip through
 * Excel. A theory injects one fault at a time into the first template and looks for its message in
 * the errors or the final message. Hand-written .xls sheets test how the reader handles a missing
 * question type, a material at the end of the sheet and an empty stem, and a last test covers
 * half-width to full-width conversion.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using QuaveDex.Core;
using QuaveDex.Entity;
using QuaveDex.Entity.Enum;
using QuaveDex.Utilities;
using Xunit;

namespace QuaveDex.Tests
{
    public class ParseTests
    {
        /// <summary>
        /// Reads an upload file (.xls, or the .xls inside a .zip) back through ExcelTemplateResolve.
        /// </summary>
        private static List<PaperQuestions> ReadBack(string uploadFile, List<string> errors)
        {
            // A plain .xls upload is read as it is, while a .zip must hold exactly one .xls,
            // otherwise Single throws.
            string xls = uploadFile;
            if (uploadFile.EndsWith(".zip"))
            {
                // For example, "a.zip" gives "a.back.xls" beside it, and an earlier copy is
                // overwritten.
                xls = Path.ChangeExtension(uploadFile, ".back.xls");
                using (ZipArchive zip = ZipFile.OpenRead(uploadFile))
                {
                    zip.Entries.Single(e => e.Name.EndsWith(".xls")).ExtractToFile(xls, true);
                }
            }
            TemplateResolveContext context = new TemplateResolveContext
            {
                Parameter = new PaperParsePara { UploadPaperType = UploadPaperType.Excel, Paper = new Paper() },
                SourceFilename = xls
            };
            TemplateResolveBase resolve = TemplateResolveFactory.CreateTemplateResolve(context);
            resolve.OnError += (s, e) => errors.Add(e.Msg);
            resolve.TemplateResolve(context);
            // ToList copies the collection, so later changes to the context don't reach the
            // caller.
            return context.QuestionsList.ToList();
        }

        [Fact]
        public void Template1ParsesIntoSectionsQuestionsAndAnExcelThatReadsBack()
        {
            using (StandIn standIn = new StandIn())
            {
                Papers.Result result = Papers.Parse(Papers.WriteDocx(standIn.Folder, "模板一试卷.docx", Papers.Template1));

                Assert.Empty(result.Errors);
                Assert.False(result.Finished.IsCancelUpload);
                Assert.Equal(8, result.Finished.Paper.QuestionsCount);
                Assert.Equal(90, result.Progress);
                Assert.True(result.Finished.IsImagePaper);

                List<string> errors = new List<string>();
                List<PaperQuestions> back = ReadBack(result.Finished.UploadFileName, errors);
                Assert.Empty(errors);
                // Rows with a negative SortNo are section and material rows, as the sheets below
                // show with -1, -2 and -3, so only numbered questions are kept.
                List<PaperQuestions> questions = back.Where(q => q.SortNo > 0).ToList();
                // The material sub-questions 5 and 6 come out as Single and Judge, and the B1
                // questions 7 and 8 both come out as Single.
                Assert.Equal("Single Single Multi Judge Single Judge Single Single", string.Join(" ", questions.Select(q => q.QuestionType)));
                Assert.Equal(new[] { "B", "B", "ABC", "错", "A", "对", "A", "B" }, questions.Select(q => q.Answer));
                // Question 5 takes 10 from its own "（10分）" although its section gives 5 per
                // question.
                Assert.Equal(new double[] { 20, 20, 20, 5, 10, 5, 5, 5 }, questions.Select(q => q.Score));
                // The full-width "A．" becomes "A." and the options are joined with "\r\n".
                Assert.Equal("A.固定资产\r\nB.应收账款\r\nC.无形资产\r\nD.长期股权投资", questions[0].Options);
                Assert.Equal("下列属于流动资产的是（  ）。", questions[0].Title);
                // The picture is replaced in the title by a 【…png】 token after the text.
                Assert.Matches(@"^会计主体一定是法律主体。【[0-9a-f]{7}\d\.png】$", questions[3].Title);
                Assert.Equal("成本不是会计要素。", questions[2].Analysis);
                // The material line becomes the ParentQuestion of the question that follows it,
                // with the label 【材料1】 removed from its title.
                Assert.Equal("甲公司购入设备一台，价款10万元。", questions[4].ParentQuestion.Title);
                Assert.Equal(QuestionType.Material, questions[4].ParentQuestion.QuestionType);
                Assert.Equal("A.资产\r\nB.负债\r\nC.所有者权益", questions[7].Options);
                Assert.Equal(6, back.Count(q => q.SortNo < 0));
            }
        }

        [Fact]
        public void Template2TakesItsAnswersFromTheAnswerPartByNumber()
        {
            using (StandIn standIn = new StandIn())
            {
                Papers.Result result = Papers.Parse(Papers.WriteDocx(standIn.Folder, "模板二试卷.docx", Papers.Template2));

                Assert.Empty(result.Errors);
                Assert.False(result.Finished.IsImagePaper);
                List<string> errors = new List<string>();
                List<PaperQuestions> questions = ReadBack(result.Finished.UploadFileName, errors).Where(q => q.SortNo > 0).ToList();
                // The answers are matched to questions by number from the answer part: 1→B, 2→C,
                // 3→对.
                Assert.Equal(new[] { "B", "C", "对" }, questions.Select(q => q.Answer));
                // The caret-marked superscript comes back as 【sup|2】.
                Assert.Equal("面积为πr【sup|2】。", questions[0].Analysis);
                Assert.Equal(QuestionType.Judge, questions[2].QuestionType);
                // The scores add up to 100: two single-choice questions at 30 each and one
                // true/false question at 40.
                Assert.Equal(100, questions.Sum(q => q.Score));
            }
        }

        /// <summary>
        /// Each row changes one piece of Template1. For example, removing "【答案】ABC\n" leaves
        /// question 3 without an answer, and changing "4．" to "5．" breaks the numbering.
        /// </summary>
        [Theory]
        [InlineData("【答案】ABC\n", "", "缺少答案")]
        [InlineData("C．无形资产", "E．无形资产", "序号不连续")]
        [InlineData("二、多选题", "一、多选题", "重复的大题序号")]
        [InlineData("固定资产", "泄题资产", "敏感词“泄题”")]
        [InlineData("【答案】：对", "【答案】：对\n【答案部分】\n【答案部分】", "试卷读取失败")]
        [InlineData("4．会计主体", "5．会计主体", "题号不连续")]
        [InlineData("【答案】：对", "", "第 6 题缺少答案")]
        public void FaultsInAWordPaperAreReported(string find, string replace, string message)
        {
            using (StandIn standIn = new StandIn())
            {
                // The sensitive-word list is global, so it is cleared before and after, and only
                // "泄题" is checked here.
                GlobalData.ClearSensWord();
                GlobalData.AddSensWord("泄题");
                // The template is brought to "\n" first, so the find strings that contain "\n"
                // match.
                Papers.Result result = Papers.Parse(Papers.WriteDocx(standIn.Folder, "有错误的试卷.docx", Papers.Template1.Replace("\r\n", "\n").Replace(find, replace)));
                GlobalData.ClearSensWord();

                // A fault may come through OnError or only in the final Msg, and a null Msg counts
                // as "".
                IEnumerable<string> reported = result.Errors.Concat(new[] { result.Finished.Msg ?? "" });
                Assert.Contains(reported, m => m.Contains(message));
            }
        }

        private static string WriteXls(string folder, string name, params string[][] rows)
        {
            IWorkbook workbook = new HSSFWorkbook();
            ISheet sheet = workbook.CreateSheet();
            for (int r = 0; r < rows.Length; r++)
            {
                IRow row = sheet.CreateRow(r);
                for (int c = 0; c < rows[r].Length; c++)
                {
                    // Every cell, numbers included, is written as a string.
                    row.CreateCell(c).SetCellValue(rows[r][c]);
                }
            }
            string xls = Path.Combine(folder, name);
            using (FileStream fs = new FileStream(xls, FileMode.Create))
            {
                workbook.Write(fs);
            }
            return xls;
        }

        [Fact]
        public void AnExcelSheetLooksAheadToItsLastRowAndReportsARowWithoutAQuestionType()
        {
            using (StandIn standIn = new StandIn())
            {
                string[] header = { "序号", "题型", "标题", "分值", "参考答案", "解析", "选项A", "选项B" };
                List<string> errors = new List<string>();
                ReadBack(WriteXls(standIn.Folder, "没有题型.xls", header,
                    new[] { "-1", "单选题", "一、单选题", "2", "", "", "", "" },
                    new[] { "1", "", "没有题型的题目", "2", "A", "", "甲", "乙" }), errors);
                // The header is sheet row 1 and the section is row 2, so the question without a
                // type is reported as row 3.
                Assert.Contains(errors, m => m.Contains("第 \"3行\" 题型"));

                // A material section that ends the sheet: its stem looks ahead to the rows after it.
                errors.Clear();
                List<PaperQuestions> questions = ReadBack(WriteXls(standIn.Folder, "材料在最后.xls", header,
                    new[] { "-1", "单选题", "一、单选题", "2", "", "", "", "" },
                    new[] { "1", "单选题", "单选的题目", "", "A", "", "甲", "乙" },
                    new[] { "-2", "材料题", "二、材料题", "10", "", "", "", "" },
                    new[] { "-3", "材料题", "【材料1】材料的内容", "", "", "", "", "" },
                    new[] { "1", "单选题", "材料下的题目", "", "B", "", "甲", "乙" }), errors);
                Assert.Empty(errors);
                PaperQuestions last = questions.Last();
                // The question's own score is empty, so it takes the 10 from the material section
                // row above it.
                Assert.Equal(10, last.Score);
                Assert.Equal("【材料1】材料的内容", last.ParentQuestion.Title);
                Assert.Equal(QuestionType.Material, questions.Single(q => q.Title == "二、材料题").QuestionType);

                // A stem with no questions, followed by a stem whose next row is a question.
                errors.Clear();
                ReadBack(WriteXls(standIn.Folder, "空题干.xls", header,
                    new[] { "-1", "单选题", "一、单选题", "2", "", "", "", "" },
                    new[] { "-2", "单选题", "二、单选题", "2", "", "", "", "" },
                    new[] { "1", "单选题", "单选的题目", "", "A", "", "甲", "乙" }), errors);
                // Stem -1 is followed at once by stem -2, so it has no question.
                Assert.Contains(errors, m => m.Contains("题干下不存在题目"));
            }
        }

        [Fact]
        public void FullWidthConversionLeavesTabsAndLineBreaksAlone()
        {
            // Letters, digits and the space become their full-width forms (the space becomes
            // U+3000), while tab, CR and LF stay unchanged, and ToDBC reverses this.
            Assert.Equal("Ａ　１\t\r\n", StringUtils.ToSBC("A 1\t\r\n"));
            Assert.Equal("A 1\t\r\n", StringUtils.ToDBC("Ａ　１\t\r\n"));
        }
    }
}
