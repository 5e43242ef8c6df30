/*
 * Carries a class change to event subscribers: the kind of person change, the teacher's class
 * record and the name of the school.
 */
using K12SmartLessonIClicker.AppService.ClassHome.Dto;

namespace K12SmartLessonIClicker.Forms.Manager.EventDatas
{
    public class ChangeClassEventData
    {
        /// <summary>
        /// 人员改变类型
        /// </summary>
        public PersonChangeTypes PersonChangeType { get; set; }

        /// <summary>
        /// 班级Dto
        /// </summary>
        public TeacherClassDto TeacherClassData { get; set; }
        /// <summary>
        /// 学校名称
        /// </summary>
        public string SchoolName { get; set; }
    }
}
