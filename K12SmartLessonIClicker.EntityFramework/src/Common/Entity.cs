/*
 * Base class for mapped rows: a long key plus creation and update timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace K12SmartLessonIClicker.EntityFramework.Common
{
    /// <summary>
    /// 读写对象基础类
    /// </summary>
    public class Entity : IEntity, IAuditableEntity, IReadonlyEntity
    {
        public Entity()
        {
            // CreateTime gets local time when the object is built, and UpdateTime stays
            // DateTime.MinValue until a caller sets it.
            CreateTime = DateTime.Now;
        }

        /// <summary>
        /// 标识字段
        /// </summary>
        [Key]
        public long Id { get; set; }

        public DateTime CreateTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
