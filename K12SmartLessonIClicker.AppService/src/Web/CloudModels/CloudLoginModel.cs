namespace K12SmartLessonIClicker.Web.CloudModels
{
    /// <summary>
    /// cloud/member/login_rsa 返回
    /// </summary>
    public class CloudLoginModel
    {
        public int status { get; set; }
        public string msg { get; set; }
        public InLoginData data { get; set; }

        public class InLoginData
        {
            public string kid { get; set; }
            public string token { get; set; }
            /// <summary>
            /// 文件下载地址
            /// </summary>
            public string file { get; set; }
            /// <summary>
            /// 文件上传地址
            /// </summary>
            public string file_up { get; set; }
            public string mobile { get; set; }
            public int user_type { get; set; }
        }
    }
}
