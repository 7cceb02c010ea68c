/*
 * Runs the software update on a background thread: it may first ask the user with a yes/no box,
 * then starts Update.exe from the application's startup folder with the server project's update
 * URL and exits the application. Start must receive an UpdateThreadPara, because BeginUpdate casts
 * its argument to that type, and any exception inside the update steps is logged rather than
 * rethrown.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using QuaveDex.Entity;
using QuaveDex.Services;
using QuaveDex.Utilities;

namespace QuaveDex.Business
{
    public class UpdateThread
    {
        #region update

        /// <summary>
        /// Holds the thread created by the latest Start call; each call replaces it.
        /// </summary>
        public System.Threading.Thread updateThread;
        /// <summary>
        /// 构造函数
        /// </summary>
        public UpdateThread()
        {
        }

        /// <summary>
        /// 开始线程
        /// </summary>
        public void Start(Object para)
        {
            updateThread = new System.Threading.Thread(new ParameterizedThreadStart(BeginUpdate));
            updateThread.Name = "updateThread";
            // A background thread does not keep the process alive after the application exits.
            updateThread.IsBackground = true;
            updateThread.Start(para);
        }

        /// <summary>
        /// 开始查询
        /// </summary>
        private void BeginUpdate(object obj)
        {
            // The cast happens before the try block, so an argument of another type throws here
            // instead of being logged.
            UpdateThreadPara para = (UpdateThreadPara)obj;
            bool IsNeedConfrim = para.IsNeedConfrim;
            ServerProject serverProject = para.ServerProject;
            try
            {
                if (IsNeedConfrim)
                {
                    DialogResult dr = MsgBoxHelper.ShowYesNoBox("当前程序有更新，是否更新？", "提示", MessageBoxIcon.Asterisk);
                    // Any answer other than Yes leaves the application running and starts nothing.
                    if (dr == DialogResult.Yes)
                    {
                        //启动外部进程升级
                        StartUpdateExe(serverProject);
                        //程序退出
                       Application.Exit();

                    }
                }
                else
                {
                    //启动外部进程升级
                    StartUpdateExe(serverProject);
                    //程序退出
                   Application.Exit();
                   
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 启动升级程序
        /// </summary>
        private void StartUpdateExe(ServerProject serverProject)
        {
            string mainAppPath = Application.StartupPath;
            string updateUrl = serverProject.UpdateUrl;
            // The update URL is passed as the only command-line argument of the update program.
            Process.Start(mainAppPath + "//Update.exe", updateUrl);
        }
        #endregion
    }
}
