using K12SmartLessonIClicker.EntityFramework.Common;
using System.ComponentModel.DataAnnotations.Schema;

namespace K12SmartLessonIClicker.EntityFramework.Entities
{
    /// <summary>
    /// Mirrors a record held on the cloud platform; CloudId links back to it, while Id is the local
    /// key.
    /// </summary>
    [Table("Tb_CloudRecord")]
    public class Tb_CloudRecord:Entity
    {
        /// <summary>
        /// 云平台记录ID
        /// </summary>
        public long CloudId { get; set; }

        /// <summary>
        /// 习题ID
        /// </summary>
        public long ExciseId { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 1:普通课堂练习,2:模拟试卷 3:云端备份文件
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// line.web的竞赛类型(1) 0:非kahoot试卷 1：kahoot试卷
        /// </summary>
        public int CloudType { get; set; }

        /// <summary>
        /// 题目数
        /// </summary>
        public int QuestionCount { get; set; }

        /// <summary>
        /// 记录总准确率
        /// </summary>
        public double TotalCorrectRate { get; set; }

        /// <summary>
        ///  计分模式 0:做对得分 扣错计分 1:做对得分 不做扣分;2:做对得分 做错得分
        /// </summary>
        public int ScoreMode { get; set; }

        /// <summary>
        /// 平均分
        /// </summary>
        public string AvgScore { get; set; }

        /// <summary>
        /// 雪花算法ID
        /// </summary>
        public string Hash { get; set; }

        /// <summary>
        /// 垃圾数据：0=垃圾数据1=正常
        /// </summary>
        public int IsValid { get; set; }

        /// <summary>
        /// 课堂(班级ID)
        /// </summary>
        public long FKClassRoomId { get; set; }


    }
}
