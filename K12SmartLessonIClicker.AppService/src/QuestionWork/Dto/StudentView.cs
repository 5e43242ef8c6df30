using System;

namespace K12SmartLessonIClicker.AppService.QuestionWork.Dto
{
    /// <summary>
    /// 学生视图
    /// </summary>
    public class StudentView
    {
        public Int32 StudentId { get; set; }

        /// <summary>
        /// 学员姓名
        /// </summary>
        public String Name { get; set; }
        
        /// <summary>
        /// 0未提交1提交
        /// </summary>
        public Int32 IsCommit { get; set; }

        /// <summary>
        /// 作答结果
        /// </summary>
        public ResultView[] Results { get; set; }
        
    }
}
