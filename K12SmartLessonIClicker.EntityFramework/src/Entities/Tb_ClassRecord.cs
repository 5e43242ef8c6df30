using System.ComponentModel.DataAnnotations.Schema;
using K12SmartLessonIClicker.EntityFramework.Common;

namespace K12SmartLessonIClicker.EntityFramework.Entities
{
    [Table("Tb_ClassRecord")]
    public class Tb_ClassRecord:Entity
    {
        /// <summary>
        ///     试卷名称
        /// </summary>
        public string PackageName { get; set; }

        /// <summary>
        ///     试卷类型：0=默认1=作业2=考试3=模拟考
        /// </summary>
        public string WorkName { get; set; }

        /// <summary>
        /// Stored as text with no length limit, so it cannot be indexed as a key without a
        /// configuration.
        /// </summary>
        public string Hash { get; set; }

        /// <summary>
        /// Id of the package this record was taken from; not enforced as a foreign key here.
        /// </summary>
        public long PakcageId { get; set; }

        /// <summary>
        /// 记录总准确率
        /// </summary>
        public float TotalCorrectRate { get; set; }

        /// <summary>
        ///     计分模式
        /// </summary>
        public int ScoreMode { get; set; }

        /// <summary>
        ///     平均分 
        /// </summary>
        public float AvgScore { get; set; }

        /// <summary>
        ///     垃圾数据：0=垃圾数据1=正常
        /// </summary>
        public int IsValid { get; set; }

        /// <summary>
        ///     课堂(班级ID)
        /// </summary>
        public long FKClassRoomId { get; set; }

        /// <summary>
        /// 是否上传到云平台: 0=否，1=是，2=已上传并删除备份文件
        /// </summary>
        public int IsUpload { get; set; }
    }
}
