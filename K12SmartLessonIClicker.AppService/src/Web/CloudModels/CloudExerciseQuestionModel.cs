using System.Collections.Generic;

namespace K12SmartLessonIClicker.Web.CloudModels
{
    /// <summary>
    /// question/list 返回：我的练习，按 last_id 分页
    /// </summary>
    public class CloudExerciseQuestionModel
    {
        public int status { get; set; }
        public string msg { get; set; }
        public InExerciseData data { get; set; }

        public class InExerciseData
        {
            public List<InExerciseItem> list { get; set; }
            public int last_id { get; set; }
        }

        public class InExerciseItem
        {
            public int id { get; set; }
            public string title { get; set; }
            /// <summary>
            /// 文件服务器上的练习Json路径
            /// </summary>
            public string key { get; set; }
            public string created { get; set; }
            public string publisher { get; set; }
            public int power { get; set; }
            public int is_score { get; set; }
            public int user_id { get; set; }
            public int is_open { get; set; }
        }
    }
}
