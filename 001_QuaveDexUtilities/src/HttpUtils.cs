/*
 * Wraps HttpWebRequest and WebClient for three jobs: form GET or POST calls that return the body
 * as UTF-8 text, plain file downloads, and opening a URL through the shell. GetHttpResponse builds
 * the request and passes it to ReadResponse, which also serves callers that build their own
 * request. Only the browser helper catches errors; it logs them through Logger.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;

namespace QuaveDex.Utilities
{
    public class HttpUtils
    {
        /// <summary>
        /// 请求地址并返回回复的文字。postData 为空时用 GET，否则以表单 POST 发送 postData。
        /// </summary>
        /// <param name="url">地址</param>
        /// <param name="postData">表单数据，如 name=a&amp;pwd=b</param>
        /// <returns>回复的文字</returns>
        public static string GetHttpResponse(string url, string postData)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            // Timeout is in milliseconds, so 30000 is 30 seconds.
            request.Timeout = 30000;
            if (!string.IsNullOrEmpty(postData))
            {
                byte[] data = Encoding.UTF8.GetBytes(postData);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                // ContentLength is the UTF-8 byte count, not the character count, because each
                // Chinese character takes three bytes. It has to be set before GetRequestStream is
                // called.
                request.ContentLength = data.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
            }
            return ReadResponse(request);
        }

        /// <summary>
        /// 发出请求并返回回复的文字（UTF-8）
        /// </summary>
        public static string ReadResponse(WebRequest request)
        {
            // GetResponse throws WebException for error status codes. The body is decoded as UTF-8
            // whatever charset the server declares.
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// 下载文件到 savePath
        /// </summary>
        public static void OnlyDownFile(string url, string savePath)
        {
            using (WebClient client = new WebClient())
            {
                client.DownloadFile(url, savePath);
            }
        }

        /// <summary>
        /// 用系统默认浏览器打开地址；没有浏览器时记入日志
        /// </summary>
        public static void OpenUrlByBrower(string url)
        {
            try
            {
                // Failures are logged and not rethrown, so callers get no signal. Nothing is
                // written while Logger.LogFilePath is unset.
                Process.Start(url);
            }
            catch (Exception ex)
            {
                Logger.Error("打开网页失败：" + url, ex);
            }
        }
    }
}
