/*
 * Writes the student statistics block in a two-halves layout: a title, a header row repeating
 * number, name and two result columns for each half, then two students per row. Students keep the
 * order of the list passed in. The first half fills columns 0–3 and the second half columns 4–7,
 * and an odd count puts the middle student alone on the last row. Finally the header and data rows
 * get the default bordered style.
 */
using NPOI.SS.UserModel;
using K12SmartLessonIClicker.Forms.Manager.Reports.Models;
using System.Collections.Generic;
using System;

namespace K12SmartLessonIClicker.Forms.Manager.Reports.Sheets
{
    /// <summary>
    /// 学生统计
    /// </summary>
    public class StudentAnalysisSheet : BaseSheet
    {
        public StudentAnalysisSheet(ISheet sheet, int startRow = 0)
            :base(sheet, startRow)
        {
        }

        /// <summary>
        /// socreMode 0 shows CorrectCount and CorrectRate, and other values show Score and
        /// ScoreRate. Unlike the question block, this method returns no row count.
        /// </summary>
        public void Create(string title,List<StudentAnalysisExcelModel> models,int socreMode)
        {
            int currentRow = 0;
            SetTitleColumn(currentRow++, title + "-学生统计", 7);
            int count = models.Count;
            // For 7 students, lines = 3, rowin = 1 and secondSount = 4, so rows pair 0–4, 1–5 and
            // 2–6, and student 3 sits alone on the fourth data row.
            int lines = count/2;
            int rowin = count%2;
            int secondSount = lines + (rowin > 0?1:0);
            IRow title0 = GetRow(currentRow++);
            for (int colin = 0; colin < 2; colin++)
            {
                SetColumn(title0, colin*4, "学号");
                SetColumn(title0, 1 + colin * 4, "姓名");
                if (socreMode == 0)
                {
                    SetColumn(title0, 2 + colin * 4, "正确题数");
                    SetColumn(title0, 3 + colin * 4, "正确率");
                }
                else
                {
                    SetColumn(title0, 2 + colin * 4, "得分");
                    SetColumn(title0, 3 + colin * 4, "得分率");
                }
            }

            // Recomputed with the same formula, so the value does not change.
            secondSount = lines + (rowin > 0 ? 1 : 0);
            for (int colin = 0; colin < lines; colin++)
            {
                var one = models[colin];
                var row = GetRow(currentRow++);
                SetColumn(row, 0, one.Number.ToString());
                SetColumn(row, 1, one.Name.ToString());
                if (socreMode == 0)
                {
                    SetColumn(row, 2, one.CorrectCount.ToString());
                    SetColumn(row, 3, $"{GetRate(one.CorrectRate)}%");
                }
                else
                {
                    SetColumn(row, 2, one.Score.ToString());
                    SetColumn(row, 3, $"{GetRate(one.ScoreRate)}%");
                }
                var two = models[colin + secondSount];
                SetColumn(row, 0+4, two.Number.ToString());
                SetColumn(row, 1+4, two.Name.ToString());
                if (socreMode == 0)
                {
                    SetColumn(row, 2+4, two.CorrectCount.ToString());
                    SetColumn(row, 3+4, $"{GetRate(two.CorrectRate)}%");
                }
                else
                {
                    SetColumn(row, 2+4, two.Score.ToString());
                    SetColumn(row, 3+4, $"{GetRate(two.ScoreRate)}%");
                }
            }

            // models[lines] is the middle student, the only index the paired rows skip.
            if (rowin > 0)
            {
                var one = models[lines];
                var row = GetRow(currentRow++);
                SetColumn(row, 0, one.Number.ToString());
                SetColumn(row, 1, one.Name.ToString());
                if (socreMode == 0)
                {
                    SetColumn(row, 2, one.CorrectCount.ToString());
                    SetColumn(row, 3, $"{GetRate(one.CorrectRate)}%");
                }
                else
                {
                    SetColumn(row, 2, one.Score.ToString());
                    SetColumn(row, 3, $"{GetRate(one.ScoreRate)}%");
                }
            }
            // Rows 1..secondSount+1 are the header and every data row; for 7 students that is
            // sheet rows 1–5 across columns 0–7.
            SetDataAreaBorderStyle(8, secondSount+2);
        }

        private void SetDataAreaBorderStyle(int columnCount, int rowCount)
        {
            var cellStyle = GetCellStyle();
            for (int i = 1; i < rowCount; i++)
            {
                var row = GetRow(i);
                for (int j = 0; j < columnCount; j++)
                {
                    var cell = GetCell(row, j);
                    cell.CellStyle = cellStyle;
                }
            }
        }

        /// <summary>
        /// Rounds to two decimals with Math.Round's default to-even rule, so 66.666 becomes 66.67.
        /// </summary>
        private Double GetRate(Double rate)
        {
            return Math.Round(rate, 2);
        }
    }
}
