/*
 * Holds the whole-exercise analysis for one class record. It carries counts, scores, pass figures,
 * correct rates and the commit and no-commit names. It also holds two views of the questions and
 * students: QuestionViews and StudentViews for content and answers, and the Questions and Students
 * report rows.
 */
using System;

namespace K12SmartLessonIClicker.AppService.QuestionWork.Dto
{
    public class ExerciseAnalyView
    {
        /// <summary>
        /// Starts Students and Questions as empty arrays, so report code can loop over them or take
        /// a count without a null check.
        /// </summary>
        public  ExerciseAnalyView()
        {
            Students = new StudentReportView[0];
            Questions = new QuestionReportView[0];
        }
        // 记录Id
        public int RecordId { get; set; }
        // 习题类型
        public int Type { get; set; }
        // 习题名称
        public String WorkName { get; set; }
        // 作业时间
        public String WorkTime { get; set; }
        // 题目数
        public int QuestionCount { get; set; }
        // 提交人数
        public int CommitCount { get; set; }
        // 总分
        public float TotalScore { get; set; }
        // 合格分数
        public float PassScore { get; set; }
        // 合格率
        public float PassRate { get; set; }
        // 合格人数
        public int PassCount { get; set; }
        // 平均分
        public float AverageScore { get; set; }
        // 批改题回答人数
        public int AnswerCount { get; set; }
        // 批改题未回答班级列表
        public int NotCount { get; set; }
        // 平均正确率
        public double AverageCorrectRate { get; set; }
        // 总正确率
        public double TotalCorrectRate { get; set; }
        // 题目信息
        public QuestionView[] QuestionViews { get; set; }
        // 每个班学生信息
        public StudentView[] StudentViews { get; set; }
        public Int32 Rate90Count { get; set; }
        public Int32 Rate80Count { get; set; }
        public Int32 Rate60Count { get; set; }
        public Int32 Rate00Count { get; set; }
        public Int32 ScoreMode { get; set; }
        public string CommitNames { get; set; }
        public string NoCommitNames { get; set; }

        /// <summary>
        /// Per-student and per-question summary rows, as opposed to the StudentViews and
        /// QuestionViews detail arrays above.
        /// </summary>
        public StudentReportView[] Students { get; set; }
        public QuestionReportView[] Questions { get; set; }

        /// <summary>
        /// 班级Id
        /// </summary>
        public int classKid { get;set;}
        
    }
}
