using System.Collections.Generic;

namespace K12SmartLessonIClicker.Web.CloudModels
{
    /// <summary>
    /// cloud/index_relation_list 返回：账户所属学校
    /// </summary>
    public class CloudShoolModel
    {
        public int status { get; set; }
        public string msg { get; set; }
        public InSchoolListData data { get; set; }

        public class InSchoolListData
        {
            public List<InSchoolListDataItem> list { get; set; }

            public class InSchoolListDataItem
            {
                public string school_code { get; set; }
                /// <summary>
                /// 教师姓名
                /// </summary>
                public string name { get; set; }
                public string school_name { get; set; }
                public string school_token { get; set; }
                public int user_id { get; set; }
                public int user_type { get; set; }
            }
        }
    }
}
