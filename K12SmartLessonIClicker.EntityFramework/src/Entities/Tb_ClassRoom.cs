using K12SmartLessonIClicker.EntityFramework.Common;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace K12SmartLessonIClicker.EntityFramework.Entities
{
    /// <summary>
    /// 课堂室数据表
    /// </summary>
    [Table("Tb_ClassRoom")]
    public class Tb_ClassRoom:Entity
    {
        /// <summary>
        /// 教师ID
        /// </summary>
        public int TeacherId { get; set; }

        /// <summary>
        /// 班级ID
        /// </summary>
        public int ClassId { get; set; }

        /// <summary>
        /// 班级名称
        /// </summary>
        [Required]
        [MaxLength(32)]
        public string ClassName { get; set; }

        /// <summary>
        /// 年级ID
        /// </summary>
        public int GradeId { get; set; }

        /// <summary>
        /// 年级名称
        /// </summary>
        [Required]
        [MaxLength(32)]
        public string GradeName { get; set; }

        /// <summary>
        /// 班级课程ID
        /// </summary>
        public int CourseId { get; set; }

        /// <summary>
        /// 班级课程名称
        /// </summary>
        [Required]
        [MaxLength(32)]
        public string CourseName { get; set; }

        /// <summary>
        /// 学校ID
        /// </summary>
        public long FKSchoolId { get; set; }


    }
}
