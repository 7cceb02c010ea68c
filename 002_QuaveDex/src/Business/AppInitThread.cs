/*
 * Runs application start-up on a background thread: it makes sure the log, cache and temp folders
 * exist and are hidden, then loads the public exam list, cooperative exams, private exams, the
 * user's last selection and the public column items in that order. Each step reports its result by
 * raising its own event, so every handler runs on initThread and not on the caller's thread. The
 * network steps catch and log their own exceptions, so one failing request does not stop the steps
 * after it. Some failures return without raising the step's event at all.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Newtonsoft.Json;
using System.IO;
using QuaveDex.Utilities;
using QuaveDex.Entity.ThreadEventArgs;
using QuaveDex.Entity;
using QuaveDex.Services;

namespace QuaveDex.Business
{
    public class AppInitThread
    {
        #region Event
        /// <summary>
        /// Raised with either the server list or the local fallback; not raised when the response
        /// status is not 200 or when anything throws.
        /// </summary>
        public event EventHandler<PublicExamEventArgs> OnGetPublicExamFinshed;
        protected virtual void GetPublicExamFinshedEvent(PublicExamEventArgs e)
        {
            if (this.OnGetPublicExamFinshed != null)
            {
                OnGetPublicExamFinshed(this, e);
            }
        }

        /// <summary>
        /// Raised straight from GetLatestPublicExamItemInfo and only after a non-empty response
        /// with status 200.
        /// </summary>
        public event EventHandler<PublicItemsEventArgs> OnGetPublicItemsFinshed;

        /// <summary>
        /// Raised only when the cooperative exam request returns status 200 with non-null data.
        /// </summary>
        public event EventHandler<CPExamEventArgs> OnGetCPExamFinshed;
        protected virtual void GetCPExamFinshedEvent(CPExamEventArgs e)
        {
            if (this.OnGetCPExamFinshed != null)
            {
                OnGetCPExamFinshed(this, e);
            }
        }

        /// <summary>
        /// Raised after every read of the private exam file that does not throw: empty text gives
        /// PrivateExams null with IsSucess true, and unparsable text gives IsSucess false.
        /// </summary>
        public event EventHandler<PrivateExamEventArgs> OnGetPrivateExamFinshed;
        protected virtual void GetPrivateExamFinshedEvent(PrivateExamEventArgs e)
        {
            if (this.OnGetPrivateExamFinshed != null)
            {
                OnGetPrivateExamFinshed(this, e);
            }
        }

        /// <summary>
        /// SelectedInfo is null when the history file is empty or cannot be parsed.
        /// </summary>
        public event EventHandler<UserSelectedItemsEventArgs> OnGetUserSelectedItemsFinshed;
        #endregion

        public Thread initThread;

        #region Init
        /// <summary>
        /// para must be an InitThreadPara, because StartInit casts it; each call creates a new
        /// thread and overwrites initThread.
        /// </summary>
        public void Start(Object para)
        {
            this.initThread = new Thread(new ParameterizedThreadStart(StartInit));
            this.initThread.Name = "initThread";
            // As a background thread, it does not keep the process alive once the foreground
            // threads end.
            this.initThread.IsBackground = true;
            this.initThread.Start(para);
        }

        private void StartInit(Object para)
        {
            // Runs before anything else, so the log and cache folders exist before the later steps
            // log errors.
            Initialize();

            InitThreadPara threadPara = (InitThreadPara)para;
            string publicExamUrl = threadPara.PublicExamUrl;
            string subjectItemUrl = threadPara.PublicItemUrl;
            string cpExamUrl = threadPara.CPExamUrl;

            GetLatestExamInfo(publicExamUrl);
            GetCPExamInfo(cpExamUrl);
            GetPrivateExamInfo();
            GetUserSelectedItems();

            GetLatestPublicExamItemInfo(subjectItemUrl);            
        } 

        private void Initialize()
        {
            // A missing folder is created and then marked Hidden. An existing folder keeps its
            // other attributes and only gains Hidden if it lacks it.
            Action<DirectoryInfo> createDir = new Action<DirectoryInfo>((DirectoryInfo di) => {
                if (! di.Exists)
                {
                    di.Create();
                    // Refresh drops the cached "missing" state, so the attribute can be set.
                    di.Refresh();
                    // Assigns Hidden as the new folder's only attribute rather than OR-ing it in.
                    di.Attributes = System.IO.FileAttributes.Hidden;
                }                
                else if (((di.Attributes) & (System.IO.FileAttributes.Hidden)) != (System.IO.FileAttributes.Hidden))
                {
                    di.Attributes = di.Attributes | System.IO.FileAttributes.Hidden;
                    di.Refresh();
                }
            });

            // The log setting points to a file, so its parent folder is the one created.
            createDir(new FileInfo(AppConfig.LogFilePath).Directory);
            createDir(new DirectoryInfo(AppConfig.CacheFilePath));
            createDir(new DirectoryInfo(AppConfig.TempPath));
        }

        /// <summary>
        /// 获取用户最近选择的考试、科目
        /// </summary>
        private void GetUserSelectedItems()
        {
            // The encoding is detected first so the history file is decoded the same way it was
            // written.
            string encoding = IoUtils.GetEncoding(AppConfig.LatestExamFullPath);
            string historyItemText = IoUtils.ReadFile(AppConfig.LatestExamFullPath, encoding);
            UserSelectedItems tmpSelectedInfo = null;
            if (!string.IsNullOrEmpty(historyItemText))
            {
                try
                {
                    tmpSelectedInfo = JsonConvert.DeserializeObject<UserSelectedItems>(historyItemText);
                }
                catch (Exception ex)
                {
                    Logger.Error("解析历史信息文本出错！", ex);
                }
            }

            if (this.OnGetUserSelectedItemsFinshed != null)
            {
                OnGetUserSelectedItemsFinshed(this, new UserSelectedItemsEventArgs() { SelectedInfo = tmpSelectedInfo });
            }
        }

        /// <summary>
        /// 用户协议的考试信息-下载后
        /// </summary>
        /// <param name="cpExamUrl">协议考试地址</param>
        private void GetCPExamInfo(string cpExamUrl)
        {
            // With no URL there is no request and no event, and isVIP is left unchanged.
            if (string.IsNullOrEmpty(cpExamUrl))
            {
                return;
            }

            try
            {
                string jsonData = HttpUtils.GetHttpResponse(cpExamUrl, "");

                ServiceResult res = JsonConvert.DeserializeObject<ServiceResult>(jsonData);

                // A non-200 status ends the step silently, without logging.
                if (res.StatusCode != 200)
                {
                    return;
                }

                if(res.Data == null)
                {
                    return;
                }

                ExamInfomation cpExamInfo = res.Data.ToObject<ExamInfomation>();
                foreach(var item in cpExamInfo.Exams)
                {
                    // Each exam's PinYin is filled with the initials of its name.
                    item.PinYin = NPinyin.Pinyin.GetInitials(item.ExamName);
                }
                // VIP status is switched on only after cooperative exam data has been received and
                // converted.
                Core.UserInfoInstance.Instance.isVIP = true;

                GetCPExamFinshedEvent(new CPExamEventArgs() { CPExamInfo = cpExamInfo });
            }
            catch (Exception ex)
            {
                Logger.Error("获取合作考试信息失败。", ex);
            }
        }

        /// <summary>
        /// 个人试卷获取
        /// </summary>
        private void GetPrivateExamInfo()
        {
            string encoding = IoUtils.GetEncoding(AppConfig.PrivateExamFullPath);
            string privateExamText = IoUtils.ReadFile(AppConfig.PrivateExamFullPath, encoding);
            bool isSucess = true;
            PrivateExamInfo privateExams = null;
            if (!string.IsNullOrEmpty(privateExamText))
            {
                try
                {
                    privateExams = JsonConvert.DeserializeObject<PrivateExamInfo>(privateExamText);
                }
                catch (Exception ex)
                {
                    Logger.Error("解析私有试卷文本出错！", ex);
                    isSucess = false;
                }
            }

            GetPrivateExamFinshedEvent(new PrivateExamEventArgs() { IsSucess = isSucess, PrivateExams = privateExams });
        }
        #endregion

        #region Update
        /// <summary>
        /// 获取网上最新的考试科目信息
        /// </summary>
        private void GetLatestExamInfo(string url)
        {
            try
            {
                string exSubjectInfo = HttpUtils.GetHttpResponse(url, "");

                ServiceResult res = JsonConvert.DeserializeObject<ServiceResult>(exSubjectInfo);

                if (res.StatusCode != 200)
                {
                    return;
                }

                // Stays an empty instance if both the server data and the local fallback fail to
                // parse.
                ExamInfomation tmpExamAndSubjectList = new ExamInfomation();

                // Server data wins only when it is present and has values; otherwise the locally
                // stored or embedded copy is used.
                if (res.Data != null && res.Data.HasValues)
                {                    
                    tmpExamAndSubjectList = res.Data.ToObject<ExamInfomation>();
                    foreach(var item in tmpExamAndSubjectList.Exams)
                    {
                        item.PinYin = NPinyin.Pinyin.GetInitials(item.ExamName);
                    }

                    // Pruning happens before saving, so the saved copy also leaves out exams
                    // without subjects.
                    RemoveExamWhenNoSubject(ref tmpExamAndSubjectList);

                    SaveExamToSetting(tmpExamAndSubjectList);
                }
                else
                {
                    // The fallback copy is neither pruned nor saved back.
                    ParseExamFromLocation(ref tmpExamAndSubjectList);
                }

                GetPublicExamFinshedEvent(new PublicExamEventArgs() { ExamInfo = tmpExamAndSubjectList });
            }
            catch (Exception ex)
            {
                Logger.Error("更新考试、科目失败！", ex);
            }
        }

        /// <summary>
        /// 从本地文件中获取考试、科目信息
        /// </summary>
        private ExamInfomation ParseExamFromLocation(ref ExamInfomation examInfo)
        {
            // Prefers the copy last saved by SaveExamToSetting and falls back to the embedded
            // resource when nothing has been saved yet.
            string resExamInfo = Properties.Settings.Default.PulicExamInfo;
            if (string.IsNullOrEmpty(resExamInfo))
            {
                resExamInfo = Properties.ExamInfoResource.ExamAndSubjectInfo;
            }
            try
            {
                examInfo = JsonConvert.DeserializeObject<ExamInfomation>(resExamInfo);
            }
            catch (Exception ex)
            {
                // On a parse failure, examInfo keeps the instance that was passed in.
                Logger.Error("_examAndSubjectList初始化错误", ex);
            }

            return examInfo;
        }

        /// <summary>
        /// 保存考试信息至本地
        /// </summary>
        private void SaveExamToSetting(ExamInfomation examInfo)
        {
            if (examInfo != null)
            {
                // The edition is stored as a string next to the full JSON.
                Properties.Settings.Default.PulicExamInfoEdition = examInfo.Edition.ToString();
                Properties.Settings.Default.PulicExamInfo = JsonConvert.SerializeObject(examInfo);
                Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// 如果科目为0，则删除对应的考试
        /// </summary>
        private void RemoveExamWhenNoSubject(ref ExamInfomation examInfo)
        {
            // Exams are removed inside the loop, so i is stepped back after each removal to
            // re-check the slot. For example, with exams [A, B, C] and no subject for B, i=1
            // removes B, i drops to 0, and the ++ makes it 1 again, which is where C now sits.
            for (int i = 0; i < examInfo.Exams.Count; ++i)
            {
                bool bHave = false;
                Exam curExam = examInfo.Exams[i];
                foreach (Subject subject in examInfo.Subjects)
                {
                    if (subject.ExamID == curExam.ExamID)
                    {
                        bHave = true;
                        break;
                    }
                }
                if (!bHave)
                {
                    examInfo.Exams.Remove(curExam);
                    i--;
                }
            }
        }

        /// <summary>
        /// 获取公开试卷的公告、服务器的点
        /// </summary>
        /// <param name="url"></param>
        private void GetLatestPublicExamItemInfo(string url)
        {
            try
            {
                string result = HttpUtils.GetHttpResponse(url, "");

                // An empty response returns before parsing, so no event is raised.
                if (string.IsNullOrEmpty(result))
                {
                    return;
                }

                ServiceResult res = JsonConvert.DeserializeObject<ServiceResult>(result);

                if (res.StatusCode != 200)
                {
                    return;
                }

                if (this.OnGetPublicItemsFinshed != null)
                {
                    // Data is converted to a list of SubjectItem at the moment the event is
                    // raised.
                    this.OnGetPublicItemsFinshed(this, new PublicItemsEventArgs() { PublicItems = res.Data.ToObject<IList<SubjectItem>>() });
                }
            }
            catch (Exception ex)
            {
                Logger.Error("获取公开栏目信息失败！", ex);
            }
        } 
        #endregion
    }
}
