namespace QuaveDex.Properties
{
    /// <summary>
    /// 强类型资源类：ExamInfoResource.resx
    /// </summary>
    internal class ExamInfoResource
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ExamInfoResource()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("QuaveDex.Properties.ExamInfoResource", typeof(ExamInfoResource).Assembly);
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
        /// 内置的考试、科目信息（ExamInfomation 的 JSON）
        /// </summary>
        internal static string ExamAndSubjectInfo
        {
            get { return ResourceManager.GetString("ExamAndSubjectInfo", resourceCulture); }
        }
    }
}
