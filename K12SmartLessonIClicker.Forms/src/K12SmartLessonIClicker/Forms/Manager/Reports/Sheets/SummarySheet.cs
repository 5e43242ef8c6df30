/*
 * Writes a quiz summary block into a spreadsheet sheet, one row at a time from row 0: a title,
 * class and time, headcounts, four score-band counts, then an average with a note. ScoreModel
 * picks the layout: 0 gives percentage bands and the average correct rate, and any other value
 * gives point bands from TotalScore and the average score.
 */
using K12SmartLessonIClicker.Forms.Manager.Reports.Models;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;

namespace K12SmartLessonIClicker.Forms.Manager.Reports.Sheets
{
    /// <summary>
    /// 摘要
    /// </summary>
    public class SummarySheet:BaseSheet
    {
        public SummarySheet(ISheet sheet, int startRow = 0)
            :base(sheet, startRow)
        {
        }

        /// <summary>
        /// Every call writes seven rows (indices 0 to 6) and returns 7, the number of rows used.
        /// </summary>
        public int Create(SummaryExcelModel model)
        {
            int currentRow = 0;
            SetTitleColumn(currentRow++, model.WorkName + "-摘要",7);
            // The time shown is when the quiz was taken (WorkTime, the export time when unknown).
            Set2Column(currentRow++, new List<string>() { "班级", model.ClassName, "时间", model.WorkTime });
            // TotalCount counts only students who submitted, so the class size is TotalCount plus
            // NotCount.
            Set2Column(currentRow++, new List<string>() { "班级总人数", (model.TotalCount + model.NotCount).ToString(), "未提交", model.NotCount.ToString() });
            List<string> scoreMode = new List<string>();
            if (model.ScoreModel == 0)
            {
                scoreMode=new List<string>() {  "90%以上", "90%-80%", "80%-60%", "60%以下" };
            }
            else
            {
                // Score-mode bands are fractions of the full mark: with TotalScore 50 they read
                // "45以上", "45-40", "40-30", "30以下".
                scoreMode = new List<string>() { $"{GetScore(model.TotalScore, 0.9)}以上", $"{GetScore(model.TotalScore, 0.9)}-{GetScore(model.TotalScore, 0.8)}", $"{GetScore(model.TotalScore, 0.8)}-{GetScore(model.TotalScore, 0.6)}", $"{GetScore(model.TotalScore, 0.6)}以下" };
            }
            // The band labels and counts pair up in order: Rate90Count goes with scoreMode[0] and
            // Rate00Count with scoreMode[3].
            Set2Column(currentRow++, new List<string>() { scoreMode[0], $"{model.Rate90Count}人", scoreMode[1], $"{model.Rate80Count}人" });
            Set2Column(currentRow++, new List<string>() { scoreMode[2], $"{model.Rate60Count}人", scoreMode[3], $"{model.Rate00Count}人" });
            if (model.ScoreModel == 0)
            {
                // AverageCorrectRate is printed as a percentage as it stands, only rounded to two
                // decimals, so 87.456 shows as "87.46%".
                Set4Column(currentRow++, new List<string>() { "平均正确率", $"{Math.Round(model.AverageCorrectRate, 2)}%" });
                Set8Column(currentRow++, "平均正确率只统计已提交的学生，未提交的学生不计入统计");
            }
            else
            {
                Set4Column(currentRow++, new List<string>() { "平均分", $"{Math.Round(model.AverageCorrectScore, 2)}"});
                Set8Column(currentRow++, "平均分和及格率只统计已提交的学生，未提交学生不计入统计");
            }
            return currentRow;
        }

        /// <summary>
        /// Rounding to two decimals drops floating-point noise, so 33 × 0.9 shows as 29.7 rather
        /// than a long fraction.
        /// </summary>
        private double GetScore(double totalSocre, double rate)
        {
            return Math.Round(totalSocre * rate, 2);
        }

    }
}
