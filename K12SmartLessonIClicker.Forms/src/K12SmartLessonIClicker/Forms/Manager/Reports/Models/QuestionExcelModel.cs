/*
 * Holds a question's number and its two rates; the question statistics sheet sorts by Number and
 * shows one of the rates.
 */
using System;

namespace K12SmartLessonIClicker.Forms.Manager.Reports.Models
{
    /// <summary>
    /// 题目统计排序使用
    /// </summary>
    public class QuestionExcelModel
    {
        public int Number { get; set; }

        public Double CorrectRate { get; set; }

        public float ScoreRate { get; set; }
    }
}
