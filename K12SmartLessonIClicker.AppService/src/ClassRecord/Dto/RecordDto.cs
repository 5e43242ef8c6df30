using System;

namespace K12SmartLessonIClicker.AppService.ClassRecord.Dto
{
    /// <summary>
    /// 记录实体
    /// </summary>
    public class RecordDto
    {
        /// <summary>
        /// 记录Id
        /// </summary>
        public Int64 RecordId { get; set; }
        /// <summary>
        /// 记录HASH
        /// </summary>
        public string Hash { get; set; }
        /// <summary>
        /// 题目名称
        /// </summary>
        public string TitleName { get; set; }
        /// <summary>
        /// 作答正确率
        /// </summary>
        public float TotalCorrectRate { get; set; }
        /// <summary>
        /// 题目类型
        /// </summary>
        public int Type { get; set; }
        /// <summary>
        /// 计分方式
        /// </summary>
        public int ScoreMode { get; set; }
        /// <summary>
        /// 平均分
        /// </summary>
        public float AvgScore { get; set; }
        /// <summary>
        /// 上课时间
        /// </summary>
        public DateTime ClassTime { get; set; }
        /// <summary>
        /// 题目数
        /// </summary>
        public int QuestionCount { get; set; }
        /// <summary>
        /// 云服务器大类Id
        /// </summary>
        public Int64 ExciseId { get; set; }
    }
}
