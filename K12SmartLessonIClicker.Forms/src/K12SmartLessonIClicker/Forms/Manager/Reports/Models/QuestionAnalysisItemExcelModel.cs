/*
 * Pairs one answer option with the number of students who chose it.
 */
namespace K12SmartLessonIClicker.Forms.Manager.Reports.Models
{
    public class QuestionAnalysisItemExcelModel
    {
        public string Option { get; set; }

        public int StudentCount { get; set; }
    }
}
