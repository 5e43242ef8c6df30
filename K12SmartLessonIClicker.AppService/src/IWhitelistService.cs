namespace K12SmartLessonIClicker.AppService
{
    /// <summary>
    /// Whitelist content is read and written as one whole string.
    /// </summary>
    public interface IWhitelistService
    {
        /// <summary>
        /// 获取解析名单
        /// </summary>
        string GetContent();

        /// <summary>
        /// 设置解析名单
        /// </summary>
        void SetContent(string content);
    }
}
