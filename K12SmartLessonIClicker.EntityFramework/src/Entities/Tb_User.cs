using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using K12SmartLessonIClicker.EntityFramework.Common;

namespace K12SmartLessonIClicker.EntityFramework.Entities
{
    /// <summary>
    /// 用户表
    /// </summary>
    [Table("Tb_User")]
    public class Tb_User : Entity
    {
        /// <summary>
        /// 云平台key
        /// </summary>
        public string KId { get; set; }

        /// <summary>
        /// 账号
        /// </summary>
        [Required]
        [MaxLength(32)]
        public string Account { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        [MaxLength(32)]
        public string Password { get; set; }

        /// <summary>
        /// 令牌
        /// </summary>
        [Required]
        [MaxLength(256)]
        public string Token { get; set; }

        /// <summary>
        /// 平台下载地址
        /// </summary>
        [MaxLength(128)]
        public string FileDown { get; set; }

        /// <summary>
        /// 平台上传地址
        /// </summary>
        [MaxLength(128)]
        public string FileUp { get; set; }

        /// <summary>
        /// No length limit, so this maps to an unbounded text column.
        /// </summary>
        public string Mobile { get; set; }

        /// <summary>
        /// 垃圾数据：0=垃圾数据1=正常
        /// </summary>
        public int IsValid { get; set; }

        /// <summary>
        /// 区域ID
        /// </summary>
        public long FKAreaId { get; set; }
    }
}
