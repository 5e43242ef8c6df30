/*
 * One student's report row: number, name, correct count and rate, score and score rate.
 * ExerciseAnalyView.Students holds these.
 */
using System;

namespace K12SmartLessonIClicker.AppService.QuestionWork.Dto
{
    public class StudentReportView
    {
        public String Number { get; set; }

        public String Name { get; set; }
        public int CorrectCount { get; set; }

        public double CorrectRate { get; set; }

        public float Score { get; set; }
        public float ScoreRate { get; set; }

    }
}
