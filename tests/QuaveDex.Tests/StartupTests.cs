using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QuaveDex.Business;
using QuaveDex.Entity;
using QuaveDex.Entity.Enum;
using QuaveDex.Entity.ThreadEventArgs;
using Xunit;

namespace QuaveDex.Tests
{
    public class StartupTests
    {
        /// <summary>
        /// Holds the arguments of each finished event; a field stays null if its event never fired.
        /// </summary>
        private class Loaded
        {
            public PublicExamEventArgs PublicExam;
            public PublicItemsEventArgs PublicItems;
            public PrivateExamEventArgs PrivateExam;
            public UserSelectedItemsEventArgs Selected;
        }

        /// <summary>
        /// Runs the startup loading the way Program.Main starts it and waits for it to end.
        /// </summary>
        private static Loaded RunInit()
        {
            Loaded loaded = new Loaded();
            AppInitThread init = new AppInitThread();
            // All handlers are attached before Start, because an event raised before a handler is
            // added never reaches that handler.
            init.OnGetPublicExamFinshed += (s, e) => loaded.PublicExam = e;
            init.OnGetPublicItemsFinshed += (s, e) => loaded.PublicItems = e;
            init.OnGetPrivateExamFinshed += (s, e) => loaded.PrivateExam = e;
            init.OnGetUserSelectedItemsFinshed += (s, e) => loaded.Selected = e;
            init.Start(Program.CreateInitThreadPara());
            // Join waits for the init thread to end, and the assertions count on every event
            // having fired by then.
            init.initThread.Join();
            return loaded;
        }

        [Fact]
        public void ServerExamsCarryInitialsAndAnExamWithoutSubjectIsDropped()
        {
            using (new StandIn())
            {
                Loaded loaded = RunInit();

                ExamInfomation info = loaded.PublicExam.ExamInfo;
                // Three exams must remain, and 计算机等级考试 must be missing; by the test's name, that
                // is the exam without a subject.
                Assert.Equal(3, info.Exams.Count);
                Assert.Equal("ZYYS", info.Exams.Single(e => e.ExamName == "执业药师").PinYin);
                Assert.DoesNotContain(info.Exams, e => e.ExamName == "计算机等级考试");
                Assert.Contains(loaded.PublicItems.PublicItems, i => i.SubjectID == "1001" && i.ItemName == "模拟试题");
                // The server list is also written into the PulicExamInfo setting, and that saved
                // copy is what the fallback reads later.
                Assert.Contains("初级会计职称", Properties.Settings.Default.PulicExamInfo);
            }
        }

        [Fact]
        public void EmptyServerListFallsBackToTheSavedListElseTheBundledOne()
        {
            // The served data is edited so that Exams is an empty array, which forces the fallback
            // path.
            using (new StandIn(data => data["Exams"] = new JArray()))
            {
                // With the saved list emptied, the result must come from the bundled list, whose
                // first exam is 会计从业资格.
                Properties.Settings.Default.PulicExamInfo = "";
                ExamInfomation bundled = RunInit().PublicExam.ExamInfo;
                Assert.Equal("会计从业资格", bundled.Exams[0].ExamName);
                Assert.Equal("ZYYS", bundled.Exams.Single(e => e.ExamName == "执业药师").PinYin);

                // Once a one-exam list is saved, the second RunInit must return exactly that list,
                // so the saved list takes precedence over the bundled one.
                Properties.Settings.Default.PulicExamInfo = JsonConvert.SerializeObject(new ExamInfomation
                {
                    Exams = { new Exam { ExamID = "9", ExamName = "上次保存的考试" } }
                });
                Assert.Equal("上次保存的考试", RunInit().PublicExam.ExamInfo.Exams.Single().ExamName);
            }
        }

        [Fact]
        public void PrivateHistoryAndLastSelectionsAreReadFromTheCacheFiles()
        {
            using (new StandIn())
            {
                // Writes a private history to the cache path that the init thread reads.
                File.WriteAllText(AppConfig.PrivateExamFullPath, JsonConvert.SerializeObject(new PrivateExamInfo
                {
                    Exams = new[] { "自考英语" },
                    Subjects = new[] { new PrivateSubject { ExamName = "自考英语", Name = "阅读" } }
                }));
                File.WriteAllText(AppConfig.LatestExamFullPath, JsonConvert.SerializeObject(new UserSelectedItems
                {
                    SelectedExam = "10", SelectedSubject = "1001", CustomExam = "自考英语", IsCustomChecked = true, OnUploadType = UploadType.Normal
                }));

                Loaded loaded = RunInit();
                Assert.True(loaded.PrivateExam.IsSucess);
                Assert.Equal("阅读", loaded.PrivateExam.PrivateExams.Subjects.Single().Name);
                Assert.Equal("1001", loaded.Selected.SelectedInfo.SelectedSubject);
                Assert.True(loaded.Selected.SelectedInfo.IsCustomChecked);

                // A damaged history is reported as a failure rather than as an empty list.
                File.WriteAllText(AppConfig.PrivateExamFullPath, "{ not json");
                // With no last-selection file, SelectedInfo is expected to be null rather than an
                // empty object.
                File.Delete(AppConfig.LatestExamFullPath);
                loaded = RunInit();
                Assert.False(loaded.PrivateExam.IsSucess);
                Assert.Null(loaded.Selected.SelectedInfo);
                // Removes the damaged history so later tests do not read it.
                File.Delete(AppConfig.PrivateExamFullPath);
            }
        }
    }
}
