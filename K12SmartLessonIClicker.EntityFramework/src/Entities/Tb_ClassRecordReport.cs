using K12SmartLessonIClicker.EntityFramework.Common;
using System.ComponentModel.DataAnnotations.Schema;

namespace K12SmartLessonIClicker.EntityFramework.Entities
{
    /// <summary>
    /// 课堂记录报告
    /// </summary>
    [Table("Tb_ClassRecordReport")]
    public class Tb_ClassRecordReport:Entity
    {
        /// <summary>
        /// 0：  本地记录
        /// 1：  云平台记录
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// 详细数据的来源类型 0: 未进行加载 1: 本地  2: 云平台
        /// </summary>
        public int SourceType { get; set; }

        /// <summary>
        /// 记录json
        /// </summary>
        public string RecordJson { get; set; }

        /// <summary>
        /// 详细数据json
        /// </summary>
        public string RecordJsonDetail { get; set; }

        /// <summary>
        /// 本地记录ID(LocalType=1时有值)
        /// </summary>
        public long FKRecordId { get; set; }

        /// <summary>
        /// 云平台记录ID(LocalType=2时有值)
        /// </summary>
        public long FKCloudRecordId { get; set; }

    }
}
