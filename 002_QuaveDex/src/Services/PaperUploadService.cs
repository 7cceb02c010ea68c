/*
 * Builds the absolute addresses of the upload server's API and makes a few of the requests itself.
 * Every address goes through Url, which escapes each argument, fills it into the path template
 * with string.Format and puts AppConfig.ServerUrl in front. The Get…Url methods only return
 * addresses, and their callers send the requests. QuestionSensWords and GetVersion send through
 * GetReply, which turns any failure into an empty string. CheckChapterNew calls HttpUtils
 * directly, so its exceptions reach the caller.
 */
using System;
using Newtonsoft.Json;
using QuaveDex.Utilities;

namespace QuaveDex.Services
{
    /// <summary>
    /// 试卷上传服务器的地址与请求
    /// </summary>
    public static class PaperUploadService
    {
        /// <summary>
        /// Each argument in args is replaced in place by its escaped text, and a null argument
        /// becomes an empty string. For example, GetCPExamUrl("a b") yields ServerUrl +
        /// "/api/Exam/GetCPExams?userId=a%20b". Templates without placeholders and without
        /// arguments come back unchanged.
        /// </summary>
        private static string Url(string path, params object[] args)
        {
            for (int i = 0; i < args.Length; i++)
            {
                // Escaping keeps a value's own '&', '=' or spaces from breaking the query string;
                // "a&b" is sent as "a%26b".
                args[i] = Uri.EscapeDataString(Convert.ToString(args[i]) ?? "");
            }
            // Every template starts with '/', and it is appended to the server base with no other
            // separator.
            return AppConfig.ServerUrl + string.Format(path, args);
        }

        /// <summary>
        /// 公开考试、科目
        /// </summary>
        public static string GetPublicExamUrl()
        {
            return Url("/api/Exam/GetExams");
        }

        /// <summary>
        /// 公开试卷的栏目
        /// </summary>
        public static string GetPublicItemUrl()
        {
            return Url("/api/Exam/GetItems");
        }

        /// <summary>
        /// 用户的合作考试
        /// </summary>
        public static string GetCPExamUrl(string userId)
        {
            return Url("/api/Exam/GetCPExams?userId={0}", userId);
        }

        /// <summary>
        /// 登录
        /// </summary>
        public static string GetLoginUrl()
        {
            return Url("/api/User/Login");
        }

        /// <summary>
        /// 科目的试卷类型
        /// </summary>
        public static string GetSubjectItems(string subjectId)
        {
            return Url("/api/Exam/GetSubjectItems?subjectId={0}", subjectId);
        }

        /// <summary>
        /// 可合并的章节与试卷
        /// </summary>
        public static string GetChapterMergeUrl(string examId, string subjectId, string itemId, string userId)
        {
            return Url("/api/Paper/GetChapterMerge?examId={0}&subjectId={1}&itemId={2}&userId={3}", examId, subjectId, itemId, userId);
        }

        /// <summary>
        /// 要合并的试卷的题目
        /// </summary>
        public static string GetQuestionMergeUrl(string mergeId, string userId)
        {
            return Url("/api/Paper/GetMergeQuestions?mergeId={0}&userId={1}", mergeId, userId);
        }

        /// <summary>
        /// 上传试卷
        /// </summary>
        public static string GetUploadUrl()
        {
            return Url("/api/Paper/Upload");
        }

        /// <summary>
        /// 敏感词，以 '|' 分隔；取不到时为空
        /// </summary>
        public static string QuestionSensWords(string userId)
        {
            // GetReply returns an empty string both for an empty reply and for a failed request,
            // so both cases give an empty word list.
            string result = GetReply(Url("/api/Paper/SensWords?userId={0}", userId));
            if (string.IsNullOrEmpty(result))
            {
                return string.Empty;
            }
            // A reply that is not valid JSON makes DeserializeObject throw, and nothing here
            // catches that.
            ServiceResult res = JsonConvert.DeserializeObject<ServiceResult>(result);
            // Only status 200 with a non-null Data yields text. When Data is a JSON string,
            // ToString gives its raw value, so "a|b" comes back as a|b.
            return res.StatusCode == 200 && res.Data != null ? res.Data.ToString() : string.Empty;
        }

        /// <summary>
        /// 是否已上传过同名试卷
        /// </summary>
        public static string CheckChapterNew(string userId, string subjectId, string itemId, string paperName)
        {
            // Unlike GetReply, there is no try here, so a network error propagates to the caller.
            // The raw reply text is returned unparsed.
            return HttpUtils.GetHttpResponse(Url("/api/Paper/CheckChapter?userId={0}&subjectId={1}&itemId={2}&paperName={3}", userId, subjectId, itemId, paperName), "");
        }

        /// <summary>
        /// 最新版本；没有回复时为空
        /// </summary>
        public static string GetVersion()
        {
            // The reply is passed through unparsed: either the server's JSON text or an empty
            // string when the request failed.
            return GetReply(Url("/api/Version"));
        }

        /// <summary>
        /// Any exception is logged together with the address and becomes an empty string. Callers
        /// therefore cannot tell a failure apart from an empty reply.
        /// </summary>
        private static string GetReply(string url)
        {
            try
            {
                return HttpUtils.GetHttpResponse(url, "");
            }
            catch (Exception ex)
            {
                Logger.Error("请求失败：" + url, ex);
                return string.Empty;
            }
        }
    }
}
