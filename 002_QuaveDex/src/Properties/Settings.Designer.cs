namespace QuaveDex.Properties
{
    /// <summary>
    /// 用户设置：保存的公开考试、登录用户、上次上传的考试与科目；服务器地址
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// 最近一次从服务器取得的公开考试信息（JSON）
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PulicExamInfo
        {
            get { return ((string)(this["PulicExamInfo"])); }
            set { this["PulicExamInfo"] = value; }
        }

        /// <summary>
        /// 公开考试信息的版本
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PulicExamInfoEdition
        {
            get { return ((string)(this["PulicExamInfoEdition"])); }
            set { this["PulicExamInfoEdition"] = value; }
        }

        /// <summary>
        /// 登录用户（JSON）
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UserJson
        {
            get { return ((string)(this["UserJson"])); }
            set { this["UserJson"] = value; }
        }

        /// <summary>
        /// 上次上传成功的考试ID
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PreExam
        {
            get { return ((string)(this["PreExam"])); }
            set { this["PreExam"] = value; }
        }

        /// <summary>
        /// 上次上传成功的科目ID
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PreSubject
        {
            get { return ((string)(this["PreSubject"])); }
            set { this["PreSubject"] = value; }
        }

        /// <summary>
        /// 服务器地址
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://www.renrovio.com")]
        public string ServerUrl
        {
            get { return ((string)(this["ServerUrl"])); }
        }
    }
}
