using System;

namespace K12SmartLessonIClicker.AppService.ClassRecord.Dto
{
    /// <summary>
    /// 班级记录Dto
    /// </summary>
    public class ClassRecordDto
    {
        /// <summary>
        /// 班级记录主键
        /// </summary>
        public long ClassRecordId { get; set; }
        /// <summary>
        /// 题目名称
        /// </summary>
        public string TitleName { get; set; }
        /// <summary>
        /// 总正确率
        /// </summary>
        public float TotalCorrectRate { get; set; }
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
        /// 是否上传
        /// </summary>
        public int IsUpload { get; set; }
    }
}
