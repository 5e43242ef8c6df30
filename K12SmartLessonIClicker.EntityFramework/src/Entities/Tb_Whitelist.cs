/*
 * Maps one whitelist entry to table Tb_Whitelist, where Content holds a school IP address with no
 * length limit.
 */
using K12SmartLessonIClicker.EntityFramework.Common;
using System.ComponentModel.DataAnnotations.Schema;

namespace K12SmartLessonIClicker.EntityFramework.Entities
{
    [Table("Tb_Whitelist")]
    public class Tb_Whitelist:Entity
    {
        /// <summary>
        /// 学校Ip地址
        /// </summary>
        public string Content { get; set; }
    }
}
