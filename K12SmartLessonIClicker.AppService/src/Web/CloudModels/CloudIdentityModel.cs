namespace K12SmartLessonIClicker.Web.CloudModels
{
    /// <summary>
    /// school/identity/login 返回：学校token
    /// </summary>
    public class CloudIdentityModel
    {
        public int status { get; set; }
        public string msg { get; set; }
        public InIdentityData data { get; set; }

        public class InIdentityData
        {
            public string school_token { get; set; }
        }
    }
}
