using System;
using System.Linq;

namespace K12SmartLessonIClicker.AppService.QuestionWork.Dto
{
    /// <summary>
    /// 题库作业布置实体
    /// </summary>
    public class QuestionWorkView
    {
        /// <summary>
        /// 题库作业布置名称
        /// </summary>

        public String WorkName { get; set; }
        /// <summary>
        /// 作答时间
        /// </summary>
        public int WorkTime { get; set; }
        /// <summary>
        /// 题目集合
        /// </summary>
        public QuestionView[] Questions { get; set; }
        /// <summary>
        /// 题目数
        /// </summary>
        public int QuestionCount
        {
            get
            {
                return Questions.Count();
            }
        }

        /// <summary>
        /// 学生集合
        /// </summary>
        public StudentView[] Students { get; set; }
        /// <summary>
        /// 学生数
        /// </summary>
        public int StudentCount
        {
            get
            {
                return Students.Count();
            }
        }
        /// <summary>
        /// 提交数
        /// </summary>
        public int CommitCount
        {
            get
            {
                return Students.Count(p => p.IsCommit == 1);
            }
        }
        /// <summary>
        /// 正确率
        /// </summary>
        public float CorrectRate { get; set; }
        /// <summary>
        /// 得分
        /// </summary>
        public float Score { get; set; }
        /// <summary>
        /// 平均分
        /// </summary>
        public float AvgScore { get; set; }
    }
}
