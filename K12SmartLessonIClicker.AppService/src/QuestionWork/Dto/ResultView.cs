/*
 * One student's answer to one question, with IsCorrect held as an int flag.
 */
namespace K12SmartLessonIClicker.AppService.QuestionWork.Dto
{
    /// <summary>
    /// 作答结果
    /// </summary>
    public class ResultView
    {
        public long QuestionId { get; set; }

        public string Result { get; set; }

        public int IsCorrect { get; set; }
    }
}
