namespace K12SmartLessonIClicker.Forms.Models
{
    /// <summary>
    /// 授权平台对激活请求的应答
    /// </summary>
    public class PlatformActivateModel
    {
        public class ActivateData
        {
            public string SchoolCode { get; set; }

            /// <summary>
            /// 产品等级
            /// </summary>
            public int Mode { get; set; }

            /// <summary>
            /// 过期时间（Unix 时间戳）
            /// </summary>
            public string ExpiredDate { get; set; }
        }

        public bool IsValid { get; set; }

        public string ErrorMsg { get; set; }

        public ActivateData Data { get; set; }
    }
}
