/*
 * Checks a remote description for a newer application version and starts an installer. CheckUpdate
 * gets the description through GetUpdateInfo and compares versions numerically. StartToInstall
 * saves the installer path in a field, waits two seconds, then starts a thread whose install
 * method launches that path as a new process.
 */
using K12SmartLessonIClicker.Common;
using K12SmartLessonIClicker.Strings;
using K12SmartLessonIClicker.Web;
using K12SmartLessonIClicker.Web.CloudModels;
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.Threading;

namespace K12SmartLessonIClicker.AppService
{
    public class UpdateService : IUpdateService
    {
        ILogService _logService;
        IHttpPlatFormClient _httpPlatform;
        /// <summary>
        /// Shared between StartToInstall and the install thread. It must be set before the thread
        /// starts.
        /// </summary>
        string _applicationStartUp = "";

        public UpdateService(ILogService logService, IHttpPlatFormClient httpPlatFormClient)
        {
            _logService = logService;
            _httpPlatform = httpPlatFormClient;
        }

        /// <summary>
        /// 检查是否有更新
        /// </summary>
        /// <param name="currentVersion">当前版本号</param>
        /// <returns>是否有更新</returns>
        public bool CheckUpdate(string currentVersion)
        {
            // Returns true only when the remote version is strictly greater, compared part by part
            // as numbers. For example, 1.2.10 beats 1.2.9, while equal versions give false. A
            // missing data block or missing version also gives false.
            CloudUpdateModel cloudUpdateModel = GetUpdateInfo();
            if (cloudUpdateModel.data == null)
            {
                return false;
            }
            if (cloudUpdateModel.data.version != null)
            {
                // Version parsing throws on malformed strings, and these exceptions are not caught
                // in this method.
                Version version = new Version(cloudUpdateModel.data.version);
                if (version > new Version(currentVersion))
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        public CloudUpdateModel GetUpdateInfo()
        {
            try
            {
                string requestUrl = CloudApiAddress.UpgradingDecriptionInfoServerUrl;//请求连接
                // Blocks the calling thread on .Result until the response body is read.
                var httpResult = _httpPlatform.GetAsync(requestUrl).Result.Content.ReadAsStringAsync().Result;
                CloudUpdateModel cloudUpdateModel = JsonConvert.DeserializeObject<CloudUpdateModel>(httpResult);
                return cloudUpdateModel;
            }
            catch (Exception)
            {
                // Any failure, from network or JSON, yields a fresh model instead of an exception.
                return new CloudUpdateModel();
            }
        }

        public void StartToInstall(string ApplicationStartupPath)
        {
            // The path is saved before Start, so install reads the right value. Thread.Sleep
            // delays the calling thread, not the new one, by 2000 ms.
            Thread threadInstall = new Thread(install);
            _applicationStartUp = ApplicationStartupPath;
            Thread.Sleep(2000);
            threadInstall.Start();
        }

        private void install()
        {
            // Starts the saved path as a new process with default start settings.
            var proc = new Process();
            proc.StartInfo.FileName = _applicationStartUp;
            proc.Start();
        }

    }
}
