using System;

namespace K12SmartLessonIClicker.Forms.Models
{
    /// <summary>
    /// 本机保存的授权信息（AES 加密后写入 IClicker.Data.record）
    /// </summary>
    public class ActivateModel
    {
        /// <summary>
        /// 产品等级，取授权平台返回的 Mode
        /// </summary>
        public enum ProductLevel
        {
        }

        /// <summary>
        /// 激活码
        /// </summary>
        public string ActiveCode { get; set; }

        /// <summary>
        /// 机器码
        /// </summary>
        public string MachineCode { get; set; }

        /// <summary>
        /// 学校码
        /// </summary>
        public string SchoolCode { get; set; }

        public ProductLevel Level { get; set; }

        /// <summary>
        /// 过期时间
        /// </summary>
        public DateTime? ExpirationDate { get; set; }
    }
}
