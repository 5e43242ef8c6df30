namespace K12SmartLessonIClicker.Forms.Models
{
    /// <summary>
    /// 提交授权平台的激活请求（序列化为 macinfo）
    /// </summary>
    public class PlatformActivateRequestModel
    {
        public string ActiveCode { get; set; }

        public string MachineCode { get; set; }

        public string SchoolCode { get; set; }

        /// <summary>
        /// 随机数
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Code 经平台公钥加密后的密文
        /// </summary>
        public string Secret { get; set; }
    }
}
