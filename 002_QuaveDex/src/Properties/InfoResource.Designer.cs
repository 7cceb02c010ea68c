namespace QuaveDex.Properties
{
    /// <summary>
    /// 强类型资源类：InfoResource.resx
    /// </summary>
    internal class InfoResource
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal InfoResource()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("QuaveDex.Properties.InfoResource", typeof(InfoResource).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        /// Word文档(*.doc;*.docx)|*.doc;*.docx
        /// </summary>
        internal static string SELECT_FILE_FILTER
        {
            get { return ResourceManager.GetString("SELECT_FILE_FILTER", resourceCulture); }
        }

        /// <summary>
        /// 请选择要上传的试卷
        /// </summary>
        internal static string SELECT_FILE_TIP
        {
            get { return ResourceManager.GetString("SELECT_FILE_TIP", resourceCulture); }
        }

        /// <summary>
        /// 文件格式不正确，只能上传 .doc 或 .docx 格式的Word试卷！
        /// </summary>
        internal static string FILE_FORMAT_ERROR
        {
            get { return ResourceManager.GetString("FILE_FORMAT_ERROR", resourceCulture); }
        }

        /// <summary>
        /// 文件名称不能超过50个字符！
        /// </summary>
        internal static string FILE_OVER_NAME
        {
            get { return ResourceManager.GetString("FILE_OVER_NAME", resourceCulture); }
        }

        /// <summary>
        /// 文件大小不能超过10M！
        /// </summary>
        internal static string FILE_OVER_SIZE
        {
            get { return ResourceManager.GetString("FILE_OVER_SIZE", resourceCulture); }
        }

        /// <summary>
        /// 请先选择要上传的试卷！
        /// </summary>
        internal static string NONE_SELECTED_FILE
        {
            get { return ResourceManager.GetString("NONE_SELECTED_FILE", resourceCulture); }
        }

        /// <summary>
        /// 请填写考试名称！
        /// </summary>
        internal static string FILL_EXAM_NAME
        {
            get { return ResourceManager.GetString("FILL_EXAM_NAME", resourceCulture); }
        }

        /// <summary>
        /// 考试名称不能超过50个字符！
        /// </summary>
        internal static string EXAM_NAME_TOO_LONG
        {
            get { return ResourceManager.GetString("EXAM_NAME_TOO_LONG", resourceCulture); }
        }

        /// <summary>
        /// 请填写科目名称！
        /// </summary>
        internal static string FILL_SUBJECT_NAME
        {
            get { return ResourceManager.GetString("FILL_SUBJECT_NAME", resourceCulture); }
        }

        /// <summary>
        /// 科目名称不能超过50个字符！
        /// </summary>
        internal static string SUBJECT_NAME_TOO_LONG
        {
            get { return ResourceManager.GetString("SUBJECT_NAME_TOO_LONG", resourceCulture); }
        }

        /// <summary>
        /// 请填写试卷年份！
        /// </summary>
        internal static string PAPER_YEAR_EMPTY
        {
            get { return ResourceManager.GetString("PAPER_YEAR_EMPTY", resourceCulture); }
        }

        /// <summary>
        /// 试卷年份格式不正确，请填写四位数的年份！
        /// </summary>
        internal static string PAPER_YEAR_FORMTER_ERROR
        {
            get { return ResourceManager.GetString("PAPER_YEAR_FORMTER_ERROR", resourceCulture); }
        }

        /// <summary>
        /// 请填写试卷总分！
        /// </summary>
        internal static string PAPER_SCORE_EMPTY
        {
            get { return ResourceManager.GetString("PAPER_SCORE_EMPTY", resourceCulture); }
        }

        /// <summary>
        /// 试卷总分格式不正确，只能填写数字！
        /// </summary>
        internal static string PAPER_SCORE_FORMTER_ERROR
        {
            get { return ResourceManager.GetString("PAPER_SCORE_FORMTER_ERROR", resourceCulture); }
        }

        /// <summary>
        /// 请填写及格分！
        /// </summary>
        internal static string PAPER_PASS_SCORE_EMPTY
        {
            get { return ResourceManager.GetString("PAPER_PASS_SCORE_EMPTY", resourceCulture); }
        }

        /// <summary>
        /// 及格分格式不正确，只能填写数字！
        /// </summary>
        internal static string PAPER_PASS_SCORE_FORMTER_ERROR
        {
            get { return ResourceManager.GetString("PAPER_PASS_SCORE_FORMTER_ERROR", resourceCulture); }
        }

        /// <summary>
        /// 及格分不能大于试卷总分！
        /// </summary>
        internal static string PAPER_PASS_SCORE_GREATER_THAN_PAPER_SCORE_ERROR
        {
            get { return ResourceManager.GetString("PAPER_PASS_SCORE_GREATER_THAN_PAPER_SCORE_ERROR", resourceCulture); }
        }

        /// <summary>
        /// 请填写考试时长！
        /// </summary>
        internal static string PAPER_TIME_EMPTY
        {
            get { return ResourceManager.GetString("PAPER_TIME_EMPTY", resourceCulture); }
        }

        /// <summary>
        /// 考试时长格式不正确，请填写1到999之间的整数（分钟）！
        /// </summary>
        internal static string PAPER_TIME_FORMTER_ERROR
        {
            get { return ResourceManager.GetString("PAPER_TIME_FORMTER_ERROR", resourceCulture); }
        }

        /// <summary>
        /// 正在读取Word试卷。
        /// </summary>
        internal static string READ_WORD
        {
            get { return ResourceManager.GetString("READ_WORD", resourceCulture); }
        }

        /// <summary>
        /// 正在读取Excel试卷。
        /// </summary>
        internal static string READ_EXCEL
        {
            get { return ResourceManager.GetString("READ_EXCEL", resourceCulture); }
        }
    }
}
