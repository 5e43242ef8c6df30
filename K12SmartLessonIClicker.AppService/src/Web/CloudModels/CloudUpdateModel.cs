namespace K12SmartLessonIClicker.Web.CloudModels
{
    /// <summary>
    /// version/last 返回；data 为 null 表示没有更新信息
    /// </summary>
    public class CloudUpdateModel
    {
        public int status { get; set; }
        public string msg { get; set; }
        public InUpdateData data { get; set; }

        public class InUpdateData
        {
            /// <summary>
            /// 版本号，如 1.2.0.0
            /// </summary>
            public string version { get; set; }
            /// <summary>
            /// 1=强制更新
            /// </summary>
            public int mandatory { get; set; }
            /// <summary>
            /// 图标地址
            /// </summary>
            public string thum { get; set; }
            /// <summary>
            /// 安装包地址
            /// </summary>
            public string download { get; set; }
        }
    }
}
