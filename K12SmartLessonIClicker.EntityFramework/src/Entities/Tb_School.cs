/*
 * Maps a teacher's school entry to table Tb_School. It holds the school's name, code and access
 * token, a selection flag, the teacher's cloud user id and an FKUserId value tying it to a user.
 */
using K12SmartLessonIClicker.EntityFramework.Common;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace K12SmartLessonIClicker.EntityFramework.Entities
{
    [Table("Tb_School")]
    public class Tb_School:Entity
    {
        /// <summary>
        /// These four strings are required, so null or empty values fail Entity Framework
        /// validation when saved.
        /// </summary>
        [Required]
        [MaxLength(32)]
        public string TeacherName { get; set; }

        [Required]
        [MaxLength(32)]
        public string SchoolName { get; set; }

        [Required]
        [MaxLength(32)]
        public string SchoolCode { get; set; }

        /// <summary>
        /// The token may reach 256 characters, while the name and code fields stop at 32.
        /// </summary>
        [Required]
        [MaxLength(256)]
        public string SchoolToken { get; set; }

        /// <summary>
        /// 是否选择此学校
        /// </summary>
        public bool IsSelected { get; set; }

        /// <summary>
        /// 教师云平台ID
        /// </summary>
        public int CloudUserId { get; set; }

        /// <summary>
        /// 学校校徽
        /// </summary>
        [MaxLength(256)]
        public string LocationAvatar { get; set; }

        /// <summary>
        /// 用户ID
        /// </summary>
        public long FKUserId { get; set; }


    }
}
