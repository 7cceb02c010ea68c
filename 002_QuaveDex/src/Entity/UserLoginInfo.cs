namespace QuaveDex.Entity
{
    /// <summary>
    /// 用户登录的信息
    /// </summary>
    public class UserLoginInfo
    {
        /// <summary>
        /// 用户信息
        /// </summary>
        public UserInfo UserInfo { get; set; }

        /// <summary>
        /// 采集试卷信息
        /// </summary>
        public ExamInfomation CPExamInfo { get; set; }
    }
}
