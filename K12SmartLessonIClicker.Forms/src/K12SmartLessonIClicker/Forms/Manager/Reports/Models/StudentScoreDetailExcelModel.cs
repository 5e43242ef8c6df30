/*
 * Carries the data for the score detail sheet: one class name shared by every student row, the
 * question groups that form the header, and the students whose scores fill the rows below it.
 */
using System.Collections.Generic;

namespace K12SmartLessonIClicker.Forms.Manager.Reports.Models
{
    /// <summary>
    /// 成绩明细
    /// </summary>
    public class StudentScoreDetailExcelModel
    {
        /// <summary>
        /// Both lists start empty rather than null, so the sheet's foreach loops run without null
        /// checks.
        /// </summary>
        public StudentScoreDetailExcelModel()
        {
            Questions = new List<StudentScoreDetailExcelQuestionItemModel>();
            Students = new List<StudentScoreDetailExcelItemModel>();
        }

        /// <summary>
        /// 班级
        /// </summary>
        public string ClassName { get; set; }

        public List<StudentScoreDetailExcelQuestionItemModel> Questions { get; set; } 

        public List<StudentScoreDetailExcelItemModel> Students { get; set; }
    }
}
