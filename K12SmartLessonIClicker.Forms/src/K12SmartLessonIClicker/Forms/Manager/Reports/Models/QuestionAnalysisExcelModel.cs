using System;
using System.Collections.Generic;

namespace K12SmartLessonIClicker.Forms.Manager.Reports.Models
{
    /// <summary>
    /// 题目报表导出Excel
    /// </summary>
    public class QuestionAnalysisExcelModel
    {
        public QuestionAnalysisExcelModel()
        {
            // Start with an empty list so callers can add options or iterate without a null check;
            // the public setter can still replace it with null.
            Items = new List<QuestionAnalysisItemExcelModel>();
        }

        /// <summary>
        /// 题号
        /// </summary>
        public int Number { get; set; }
        /// <summary>
        /// 正确答案
        /// </summary>
        public string Answer { get; set; }
        /// <summary>
        /// 正确率
        /// </summary>
        public double CorrectRate { get; set; }
        /// <summary>
        /// 题目类型
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// 可选项信息
        /// </summary>
        public List<QuestionAnalysisItemExcelModel> Items { get; set; }
    }
}
