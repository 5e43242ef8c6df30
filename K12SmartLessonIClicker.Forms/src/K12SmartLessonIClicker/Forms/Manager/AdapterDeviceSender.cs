using K12AdapterLibrary.AnswerAdapter;
using K12SmartLessonIClicker.Strings;

namespace K12SmartLessonIClicker.Forms.Manager
{
    public class AdapterDeviceSender : K12AdapterQuestionSender
    {
        /// <summary>
        /// The course argument is ignored. Id and name always come from the current lesson's login
        /// cache.
        /// </summary>
        protected override int getCourse(int course)
        {
            return base.getCourse(ClassLoginDataCache.CourseId);
        }

        protected override string getCourseName(int course)
        {
            return ClassLoginDataCache.CoureseName;
        }
    }
}
