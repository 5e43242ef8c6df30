/*
 * One answer option's tally for a question: students choosing it, their share, their names and an
 * IsRight flag.
 */
namespace K12SmartLessonIClicker.AppService.QuestionWork.Dto
{
    public class OptionView
    {
        public string Option { get; set; }

        public int StudentCount { get; set; }

        public double Rate { get; set; }

        public string StudentNames { get; set; }

        public int IsRight { get; set; }
    }
}
