using System.Collections.Generic;

namespace K12SmartLessonIClicker.Web.CloudModels
{
    /// <summary>
    /// lesson_record/list 返回：班级课堂记录，按 last_id 分页
    /// </summary>
    public class CloudRecordListModel
    {
        public int status { get; set; }
        public string msg { get; set; }
        public InRecordListData data { get; set; }

        public class InRecordListData
        {
            public List<CloudRecordItem> list { get; set; }
            public int last_id { get; set; }
        }
    }

    /// <summary>
    /// 一条云端课堂记录
    /// </summary>
    public class CloudRecordItem
    {
        public int id { get; set; }
        public int exercise_id { get; set; }
        public string hash { get; set; }
        public string title { get; set; }
        /// <summary>
        /// 1:普通课堂练习,2:模拟试卷 3:云端备份文件
        /// </summary>
        public int type { get; set; }
        public int cloud_type { get; set; }
        public int score_mode { get; set; }
        public int question_count { get; set; }
        public double total_correct_rate { get; set; }
        public string avg_score { get; set; }
        public string created { get; set; }
    }

    /// <summary>
    /// lesson_new/record/question_statistics_v3_1 返回：记录分析与每题分析
    /// </summary>
    public class CloudRecordStatisticsModel
    {
        public int status { get; set; }
        public string msg { get; set; }
        public InStatisticsData data { get; set; }

        public class InStatisticsData
        {
            /// <summary>
            /// 记录分析Json
            /// </summary>
            public string record_json { get; set; }
            public List<CloudRecordQuestionDetail> details { get; set; }
        }
    }

    /// <summary>
    /// 一题的分析Json
    /// </summary>
    public class CloudRecordQuestionDetail
    {
        public int question_id { get; set; }
        public string record_json_detail { get; set; }
    }

    /// <summary>
    /// exercise/upload_lesson_exercise 的 data_json：上传的课堂记录
    /// </summary>
    public class CloudUploadRecordModel : CloudRecordItem
    {
        public string record_json { get; set; }
        public List<CloudRecordQuestionDetail> details { get; set; }
        public List<CloudExerciseStudentDetailDataModel.StudentDetail> students { get; set; }
    }
}
