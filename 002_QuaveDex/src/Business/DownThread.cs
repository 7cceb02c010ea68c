/*
 * Downloads one URL to a file path on a named background thread, then shows the result to the user
 * in a message box titled with the file name taken from the save path. Any exception from
 * HttpUtils.OnlyDownFile is shown as an error box and logged. Nothing is rethrown, so the caller
 * learns the outcome only through that message.
 */
using System;
using System.Threading;
using QuaveDex.Utilities;
using System.IO;
using System.Windows.Forms;
namespace QuaveDex.Business
{
    public class DownThread
    {
        private Thread workThread;
        private string url = string.Empty;
        private string fileSavePath = string.Empty;

        /// <summary>
        /// 构造THREAD
        /// </summary>
        /// <param name="url"></param>
        /// <param name="fileSavePath"></param>
        public DownThread(string url, string fileSavePath)
        {
            this.url = url;
            this.fileSavePath = fileSavePath;
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        public void DownFile()
        {
            string fileName = Path.GetFileName(fileSavePath);
            try
            {
                HttpUtils.OnlyDownFile(url, fileSavePath);
                MsgBoxHelper.ShowOkBox(string.Format("{0} 文件下载成功！", fileName)
                , "下载提示", MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                MsgBoxHelper.ShowOkBox(string.Format("{0} 文件下载失败，请重试！", fileName)
                    , "下载提示", MessageBoxIcon.Error);
                Logger.Error("DownThread", ex);
            }
        }

        public void Start()
        {
            // Each Start call creates and runs a new thread, and workThread keeps only the latest
            // one.
            workThread = new Thread(new ThreadStart(DownFile));
            workThread.Name = "DownThread";
            // A background thread does not keep the process alive, so closing the application can
            // cut a download short.
            workThread.IsBackground = true;
            workThread.Start();
        }
    }
}
