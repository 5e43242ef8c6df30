/*
 * Writes the question statistics block: a title over columns 0–7, a header row of two number/rate
 * pairs, then the questions sorted by Number and split into two halves shown side by side. The
 * left pair of each row comes from the first half and the right pair from the second. An odd count
 * leaves the middle question alone on a last row. Create returns the relative row index after the
 * block.
 */
using K12SmartLessonIClicker.Forms.Manager.Reports.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using NPOI.SS.UserModel;

namespace K12SmartLessonIClicker.Forms.Manager.Reports.Sheets
{
    /// <summary>
    /// 题目统计
    /// </summary>
    public class QuestionSheet : BaseSheet
    {
        public QuestionSheet(ISheet sheet, int startRow)
            : base(sheet, startRow)
        {
        }

        /// <summary>
        /// scoreMode 0 shows CorrectRate and any other value shows ScoreRate, in both the header
        /// and the data.
        /// </summary>
        public int Create(List<QuestionExcelModel> models, string workName, int scoreMode)
        {
            int currentRow = 0;
            SetTitleColumn(currentRow++, workName + "-题目统计", 7);

            if (scoreMode == 0)
            {
                Set2Column(currentRow++, new List<string>() { "题号", "正确率", "题号", "正确率" });
            }
            else
            {
                Set2Column(currentRow++, new List<string>() { "题号", "得分率", "题号", "得分率" });
            }

            //排序  防止题号不按11 12的顺序
            var sortModel = models.OrderBy(p => p.Number).ToList();

            //默认每行显示2列
            int count = sortModel.Count();
            // For 5 questions, lines = 2, rowin = 1 and secondSount = 3, so rows pair sorted items
            // 0 with 3 and 1 with 4, and item 2 fills the left half of a final row with the right
            // half blank. For 4 questions, the pairs are 0–2 and 1–3.
            int lines = count/2;
            int rowin = count % 2;
            int secondSount = lines + (rowin > 0 ? 1 : 0);
            for (int colin = 0; colin < lines; colin++)
            {
                var rowCount = new string[4];
                var one = sortModel[colin];
                rowCount[0] = one.Number.ToString();
                rowCount[1] = GetRate(one, scoreMode);
                var two = sortModel[colin + secondSount];
                rowCount[2] = two.Number.ToString();
                rowCount[3] = GetRate(two, scoreMode);
                Set2Column(currentRow++, rowCount.ToList());
            }
            if (rowin > 0)
            {
                var count2 = new[] { "", "", "", "" };
                var one = sortModel[secondSount-1];
                count2[0] = one.Number.ToString();
                count2[1] = GetRate(one, scoreMode);
                Set2Column(currentRow++, count2.ToList());
            }
            return currentRow;
        }

        /// <summary>
        /// Formats with ToString in the current culture and adds a percent sign, so 87.5 becomes
        /// "87.5%"; the value is treated as already a percentage.
        /// </summary>
        private string GetRate(QuestionExcelModel model,int scoreModel)
        {
            if (scoreModel == 0)
            {
                return model.CorrectRate.ToString() + "%";
            }
            else
            {
                return model.ScoreRate.ToString() + "%";
            }
        }
    }
}
