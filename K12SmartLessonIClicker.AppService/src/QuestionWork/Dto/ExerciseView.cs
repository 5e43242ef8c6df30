/*
 * Bundles the exercise analysis with one question's detail analysis, so both travel together.
 */
namespace K12SmartLessonIClicker.AppService.QuestionWork.Dto
{
    /// <summary>
    /// 习题交互与分析集合
    /// </summary>
    public class ExerciseView
    {
        public ExerciseAnalyDetailsView ExerciseAnalyDetails { get; set; }

        public ExerciseAnalyView ExerciseAnaly { get; set; }
    }
}
