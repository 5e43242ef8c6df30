/*
 * Holds one student's row for the student statistics sheet: number, name, correct count, score and
 * the rate for each.
 */
namespace K12SmartLessonIClicker.Forms.Manager.Reports.Models
{
    public class StudentAnalysisExcelModel
    {
        public string Number { get; set; }

        public string Name { get; set; }

        public int CorrectCount { get; set; }

        public double CorrectRate { get; set; }

        public double Score { get; set; }

        public double ScoreRate { get; set; }
    }
}
