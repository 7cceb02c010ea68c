/*
 * Builds .docx test papers with NPOI from plain text and parses them with PaperParseThread,
 * gathering what its events report. WriteDocx turns each line into a paragraph, marking
 * caret-enclosed pieces as superscript runs and putting an 8×8 PNG where "[picture]" stands. Parse
 * sets up the thread with a pass score, a public paper and a Word upload, then blocks until
 * OnAllFinshed signals the event. The two templates are the papers the parse tests use, the second
 * keeping its answers in a trailing answer part.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using NPOI.XWPF.UserModel;
using QuaveDex.Business;
using QuaveDex.Entity;
using QuaveDex.Entity.Enum;
using QuaveDex.Entity.ThreadEventArgs;

namespace QuaveDex.Tests
{
    /// <summary>
    /// Writes test papers as .docx (one paragraph a line; "^x^" is a superscript run, "[picture]"
    /// a PNG) and runs them through PaperParseThread as FrMain starts it.
    /// </summary>
    public static class Papers
    {
        /// <summary>
        /// Five sections with scores per question, a picture in question 4, a material with its own
        /// sub-questions (question 5 sets its own 10 points), answers written both as "【答案】" and
        /// "【答案】：", and a B1 block of options shared by questions 7 and 8.
        /// </summary>
        public const string Template1 = @"一、单选题（每题20分）
1．下列属于流动资产的是（  ）。
A．固定资产
B．应收账款
C．无形资产
D．长期股权投资
【答案】B
【解析】应收账款属于流动资产。
2．企业会计核算的基础是（  ）。
A．收付实现制
B．权责发生制
C．历史成本
D．公允价值
【答案】B
二、多选题（每题20分）
3．下列属于会计要素的有（  ）。
A．资产
B．负债
C．利润
D．成本
【答案】ABC
【解析】成本不是会计要素。
三、判断题（每题5分）
4．会计主体一定是法律主体。[picture]
【答案】错
【解析】法律主体一定是会计主体，反之不一定。
四、材料分析题（每题5分）
【材料1】甲公司购入设备一台，价款10万元。
5．该设备应计入的科目是（10分）
A．固定资产
B．库存商品
【答案】A
【解析】：设备属于固定资产。
6．甲公司支付的价款为10万元。
【答案】：对
五、B1型题（每题5分）
（7～8题共用备选答案）
A．资产
B．负债
C．所有者权益
7．应收账款属于
【答案】A
【解析】应收账款是资产。
8．应付账款属于
【答案】B";

        /// <summary>
        /// The questions carry no answers. They are given after "【答案部分】" by question number, and
        /// the analysis of question 1 holds a superscript written with carets.
        /// </summary>
        public const string Template2 = @"一、单选题（每题30分）
1．圆的面积公式中半径的指数为（  ）。
A．1
B．2
C．3
D．4
2．下列数是质数的是（  ）。
A．4
B．6
C．7
D．9
二、判断题（每题40分）
3．0是自然数。
【答案部分】
1．【答案】B
【解析】面积为πr^2^。
2．【答案】C
3．【答案】对
【解析】按现行规定，0是自然数。";

        public static string WriteDocx(string folder, string name, string text)
        {
            XWPFDocument doc = new XWPFDocument();
            // The verbatim templates may hold "\r\n" or "\n" depending on the source file, so both
            // are brought to "\n" before splitting into lines.
            foreach (string line in text.Replace("\r\n", "\n").Split('\n'))
            {
                XWPFParagraph p = doc.CreateParagraph();
                // Parts at odd indexes lay between a pair of carets. For example, "面积为πr^2^。"
                // gives ["面积为πr", "2", "。"], and only "2" becomes superscript.
                string[] parts = line.Split('^');
                for (int i = 0; i < parts.Length; i++)
                {
                    // For example, "4．会计主体一定是法律主体。[picture]" splits into the text and "", and
                    // Interleave yields the text, null and "", so an empty run follows the
                    // picture.
                    foreach (string piece in parts[i].Split(new[] { "[picture]" }, StringSplitOptions.None).Interleave())
                    {
                        XWPFRun run = p.CreateRun();
                        if (piece == null)
                        {
                            // 9525 EMUs make one pixel at 96 dpi, so the picture is placed at 8×8
                            // pixels, the size of the bitmap Png draws.
                            run.AddPicture(new MemoryStream(Png()), (int)PictureType.PNG, "p.png", 9525 * 8, 9525 * 8);
                            continue;
                        }
                        run.SetText(piece);
                        if (i % 2 == 1)
                        {
                            // NPOI sets superscript through the property named Subscript, and the
                            // Paragraph stub reads it back from there.
                            run.Subscript = VerticalAlign.SUPERSCRIPT;
                        }
                    }
                }
            }
            string path = Path.Combine(folder, name);
            // FileMode.Create overwrites a paper of the same name, so a test can rewrite it.
            using (FileStream fs = new FileStream(path, FileMode.Create))
            {
                doc.Write(fs);
            }
            return path;
        }

        /// <summary>
        /// The pieces with a null between each two, where a picture stands.
        /// </summary>
        private static IEnumerable<string> Interleave(this string[] pieces)
        {
            for (int i = 0; i < pieces.Length; i++)
            {
                if (i > 0)
                {
                    yield return null;
                }
                yield return pieces[i];
            }
        }

        private static byte[] Png()
        {
            using (Bitmap bmp = new Bitmap(8, 8))
            using (MemoryStream ms = new MemoryStream())
            {
                bmp.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Progress adds the values from the question-analysis and Excel-save events, and the tests
        /// compare that sum.
        /// </summary>
        public class Result
        {
            public PaperParseAllFinshEventArgs Finished;
            public readonly List<string> Errors = new List<string>();
            public readonly List<string> Notes = new List<string>();
            public int Progress;
        }

        /// <summary>
        /// Parses a paper the way FrMain.StartPaperParseThread does and waits for the end.
        /// </summary>
        public static Result Parse(string file, PaperCategory category = PaperCategory.SimulationQuestions, double passScore = 60, List<Question> serverQuestions = null)
        {
            Result result = new Result();
            ManualResetEvent done = new ManualResetEvent(false);
            PaperParseThread thread = new PaperParseThread();
            thread.PassScore = passScore;
            thread.UploadNotice = "公开上传：";
            // The handlers run on the parse thread, so the lists are locked while the test thread
            // may also touch the result.
            thread.OnOutInfo += (s, e) => { lock (result) result.Notes.Add(e.Msg); };
            thread.OnError += (s, e) => { lock (result) result.Errors.Add(e.Msg); };
            thread.OnPaperQuestionAnalysisFinshed += (v, m) => result.Progress += v;
            thread.OnSaveExcelFinshed += (v, m) => result.Progress += v;
            // Finished is set before the event is signalled, so it is visible once WaitOne
            // returns.
            thread.OnAllFinshed += (s, e) => { result.Finished = e; done.Set(); };
            thread.Start(new PaperParsePara
            {
                FileFullName = file,
                IsCheckQuestionNo = true,
                PaperType = PaperType.Public,
                Paper = new Paper { PaperName = Path.GetFileNameWithoutExtension(file) },
                PaperCategory = category,
                UploadPaperType = UploadPaperType.Word,
                ServerQuestionList = serverQuestions ?? new List<Question>()
            });
            // If the thread doesn't finish within 60 seconds, the result comes back with Finished
            // still null.
            done.WaitOne(60000);
            return result;
        }
    }
}
