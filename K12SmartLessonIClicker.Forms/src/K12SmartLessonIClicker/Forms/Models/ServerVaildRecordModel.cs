namespace K12SmartLessonIClicker.Forms.Models
{
    /// <summary>
    /// 授权平台最后一次验证的结果（AES 加密后写入 IClicker.server.record）
    /// </summary>
    public class ServerVaildRecordModel
    {
        public bool IsVaild { get; set; }

        public string ErrorMsg { get; set; }
    }
}
