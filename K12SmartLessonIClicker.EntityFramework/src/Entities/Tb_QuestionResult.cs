using K12SmartLessonIClicker.EntityFramework.Common;
using System.ComponentModel.DataAnnotations.Schema;

namespace K12SmartLessonIClicker.EntityFramework.Entities
{
    /// <summary>
    /// 学生答题记录
    /// </summary>
    [Table("Tb_QuestionResult")]
    public class Tb_QuestionResult:Entity
    {
        /// <summary>
        /// 学号（班级的人数）
        /// </summary>
        public int StudentId { get; set; }

        /// <summary>
        /// 学生答题结果
        /// </summary>
        public string Result { get; set; }

        /// <summary>
        /// 判定 0=错误 1=正确
        /// </summary>
        public int Judge { get; set; }

        /// <summary>
        /// 使用题目
        /// </summary>
        public long FKUseQuestionId { get; set; }

        /// <summary>
        /// 课堂记录
        /// </summary>
        public long FKClassRecordId { get; set; }
    }
}
