/*
 * Uploads one paper file on a background thread as a multipart/form-data POST built by hand. The
 * body holds an args text field and then the file, which is streamed in 8 KB chunks with progress
 * events. The JSON reply is read into a ServiceResult, and OnFinsh reports success only for
 * StatusCode 200. If the run throws, the exception is logged and reported through OnError instead
 * of OnFinsh.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using QuaveDex.Entity;
using QuaveDex.Entity.ThreadEventArgs;
using QuaveDex.Services;
using QuaveDex.Utilities;

namespace QuaveDex.Business
{
    /// <summary>
    /// 说明：在后台线程中以 multipart/form-data 上传试卷文件和试卷信息
    /// </summary>
    public class UploadThread
    {
        #region Event
        /// <summary>
        /// 输出信息（信息，原因，是否结束）
        /// </summary>
        public event Action<string, string, bool> OnOutInfo;

        /// <summary>
        /// 上传结束（试卷类型，是否成功）
        /// </summary>
        public event Action<PaperType, bool> OnFinsh;

        /// <summary>
        /// 上传进度（进度增量，提示），全部增量之和为 int.MaxValue
        /// </summary>
        public event Action<int, string> OnUpdateProgress;

        public event EventHandler<UploadThreadOnErrorEventArgs> OnError;
        #endregion

        public Thread uploadThread;

        public void Start(UploadThreadPara para)
        {
            uploadThread = new Thread(new ParameterizedThreadStart(Upload));
            uploadThread.Name = "UploadThread";
            uploadThread.IsBackground = true;
            uploadThread.Start(para);
        }

        private void Upload(object obj)
        {
            UploadThreadPara para = (UploadThreadPara)obj;
            try
            {
                string fileName = Path.GetFileName(para.UploadFullName);
                if (OnOutInfo != null)
                {
                    OnOutInfo(string.Format("开始上传 {0}。", fileName), "", false);
                }
                string boundary = "----QuaveDex" + DateTime.Now.Ticks.ToString("x");
                // head holds the args part followed by the headers of the file part. para.Args is
                // inserted exactly as given, and the file name goes into the filename parameter.
                byte[] head = Encoding.UTF8.GetBytes(string.Format(
                    "--{0}\r\nContent-Disposition: form-data; name=\"args\"\r\n\r\n{1}\r\n--{0}\r\nContent-Disposition: form-data; name=\"file\"; filename=\"{2}\"\r\nContent-Type: application/octet-stream\r\n\r\n",
                    boundary, para.Args, fileName));
                byte[] tail = Encoding.UTF8.GetBytes(string.Format("\r\n--{0}--\r\n", boundary));

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(para.Url);
                request.Method = "POST";
                // 300000 ms is five minutes.
                request.Timeout = 300000;
                request.ContentType = "multipart/form-data; boundary=" + boundary;
                using (FileStream fs = new FileStream(para.UploadFullName, FileMode.Open, FileAccess.Read))
                {
                    // ContentLength must equal the bytes written below, head plus file plus tail,
                    // or the request fails.
                    request.ContentLength = head.Length + fs.Length + tail.Length;
                    using (Stream stream = request.GetRequestStream())
                    {
                        stream.Write(head, 0, head.Length);
                        byte[] buffer = new byte[8192];
                        long sent = 0;
                        int reported = 0;
                        int read;
                        while ((read = fs.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            stream.Write(buffer, 0, read);
                            sent += read;
                            // Progress is scaled so the increments add up to int.MaxValue, and
                            // long arithmetic keeps sent times int.MaxValue from overflowing.
                            // Example: a 16384-byte file gives 1073741823 after the first chunk
                            // and an increment of 1073741824 after the second. An empty file skips
                            // the loop, so there is no division by zero and no progress event.
                            int progress = (int)(sent * int.MaxValue / fs.Length);
                            if (OnUpdateProgress != null)
                            {
                                // Only the difference since the last report is sent, so
                                // subscribers add the increments up. reported is updated even when
                                // nobody subscribes.
                                OnUpdateProgress(progress - reported, "正在上传。");
                            }
                            reported = progress;
                        }
                        stream.Write(tail, 0, tail.Length);
                    }
                }

                // ReadResponse sends the request and throws WebException on an error status. An
                // empty body deserializes to null, which counts as failure.
                ServiceResult res = JsonConvert.DeserializeObject<ServiceResult>(HttpUtils.ReadResponse(request));
                if (OnFinsh != null)
                {
                    OnFinsh(para.PaperType, res != null && res.StatusCode == 200);
                }
            }
            catch (Exception ex)
            {
                Logger.Error("试卷上传失败。", ex);
                if (OnError != null)
                {
                    OnError(this, new UploadThreadOnErrorEventArgs() { Msg = "试卷上传失败。", Exception = ex });
                }
            }
        }
    }
}
