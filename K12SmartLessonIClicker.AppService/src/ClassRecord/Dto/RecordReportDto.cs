using System;

namespace K12SmartLessonIClicker.AppService.ClassRecord.Dto
{
    /// <summary>
    /// 记录分析
    /// </summary>
    public class RecordReportDto
    {

        /// <summary>
        /// 题目类型
        /// </summary>
        public int Type { get; set; }
        /// <summary>
        /// 题目来源
        /// </summary>
        public int SourceType { get; set; }
        /// <summary>
        /// 记录的Json详情
        /// </summary>
        public string RecordJson { get; set; }
        /// <summary>
        /// 记录的详情
        /// </summary>
        public string RecordJsonDetail { get; set; }
        /// <summary>
        /// 教师机班级记录Id
        /// </summary>
        public int FKRecordId { get; set; }
        /// <summary>
        /// 云服务器记录Id
        /// </summary>
        public int FKCloudRecordId { get; set; }
    }
}
