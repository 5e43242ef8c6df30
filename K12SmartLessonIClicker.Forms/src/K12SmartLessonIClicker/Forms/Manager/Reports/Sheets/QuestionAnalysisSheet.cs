/*
 * Builds the per-question analysis table: a title row, then a header row with question number,
 * correct answer, rate and one column per answer option, then one row per question giving how many
 * students picked each option. GetAnswerList first derives the option columns from all models.
 * Create then sizes those columns, writes the rows and borders the header and data area with the
 * shared default style. The last entry of each model's Items always goes into the final,
 * unanswered column; the other entries are placed by matching their option text against the column
 * headers.
 */
using K12SmartLessonIClicker.Forms.Manager.Reports.Models;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace K12SmartLessonIClicker.Forms.Manager.Reports.Sheets
{
    /// <summary>
    /// 单题分析（excel）
    /// </summary>
    public class QuestionAnalysisSheet: BaseSheet
    {
        /// <summary>
        /// 创建单题分析
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="startRow"></param>
        public QuestionAnalysisSheet(ISheet sheet, int startRow = 0)
            :base(sheet, startRow)
        {
            // Extends the base widths of columns 0–7 to columns 0–19, all at 2560 units, before
            // Create narrows the option columns.
            for (int i = 0; i < 20; i++)
            {
                sheet.SetColumnWidth(i, 2560);
            }
        }

        /// <summary>
        /// 创建
        /// </summary>
        /// <param name="title"></param>
        /// <param name="models"></param>
        /// <param name="scoreMode"></param>
        public int Create(string title, List<QuestionAnalysisExcelModel> models, int scoreMode)
        {
            int currentRow = 0;
            List<string> items = GetAnswerList(models);//选项的列表
            // With six or more option columns the option columns are narrowed. For 8 options,
            // column = 2, and columns 3 through 9 get (8-2)*256 = 1536 units, about 6 characters.
            if (items.Count >= 6)
            {
                int column = items.Count - 6;
                for (int i = 0; i < items.Count-1; i++)
                {
                    mSheet.SetColumnWidth(i + 3, (8 - column) * 256);
                }
            }
            // The title spans column 0 through 2 + items.Count, which is the last option column.
            SetTitleColumn(currentRow++, title + "-单题分析", 2 + items.Count);
            IRow row_1 = GetRow(currentRow++);
            SetColumn(row_1, 0, "题号");
            SetColumn(row_1, 1, "正确答案");
            if (scoreMode == 0)
            {
                SetColumn(row_1, 2, "正确率");
            }
            else
            {
                SetColumn(row_1, 2, "得分率");
            }
            for (int i = 0; i < items.Count; i++)
            {
                string item = items[i];
                SetColumn(row_1, 3 + i, item);
            }

            // lastCellIndex is the column of the list's final entry, the unanswered option; with a
            // 6-entry list it is 3 + 5 = 8.
            const int notEmptyCellItemOffset = 2;
            int lastCellIndex = items.Count + notEmptyCellItemOffset;
            foreach (QuestionAnalysisExcelModel model in models)
            {
                var row = GetRow(currentRow++);
                SetColumn(row, 0, $"{model.Number}");
                SetColumn(row, 1, $"{model.Answer}");
                SetColumn(row, 2, $"{model.CorrectRate}%");
                //单题分析中可能存在“数字回答”这些个自定义答案，聚类出来之后答案一定大于ABCDEF，
                //但是切记此时像BC只定义成单个字母，并且可能出现回答数为 0 的情况，所以切记全部统计答案
                for (int d = 0; d < model.Items.Count - 1; d++)
                {
                    // Every entry except the last is placed here. An option such as C matches the
                    // header C, and A or B match A(X) and B(√) because the search uses Contains.
                    // An option that no header contains falls back to column 3 + d, its position
                    // within this model's list.
                    var modelItem = model.Items[d];

                    //找出选项在前端的模型里面第几个
                    var findALike = items.FirstOrDefault(p => p.Contains(modelItem.Option));
                    // The first header containing the text wins, so the header order decides where
                    // a partial match lands.
                    if (false == string.IsNullOrWhiteSpace(findALike))
                    {
                        var targetIndex = items.IndexOf(findALike);
                        SetColumn(row, 3 + targetIndex, modelItem.StudentCount.ToString());
                    }
                    else
                    {
                        SetColumn(row, 3 + d, modelItem.StudentCount.ToString());
                    }
                }
                    // The model's final entry is taken as the unanswered count; an empty Items
                    // list makes this index -1 and throws ArgumentOutOfRangeException.
                    SetColumn(row, lastCellIndex, model.Items[model.Items.Count-1].StudentCount.ToString());
            }
            // Borders columns 0..lastCellIndex of sheet rows 1..models.Count+1, the header and
            // data rows, and leaves the title row with its header style.
            SetDataAreaBorderStyle(lastCellIndex + 1, models.Count + 2);
            return currentRow;
        }


        /// <summary>
        /// Walks sheet rows 1 to rowCount - 1 and gives columns 0..columnCount-1 the default style,
        /// creating cells that were never written so the bordered grid has no gaps.
        /// </summary>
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
        /// 获取选项列表
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        private List<string> GetAnswerList(List<QuestionAnalysisExcelModel> models)
        {
            // The query is lazy, so each Contains call below re-runs it over every model's items.
            var items = models.SelectMany(p => p.Items).Select(p => p.Option);

            var result = new List<string>();
            result.Add("A(X)");
            result.Add("B(√)");
            if (items.Contains("C")) result.Add("C");
            if (items.Contains("D")) result.Add("D");
            if (items.Contains("E")) result.Add("E");
            if (items.Contains("F")) result.Add("F");

            if (items.Contains("G")) result.Add("G");
            if (items.Contains("H")) result.Add("H");
            result.Add("未作答");
            return result;
        }
    }
}
