using System;
using System.Threading;
using System.Reflection;
using QuaveDex.Utilities;
using Newtonsoft.Json;
using QuaveDex.Services;

namespace QuaveDex.Business
{
    /// <summary>
    /// 说明：检查新版本
    /// </summary>
    public class CheckUpdateThread
    {
        /// <summary>
        /// 委托 - 检查更新完成
        /// </summary>
        private Action<bool, QuaveDex.Services.ServerProject> CheckUpdateFinshedEvent;

        /// <summary>
        /// 事件 - 检查更新完成
        /// </summary>
        public event Action<bool, QuaveDex.Services.ServerProject> OnCheckUpdateFinshed
        {
            add { CheckUpdateFinshedEvent += value; }
            remove { CheckUpdateFinshedEvent -= value; }
        }

        /// <summary>
        /// 检查更新线程
        /// </summary>
        public Thread updateThread;

        /// <summary>
        /// 构造函数 - 检查更新
        /// </summary>
        public CheckUpdateThread() { }

        /// <summary>
        /// 开启线程
        /// </summary>
        public void Start()
        {
            updateThread = new Thread(CheckUpdate);
            updateThread.Name = "CheckUpdateThread";
            // A background thread lets the process exit without waiting for a slow version
            // request.
            updateThread.IsBackground = true;
            updateThread.Start();
        }
        
        /// <summary>
        /// 检查更新线程
        /// </summary>
        public void CheckUpdate()
        {
            string LocalVersion = ReadLocalEdition();
            QuaveDex.Services.ServerProject ServerProject = ReadServerEdition();
            // When the server read fails, an empty ServerProject is compared, so the result
            // depends on how CompareEdition treats its missing Version.
            bool hasNewVersion = StringUtils.CompareEdition(LocalVersion, ServerProject.Version);
            if(this.CheckUpdateFinshedEvent != null)
            {
                // The handler runs on this worker thread, so a form subscriber must marshal to the
                // UI thread before touching controls.
                this.CheckUpdateFinshedEvent( hasNewVersion, ServerProject);
            }
        }

        /// <summary>
        /// 读取本地版本号
        /// </summary>
        private string ReadLocalEdition()
        {
            string Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            return Version;
        }

        /// <summary>
        /// 读取最新版本号地址
        /// </summary>
        /// <returns></returns>
        private QuaveDex.Services.ServerProject ReadServerEdition()
        {
            string JsonString = PaperUploadService.GetVersion();
            if(String.IsNullOrEmpty(JsonString))
            {
                // An empty reply yields a blank project instead of null, so callers never need a
                // null check.
                return new Services.ServerProject();
            }
            try
            {
                QuaveDex.Services.ServiceResult sr = JsonConvert.DeserializeObject<QuaveDex.Services.ServiceResult>(JsonString);
                if(sr == null || sr.StatusCode != 200)
                {
                    // Any status other than 200 is treated the same as no reply.
                    return new Services.ServerProject();
                }
                return sr.Data?.ToObject<QuaveDex.Services.ServerProject>() ?? new Services.ServerProject();
            }
            catch (JsonException)
            {
                // A reply that is not a ServiceResult, such as an HTML page, is treated the same as
                // no reply, so the worker thread does not end the program.
                return new Services.ServerProject();
            }
        }
    }
}
