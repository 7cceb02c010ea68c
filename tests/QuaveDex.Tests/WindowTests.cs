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
        private static object Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        private static void SetField(object target, string name, object value)
        {
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }

        private static void Call(object target, string name)
        {
            target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, null);
        }

        /// <summary>
        /// Pumps the form's messages until the condition holds, so BeginInvoke'd work runs.
        /// </summary>
        private static void PumpUntil(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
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
                    SetField(closing, "_uploadType", UploadType.Partner);
                    SetField(closing, "_listBoxHistory", new ListBoxHistory
                    {
                        NormalSelectExamID = "11", NormalSelectSubjectID = "1102", CPSelectExamID = "20", CPSelectSubjectID = "2001"
                    });
                    Call(closing, "SaveUserSeletedItems");
                }

                using (FrMain starting = new FrMain())
                {
                    IntPtr handle = starting.Handle;
                    AppInitThread init = new AppInitThread();
                    init.OnGetUserSelectedItemsFinshed += new EventHandler<UserSelectedItemsEventArgs>(starting.RestoreUserSelected);
                    init.Start(Program.CreateInitThreadPara());
                    init.initThread.Join();
                    PumpUntil(() => (UploadType)Field(starting, "_uploadType") == UploadType.Partner);

                    ListBoxHistory history = (ListBoxHistory)Field(starting, "_listBoxHistory");
                    Assert.Equal(UploadType.Partner, Field(starting, "_uploadType"));
                    Assert.Equal("1102", history.NormalSelectSubjectID);
                    Assert.Equal("20", history.CPSelectExamID);
                }
                System.IO.File.Delete(AppConfig.LatestExamFullPath);
            }
        }

        [Fact]
        public void AboutShowsTheAssemblyVersion()
        {
            string version = typeof(FrMain).Assembly.GetName().Version.ToString();
            using (FrmAbout about = new FrmAbout())
            {
                Assert.Contains(about.Controls.OfType<Label>(), l => l.Text.Contains(version));
            }
        }
    }
}
