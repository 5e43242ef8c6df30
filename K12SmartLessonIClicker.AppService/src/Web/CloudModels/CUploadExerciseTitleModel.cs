namespace K12SmartLessonIClicker.Web.CloudModels
{
    /// <summary>
    /// question/add 与记录上传的返回：新建的云端ID
    /// </summary>
    public class CUploadExerciseTitleModel
    {
        public int status { get; set; }
        public string msg { get; set; }
        public InTitleData data { get; set; }

        public class InTitleData
        {
            public int id { get; set; }
        }
    }
}
