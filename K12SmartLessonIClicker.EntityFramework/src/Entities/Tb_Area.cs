/*
 * Maps a school region row to table Tb_Area and inherits Id and timestamps from Entity.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using K12SmartLessonIClicker.EntityFramework.Common;

namespace K12SmartLessonIClicker.EntityFramework.Entities
{
    /// <summary>
    /// 学校区域表
    /// </summary>
    [Table("Tb_Area")]
    public class Tb_Area : Entity
    {
        /// <summary>
        /// Name, Url and RegionID are required and length-capped, so an empty or overlong value
        /// fails validation on save.
        /// </summary>
        [MaxLength(32)]
        [Required]
        public string Name { get; set; }

        /// <summary>
        /// The property name as spelled becomes the column name by convention.
        /// </summary>
        public bool IsDefult { get; set; }

        [MaxLength(128)]
        [Required]
        public string Url { get; set; }

        /// <summary>
        /// 对接云平台
        /// </summary>
        [Required]
        [MaxLength(32)]
        public string RegionID { get; set; }
    }
}
