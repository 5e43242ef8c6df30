using K12SmartLessonIClicker.EntityFramework.Common;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace K12SmartLessonIClicker.EntityFramework.Entities
{
    /// <summary>
    /// 学生数据表
    /// </summary>
    [Table("Tb_Student")]
    public class Tb_Student : Entity
    {
        /// <summary>
        /// 学目ID
        /// </summary>
        public int StudentId { get; set; }

        /// <summary>
        /// 学目用户ID
        /// </summary>
        public int StudentUserId { get; set; }

        /// <summary>
        /// 学目姓名
        /// </summary>
        [Required]
        [MaxLength(32)]
        public string StudentName { get; set; }

        /// <summary>
        /// 设备SN
        /// </summary>
        [MaxLength(16)]
        public string DeviceSN { get; set; }

        /// <summary>
        /// 学号
        /// </summary>
        [MaxLength(8)]
        public string SequenceNo { get; set; }

        /// <summary>
        /// 分组名称
        /// </summary>
        [MaxLength(16)]
        public string GroupName { get; set; }

        /// <summary>
        /// 分组顺序
        /// </summary>
        public int GroupIndex { get; set; }

        /// <summary>
        /// 班级ID
        /// </summary>
        public long FKClassRoomId { get; set; }
    }
}
