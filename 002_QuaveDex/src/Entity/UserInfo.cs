namespace QuaveDex.Entity
{
    /// <summary>
    /// 用户信息
    /// </summary>
    public class UserInfo
    {
        /// <summary>
        /// 当前用户登录成功或失败
        /// </summary>
        public bool IsSucess { get; set; }

        /// <summary>
        /// 当前用户登录失败，失败原因
        /// </summary>
        public string Msg { get; set; }

        /// <summary>
        /// 用户ID
        /// </summary>
        private string userID;

        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserID
        {
            get { return userID; }
            set { userID = value; }
        }

        /// <summary>
        /// 用户VIP
        /// </summary>
        public bool isVIP { get; set; }

        /// <summary>
        /// 用户姓名
        /// </summary>
        private string userName;

        /// <summary>
        /// 机构ID
        /// </summary>
        public string BranchID { get; set; }

        /// <summary>
        /// 用户姓名
        /// </summary>
        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        /// <summary>
        /// base64
        /// </summary>
        private string base64Name;
        public string Base64Name
        {
            get { return base64Name; }
            set { base64Name = value; }
        }
    }
}
