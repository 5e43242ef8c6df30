/*
 * Holds the analysis of one question in an exercise. It carries the work name and time, the answer
 * text, commit and class counts, the correct rate and a per-option breakdown.
 */
using System;
using System.Collections.Generic;

namespace K12SmartLessonIClicker.AppService.QuestionWork.Dto
{
    public class ExerciseAnalyDetailsView
    {
        /// <summary>
        /// Not set by a constructor, so it stays null until filled.
        /// </summary>
        public QuestionReportView[] Questions { get; set; }

        public String WorkName { get; set; }
        // 作业时间
        public string WorkTime { get; set; }
        // 题目数
        public int QuestionNumber { get; set; }
        // 题目Id
        public int QuestionId { get; set; }
       
        // 答案
        public string AnswerDes { get; set; }
        // 提交人数
        public int CommitCount { get; set; }
        // 全班人数
        public int StudentCount { get; set; }
        // 正确率
        public double CorrectRate { get; set; }

        /// <summary>
        /// One OptionView per answer option, each with its student count, rate and names.
        /// </summary>
        public List<OptionView> OptionAnaly { get; set; }
    }
}
