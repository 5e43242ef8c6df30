/*
 * Writes the score detail sheet. One header row comes first, then one row per student with name,
 * class, total score and, for each question group, a subtotal followed by the score of each
 * question in that group. Every cell goes through the local SetColumn, which applies the shared
 * default style with a 12.8-point font created in the constructor. Header and student columns line
 * up only when each student's GroupScores follows model.Questions group by group and question by
 * question.
 */
using K12SmartLessonIClicker.Forms.Manager.Reports.Models;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System.Linq;

namespace K12SmartLessonIClicker.Forms.Manager.Reports.Sheets
{
    /// <summary>
    /// F-成绩明细sheet
    /// </summary>
    public class StudentScoreDetailSheet : BaseSheet
    {
        private IFont font;
        /// <summary>
        /// Uses the single-argument base constructor, so mStartRow is 0 and rows are written from
        /// the top of the sheet.
        /// </summary>
        public StudentScoreDetailSheet(ISheet sheet)
            :base(sheet)
        {
            font = mSheet.Workbook.CreateFont();
            font.FontHeight = 16 * 16;
        }

        public void Create(StudentScoreDetailExcelModel model)
        {
            //每道题默认一列
            int currentRow = 0;

            int firstColumn = 0;
            var row_0 = GetRow(currentRow);

            //第一行
            SetColumn(row_0, firstColumn++, "姓名");
            SetColumn(row_0, firstColumn++, "班级");
            SetColumn(row_0, firstColumn++, "总分");
            // For groups G1 with questions 1 and 2 and G2 with question 3, the header reads name,
            // class, total, G1, 1, 2, G2, 3.
            foreach (StudentScoreDetailExcelQuestionItemModel question in model.Questions)
            {
                SetColumn(row_0, firstColumn++, question.Name);
                foreach (var qtion in question.QuestionNo)
                {
                    SetColumn(row_0, firstColumn++, qtion.Number.ToString());
                }
            }

            // firstColumn now equals the number of header columns; each gets 3584 units, about 14
            // characters.
            for (int i = 0; i < firstColumn; i++)
            {
                mSheet.SetColumnWidth(i, 3584);
            }

            //其他行
            foreach (StudentScoreDetailExcelItemModel student in model.Students)
            {
                firstColumn = 0;
                var row = GetRow(++currentRow);
 
                SetColumn(row, firstColumn++, student.Name);
                SetColumn(row, firstColumn++, model.ClassName);
                // The total is summed from Scores, separately from the group subtotals written
                // next.
                var sumScore = student.Scores.Sum(p => p.Score);
                SetColumn(row, firstColumn++, sumScore.ToString());
                foreach (var groupScore in student.GroupScores)
                {
                    SetColumn(row, firstColumn++, groupScore.Sum(p=>p.Score).ToString());
                    foreach (var score in groupScore)
                    {
                        SetColumn(row, firstColumn++, score.Score.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Hides BaseSheet.SetColumn for calls made in this class and applies the style after
        /// writing the value.
        /// </summary>
        protected void SetColumn(IRow row, int column, string content)
        {
            var _col = GetCell(row, column);
            _col.SetCellValue(content);
            var cellStyle = GetCellStyle();
            _col.CellStyle = cellStyle;
        }

        /// <summary>
        /// Sets this sheet's font on the cached base style on every call. Because the base caches
        /// one object, every cell styled through GetCellStyle on this instance shares the font.
        /// </summary>
        protected override ICellStyle GetCellStyle()
        {
            var cellStyle = base.GetCellStyle();
            cellStyle.SetFont(font);
            return cellStyle;
        }
    }
}
