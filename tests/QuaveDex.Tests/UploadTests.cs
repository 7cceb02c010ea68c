using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QuaveDex.Business;
using QuaveDex.Core;
using QuaveDex.Entity;
using QuaveDex.Services;
using Xunit;

namespace QuaveDex.Tests
{
    public class UploadTests
    {
        private class Outcome
        {
            /// <summary>
            /// Finished stays null if OnFinsh never fires; Progress sums every step the thread
            /// reports.
            /// </summary>
            public bool? Finished;
            public Exception Error;
            public long Progress;
        }

        private static Outcome Upload(string url, string file, string args)
        {
            Outcome outcome = new Outcome();
            ManualResetEvent done = new ManualResetEvent(false);
            UploadThread thread = new UploadThread();
            thread.OnUpdateProgress += (v, m) => outcome.Progress += v;
            thread.OnFinsh += (t, ok) => { outcome.Finished = ok; done.Set(); };
            thread.OnError += (s, e) => { outcome.Error = e.Exception; done.Set(); };
            thread.Start(new UploadThreadPara { PaperType = PaperType.Public, UploadFullName = file, Url = url, Args = args });
            // The wait gives up after 60 seconds; if neither event has fired by then, both
            // Finished and Error are still null.
            done.WaitOne(60000);
            return outcome;
        }

        /// <summary>
        /// ExamID and SubjectID carry names while TrueExamID and TrueSubjectID carry IDs; for a
        /// plain upload IsMerge is 0 and MergeID is empty.
        /// </summary>
        private static string Args(string userId, int isMerge = 0, string mergeId = "")
        {
            return new JObject
            {
                { "Base64Name", userId }, { "ExamID", "初级会计职称" }, { "TrueExamID", "10" }, { "SubjectID", "初级会计实务" },
                { "TrueSubjectID", "1001" }, { "ItemID", "102" }, { "IsMerge", isMerge }, { "MergeID", mergeId }
            }.ToString(Formatting.None);
        }

        [Fact]
        public void AParsedPaperReachesTheServerWholeAndItsNameThenCountsAsARepeat()
        {
            using (StandIn standIn = new StandIn())
            {
                // WriteDocx writes Template2 as a .docx, and Parse produces the .xls named by
                // UploadFileName, which is the file that gets uploaded.
                Papers.Result parsed = Papers.Parse(Papers.WriteDocx(standIn.Folder, "期中试卷.docx", Papers.Template2));
                string file = parsed.Finished.UploadFileName;

                Outcome outcome = Upload(PaperUploadService.GetUploadUrl(), file, Args("u1001"));

                Assert.True(outcome.Finished);
                // The reported steps must add up to exactly int.MaxValue for a finished upload.
                Assert.Equal(int.MaxValue, outcome.Progress);
                // The first upload is stored under the paper ID p1.
                string stored = Path.Combine(standIn.StorePath, "p1");
                Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(Path.Combine(stored, "期中试卷.xls")));
                Assert.Equal("1001", (string)JObject.Parse(File.ReadAllText(Path.Combine(stored, "args.json")))["TrueSubjectID"]);

                // The same user, subject, item and paper name count as a repeat; the same name
                // from u2001 does not.
                ServiceResult repeat = JsonConvert.DeserializeObject<ServiceResult>(PaperUploadService.CheckChapterNew("u1001", "初级会计实务", "102", "期中试卷"));
                Assert.True(repeat.Data["IsRepeat"].ToObject<bool>());
                ServiceResult otherUser = JsonConvert.DeserializeObject<ServiceResult>(PaperUploadService.CheckChapterNew("u2001", "初级会计实务", "102", "期中试卷"));
                Assert.False(otherUser.Data["IsRepeat"].ToObject<bool>());
            }
        }

        [Fact]
        public void AMergeUploadListsTheQuestionsThatRepeatTheUploadedPaper()
        {
            using (StandIn standIn = new StandIn())
            using (FrMain main = new FrMain())
            {
                // The uploading user u1001 is set as the current user for the merge steps and
                // reset at the end of the test.
                UserInfoInstance.Instance = new UserInfo { UserID = "u1001" };
                Papers.Result first = Papers.Parse(Papers.WriteDocx(standIn.Folder, "第一章.docx", Papers.Template2));
                Assert.True(Upload(PaperUploadService.GetUploadUrl(), first.Finished.UploadFileName, Args("u1001")).Finished);

                // FrMain reads the merge target's questions from the node checked in its tree.
                TreeView tree = (TreeView)typeof(FrMain).GetField("treeView1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
                // The node's Name, p1, is the ID the first upload was stored under.
                tree.Nodes.Add(new TreeNode { Name = "p1", Text = "第一章" });
                tree.SelectedNode = tree.Nodes[0];
                List<Question> serverQuestions = (List<Question>)typeof(FrMain).GetMethod("GetServerQuestions", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, null);
                // Three questions are expected back from the stored first paper.
                Assert.Equal(3, serverQuestions.Count);

                // Both papers come from Template2, so each of the three server questions should
                // produce one 与合并试卷的第 note.
                Papers.Result merged = Papers.Parse(Papers.WriteDocx(standIn.Folder, "第一章补充.docx", Papers.Template2), serverQuestions: serverQuestions);
                Assert.Equal(3, merged.Notes.Count(n => n.Contains("与合并试卷的第")));
                // Setting IsMerge to 1 with MergeID p1 stores the file as merge1.xls inside p1's
                // folder.
                Assert.True(Upload(PaperUploadService.GetUploadUrl(), merged.Finished.UploadFileName, Args("u1001", 1, "p1")).Finished);
                Assert.True(File.Exists(Path.Combine(standIn.StorePath, "p1", "merge1.xls")));
                // Resets the user so that later tests do not run as u1001.
                UserInfoInstance.Instance = new UserInfo();
            }
        }

        [Fact]
        public void AnUnreachableServerEndsInOnError()
        {
            using (StandIn standIn = new StandIn())
            {
                string file = Path.Combine(standIn.Folder, "a.xls");
                File.WriteAllText(file, "x");
                // Nothing listens on a port that was just freed, so the upload must end in OnError
                // with a WebException, and OnFinsh must never fire.
                Outcome outcome = Upload(string.Format("http://127.0.0.1:{0}/api/Paper/Upload", StandIn.FreePort()), file, Args("u1001"));

                Assert.Null(outcome.Finished);
                Assert.IsAssignableFrom<System.Net.WebException>(outcome.Error);
            }
        }
    }
}
