using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace K12SmartLessonIClicker.EntityFramework.Common
{
    /// <summary>
    /// 只读对象
    /// </summary>
    public class ReadonlyEntity : IEntity, IReadonlyEntity
    {
        /// <summary>
        /// ReadonlyEntity
        /// </summary>
        public ReadonlyEntity()
        { }

        /// <summary>
        /// 顺序号（用于数据库同步）
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Sequence { get; set; }

        /// <summary>
        /// 标识字段
        /// </summary>
        [Key]
        public long Id { get; set; }
    }
}
