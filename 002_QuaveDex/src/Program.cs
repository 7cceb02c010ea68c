/*
 * Starts the uploader. It sets the log path, creates the main form and forces its handle, then
 * starts the init thread, whose five completion events feed the form. Next it starts the update
 * check, whose result is marshalled to the UI thread with BeginInvoke on the form, and finally it
 * runs the message loop.
 */
using System;
using System.Windows.Forms;
using QuaveDex.Business;
using QuaveDex.Core;
using QuaveDex.Entity;
using QuaveDex.Entity.ThreadEventArgs;
using QuaveDex.Services;
using QuaveDex.Utilities;

namespace QuaveDex
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Logger.LogFilePath = AppConfig.LogFilePath;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            FrMain frMain = new FrMain();
            // The handlers BeginInvoke on the form, so its handle must exist before the threads
            // report.
            IntPtr handle = frMain.Handle;

            // All handlers are attached before Start, so a fast worker cannot finish before anyone
            // is listening.
            AppInitThread initThread = new AppInitThread();
            initThread.OnGetPublicExamFinshed += new EventHandler<PublicExamEventArgs>(frMain.InitPublicExam);
            initThread.OnGetPublicItemsFinshed += new EventHandler<PublicItemsEventArgs>(frMain.InitPublicItems);
            initThread.OnGetCPExamFinshed += new EventHandler<CPExamEventArgs>(frMain.InitCPExam);
            initThread.OnGetPrivateExamFinshed += new EventHandler<PrivateExamEventArgs>(frMain.InitPrivateExam);
            initThread.OnGetUserSelectedItemsFinshed += new EventHandler<UserSelectedItemsEventArgs>(frMain.RestoreUserSelected);
            // The URLs are fixed from the login state read at this point; a later login does not
            // change this parameter.
            initThread.Start(CreateInitThreadPara());

            CheckUpdateThread updateThread = new CheckUpdateThread();
            // The event comes on the worker thread; the form's handler shows its question on the UI
            // thread.
            updateThread.OnCheckUpdateFinshed += (hasNewVersion, serverProject) =>
                frMain.BeginInvoke(new QuaveDex.Business.Action<bool, ServerProject>(frMain.CheckUpdateFinshed), hasNewVersion, serverProject);
            updateThread.Start();

            // BeginInvoke calls made before this point are posted to the form's handle and run
            // once the loop starts.
            Application.Run(frMain);
        }

        /// <summary>
        /// 启动时要下载的地址；合作考试只在已登录时下载
        /// </summary>
        public static InitThreadPara CreateInitThreadPara()
        {
            // An empty or null user id leaves CPExamUrl null.
            string userId = UserInfoInstance.Instance.UserID;
            return new InitThreadPara()
            {
                PublicExamUrl = PaperUploadService.GetPublicExamUrl(),
                PublicItemUrl = PaperUploadService.GetPublicItemUrl(),
                CPExamUrl = string.IsNullOrEmpty(userId) ? null : PaperUploadService.GetCPExamUrl(userId)
            };
        }
    }
}
