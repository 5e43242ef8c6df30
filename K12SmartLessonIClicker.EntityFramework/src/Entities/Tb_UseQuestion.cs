using K12SmartLessonIClicker.EntityFramework.Common;
using System.ComponentModel.DataAnnotations.Schema;

namespace K12SmartLessonIClicker.EntityFramework.Entities
{
    /// <summary>
    /// CorrectRate is an int, so fractional rates are truncated when stored.
    /// </summary>
    [Table("Tb_UseQuestion")]
    public class Tb_UseQuestion:Entity
    {
        /// <summary>
        /// 习题ID
        /// </summary>
        public long QuestionId { get; set; }

        /// <summary>
        /// 习题答案(下标是判定题的答案 1:正确 0:错误)
        /// </summary>
        public string QuestionAnswer { get; set; }

        /// <summary>
        /// 答题时间
        /// </summary>
        public int TakeTime { get; set; }

        /// <summary>
        ///  正确率 5
        /// </summary>
        public int CorrectRate { get; set; }

        /// <summary>
        /// 课堂记录
        /// </summary>
        public long FKClassRecordId { get; set; }

    }
}
