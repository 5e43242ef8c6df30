namespace K12SmartLessonIClicker.Forms.Models
{
    /// <summary>
    /// 云端接口的通用应答：status 为 200 时 data 有效
    /// </summary>
    public class BasicCloudModel<T>
    {
        public int status { get; set; }

        public string msg { get; set; }

        public T data { get; set; }
    }
}
