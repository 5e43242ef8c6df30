using System.Collections.Generic;

namespace K12SmartLessonIClicker.Web.CloudModels
{
    /// <summary>
    /// route.json：地区及其网关地址
    /// </summary>
    public class CloudLocalityRegionModel
    {
        public InRegionData data { get; set; }

        public class InRegionData
        {
            public List<List> list { get; set; }
        }

        public class List
        {
            public string name { get; set; }
            /// <summary>
            /// 网关地址
            /// </summary>
            public string url { get; set; }
            /// <summary>
            /// 1=可用
            /// </summary>
            public int status { get; set; }
            public string region_id { get; set; }
        }
    }
}
