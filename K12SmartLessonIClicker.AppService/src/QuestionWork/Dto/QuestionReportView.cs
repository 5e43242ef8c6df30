/*
 * One question's report row: its number, correct and score rates, group id, and total and earned
 * score. ExerciseAnalyView and ExerciseAnalyDetailsView hold arrays of these.
 */
namespace K12SmartLessonIClicker.AppService.QuestionWork.Dto
{
    public class QuestionReportView
    {
        public int QuestionId { get; set; }
        public int Number { get; set; }
        public double CorrectRate { get; set; }
        public float ScoreRate { get; set; }
        public int QuestionGroupId { get; set; }
        public float TotalScore { get; set; }
        public float Score { get; set; }
        public void SetCorrectRate() { }
    }
}
