using System.Collections.Generic;

namespace K12SmartLessonIClicker.Web.CloudModels
{
    /// <summary>
    /// lesson_record/exercise_student_detail 返回
    /// </summary>
    public class CloudExerciseStudentDetailModel
    {
        public int status { get; set; }
        public string msg { get; set; }
        public CloudExerciseStudentDetailDataModel data { get; set; }
    }

    /// <summary>
    /// 课堂记录的学生答案明细
    /// </summary>
    public class CloudExerciseStudentDetailDataModel
    {
        public List<StudentDetail> list { get; set; } = new List<StudentDetail>();

        public class StudentDetail
        {
            public int student_id { get; set; }
            public string student_name { get; set; }
            public List<CloudExerciseStudentDetailDataQuestionModel> questions { get; set; }
        }
    }

    /// <summary>
    /// 一个学生一道题的作答
    /// </summary>
    public class CloudExerciseStudentDetailDataQuestionModel
    {
        public long question_item_id { get; set; }
        /// <summary>
        /// 题号
        /// </summary>
        public int number { get; set; }
        /// <summary>
        /// 大题号
        /// </summary>
        public int question_num { get; set; }
        public int type { get; set; }
        /// <summary>
        /// 0=未作答 1=正确 2=错误 3=半对
        /// </summary>
        public int judge { get; set; }
        public float score { get; set; }
        public float full_score { get; set; }
    }
}
