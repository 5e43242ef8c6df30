using System.Collections.Generic;

namespace K12SmartLessonIClicker.Web.CloudModels
{
    /// <summary>
    /// user/info 返回：教师、班级与课程
    /// </summary>
    public class CloudTeacherModel
    {
        public int status { get; set; }
        public string msg { get; set; }
        public InTeacherData data { get; set; }

        public class InTeacherData
        {
            public int teacher_id { get; set; }
            /// <summary>
            /// 头像（文件服务器相对路径）
            /// </summary>
            public string avatar { get; set; }
            public List<InTeacherClass> @class { get; set; }
        }

        public class InTeacherClass
        {
            public int id { get; set; }
            public string name { get; set; }
            public int grade_id { get; set; }
            public string grade_name { get; set; }
            public List<InTeacherCourse> course { get; set; }
        }

        public class InTeacherCourse
        {
            public int id { get; set; }
            public string name { get; set; }
        }
    }
}
