using Newtonsoft.Json.Linq;

namespace QuaveDex.Services
{
    /// <summary>
    /// 服务器返回结果
    /// </summary>
    public class ServiceResult
    {
        /// <summary>
        /// 状态码，200为成功
        /// </summary>
        public int StatusCode { get; set; }

        /// <summary>
        /// 数据
        /// </summary>
        public JToken Data { get; set; }
    }
}
