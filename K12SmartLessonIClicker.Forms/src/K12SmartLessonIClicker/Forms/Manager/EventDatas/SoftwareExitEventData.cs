/*
 * Event data whose one flag tells handlers whether the application should exit.
 */
namespace K12SmartLessonIClicker.Forms.Manager.EventDatas
{
    public class SoftwareExitEventData
    {
        public bool IsExitApp { get; set; }
    }
}
