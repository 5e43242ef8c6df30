using System.Collections.Generic;

namespace K12SmartLessonIClicker.Web.CloudModels
{
    /// <summary>
    /// public/class_student 返回：班级学生
    /// </summary>
    public class CloudStudentModels
    {
        public int status { get; set; }
        public string msg { get; set; }
        public InStudentData data { get; set; }

        public class InStudentData
        {
            public List<InStudentClass> @class { get; set; }
        }

        public class InStudentClass
        {
            public int id { get; set; }
            public List<StudentDetails> student { get; set; }
        }

        public class StudentDetails
        {
            public int id { get; set; }
            public int user_id { get; set; }
            public string name { get; set; }
            /// <summary>
            /// 答题器序列号
            /// </summary>
            public string device_sn { get; set; }
            /// <summary>
            /// 学号
            /// </summary>
            public string sequence_no { get; set; }
        }
    }
}
