/*
 * Drives FrMain and FrmAbout through their private members, which it reaches by reflection using
 * Field, SetField and Call. One test saves selections from a closing FrMain, then restores them
 * into a new one through AppInitThread and RestoreUserSelected. Another works the upload form's
 * validation using the category combo and the pass score, and collects the shown messages from
 * Dialogs. The last checks that About shows the assembly version. Both the restore and the exam
 * fill reach the form later, so PumpUntil runs the message loop until the expected state appears
 * or 10 seconds pass.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QuaveDex.Business;
using QuaveDex.Entity;
using QuaveDex.Entity.Enum;
using QuaveDex.Entity.ThreadEventArgs;
using Xunit;

namespace QuaveDex.Tests
{
    public class WindowTests
    {
        /// <summary>
        /// If no non-public instance field has that name, GetField returns null and the call throws
        /// a NullReferenceException.
        /// </summary>
        private static object Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        private static void SetField(object target, string name, object value)
        {
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }

        private static object Call(object target, string name, params object[] args)
        {
            // Event handlers such as lblTabPulic_Click are called with null, null as their two
            // arguments.
            return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        /// <summary>
        /// Pumps the form's messages until the condition holds, so BeginInvoke'd work runs.
        /// </summary>
        private static void PumpUntil(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // The 10-second limit keeps the loop from hanging; if the condition is never met, the
            // assertions that follow fail.
            while (!condition() && watch.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
            }
        }

        [Fact]
        public void SelectionsSavedOnCloseComeBackAtTheNextStart()
        {
            using (new StandIn())
            {
                using (FrMain closing = new FrMain())
                {
                    // Sets the state as if the user had chosen Partner and these selections, then
                    // saves it. The saved file is AppConfig.LatestExamFullPath, which is deleted
                    // at the end of the test.
                    SetField(closing, "_uploadType", UploadType.Partner);
                    SetField(closing, "_listBoxHistory", new ListBoxHistory
                    {
                        NormalSelectExamID = "11", NormalSelectSubjectID = "1102", CPSelectExamID = "20", CPSelectSubjectID = "2001"
                    });
                    Call(closing, "SaveUserSeletedItems");
                }

                using (FrMain starting = new FrMain())
                {
                    // Reading Handle creates the window handle, which BeginInvoke needs before it
                    // can queue work onto the form.
                    IntPtr handle = starting.Handle;
                    AppInitThread init = new AppInitThread();
                    init.OnGetUserSelectedItemsFinshed += new EventHandler<UserSelectedItemsEventArgs>(starting.RestoreUserSelected);
                    init.Start(Program.CreateInitThreadPara());
                    init.initThread.Join();
                    // Pumps until RestoreUserSelected's queued work has set the upload type back
                    // to Partner.
                    PumpUntil(() => (UploadType)Field(starting, "_uploadType") == UploadType.Partner);

                    ListBoxHistory history = (ListBoxHistory)Field(starting, "_listBoxHistory");
                    Assert.Equal(UploadType.Partner, Field(starting, "_uploadType"));
                    Assert.Equal("1102", history.NormalSelectSubjectID);
                    Assert.Equal("20", history.CPSelectExamID);
                }
                // Removes the saved selection so that other tests start with no last selection.
                System.IO.File.Delete(AppConfig.LatestExamFullPath);
            }
        }

        [Fact]
        public void TheUploadFormRefusesAnUnchosenCategoryAndAPassScoreThatIsNotANumber()
        {
            using (new StandIn())
            using (FrMain main = new FrMain())
            using (Dialogs dialogs = new Dialogs())
            {
                main.Show();
                // The window opens on 私有上传; 公开上传 puts --请选择-- before the server's categories.
                Call(main, "lblTabPulic_Click", null, null);
                // Set before loading so the filled lists start on exam 10 and subject 1001. The
                // pump then waits until category 102 appears. Both settings are cleared afterwards
                // so they do not carry into other tests.
                Properties.Settings.Default.PreExam = "10";
                Properties.Settings.Default.PreSubject = "1001";
                AppInitThread init = new AppInitThread();
                init.OnGetPublicExamFinshed += new EventHandler<PublicExamEventArgs>(main.InitPublicExam);
                init.Start(Program.CreateInitThreadPara());
                init.initThread.Join();
                ComboBox paperType = (ComboBox)Field(main, "cmbPaperType");
                PumpUntil(() => paperType.Items.Cast<SubjectItem>().Any(i => i.ItemID == "102"));
                Properties.Settings.Default.PreExam = Properties.Settings.Default.PreSubject = "";
                ((TextBox)Field(main, "txtPaperName")).Text = "期中试卷";
                ((TextBox)Field(main, "txtPaperYear")).Text = "2024";
                TextBox passScore = (TextBox)Field(main, "txtPassingScore");
                passScore.Text = "60a";
                // Each call builds a fresh paper with CreateOnePaper, so it picks up the current
                // text boxes.
                Func<bool> validate = () => (bool)Call(main, "ValidateAndGetPaperInfo", main.CreateOnePaper());

                Assert.Equal("--请选择--", paperType.Text);
                // The first attempt fails on the unchosen category, and the second fails on the
                // pass score "60a". "59.5" passes, so a decimal score is accepted.
                Assert.False(validate());
                paperType.Text = "模拟试题";
                Assert.False(validate());
                passScore.Text = "59.5";
                Assert.True(validate());

                // 私有上传 of a subject without an allowed category falls back to 模拟试题, which uploads.
                Call(main, "lblTabPrivte_Click", null, null);
                // Binds exam 11 and subject 1102, whose categories fall back to 模拟试题.
                Call(main, "BindListBox", "11", "1102");
                Assert.Equal("模拟试题", paperType.Text);
                Assert.True(validate());
                // Exactly two messages must be shown, in order: the category error, then the
                // pass-score format error. The passing validations show none.
                Assert.Equal(new[] { "请选择试卷类别！", Properties.InfoResource.PAPER_PASS_SCORE_FORMTER_ERROR }, dialogs.Shown);
            }
        }

        [Fact]
        public void AboutShowsTheAssemblyVersion()
        {
            // The version is read from FrMain's assembly, and some Label on About must contain it.
            string version = typeof(FrMain).Assembly.GetName().Version.ToString();
            using (FrmAbout about = new FrmAbout())
            {
                Assert.Contains(about.Controls.OfType<Label>(), l => l.Text.Contains(version));
            }
        }
    }
}
