namespace QuaveDex.Services
{
    /// <summary>
    /// 服务器上发布的程序版本
    /// </summary>
    public class ServerProject
    {
        /// <summary>
        /// 版本号
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// 升级包地址
        /// </summary>
        public string UpdateUrl { get; set; }
    }
}
