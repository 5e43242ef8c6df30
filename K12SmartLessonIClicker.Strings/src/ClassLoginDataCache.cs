using System.Collections.Generic;

namespace K12SmartLessonIClicker.Strings
{
    /// <summary>
    /// 班级登录缓存
    /// </summary>
    public class ClassLoginDataCache
    {
        /// <summary>
        /// 是否已经登录
        /// </summary>
        public static bool IsLogin { get; set; } = false;
        /// <summary>
        /// 是否离线登录
        /// </summary>
        public static bool IsOfflineLogin { get; set; } = false;

        /// <summary>
        /// 教师头像路径
        /// </summary>
        public static string TeacherImagePath { get; set; } = string.Empty;

        /// <summary>
        /// 年级ID
        /// </summary>
        public static int GradeId { get; set; }

        /// <summary>
        /// 年级名称
        /// </summary>
        public static string GradeName { get; set; }

        /// <summary>
        /// 班级ID
        /// </summary>
        public static int ClassId { get; set; }

        /// <summary>
        /// 班级名称
        /// </summary>
        public static string ClassName { get; set; }

        /// <summary>
        /// 课程ID
        /// </summary>
        public static int CourseId { get; set; }

        /// <summary>
        /// 课程名称
        /// </summary>
        public static string CoureseName { get; set; }


        /// <summary>
        /// 当前班级学生列表
        /// </summary>
        public static List<StudentDataCache> StudentListCache = new List<StudentDataCache>();
    }
}
