using K12SmartLessonIClicker.Web.CloudModels;

namespace K12SmartLessonIClicker.AppService
{
    /// <summary>
    /// Version check and installer start for the application.
    /// </summary>
    public interface IUpdateService
    {
        /// <summary>
        /// 安装新版本
        /// </summary>
        void StartToInstall(string ApplicationStartupPath);

        /// <summary>
        /// 检测是否有新版本
        /// </summary>
        bool CheckUpdate(string currentVersion);

        /// <summary>
        /// 获取最新版本信息
        /// </summary>
        CloudUpdateModel GetUpdateInfo();
    }
}
