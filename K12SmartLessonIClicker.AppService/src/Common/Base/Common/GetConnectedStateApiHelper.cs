using System;
using System.Net;
using K12SmartLessonIClicker.Strings;

namespace K12SmartLessonIClicker.Common.Base.Common
{
    /// <summary>
    /// 网络状态：decides online or offline login, so "online" means the cloud gateway answers.
    /// </summary>
    public static class GetConnectedStateApiHelper
    {
        /// <summary>
        /// A short request to the current gateway address (CloudApiAddress.BaseUrl), through the
        /// same default proxy as the other HTTP calls; any answer within the timeout, an error status
        /// included, is online.
        /// </summary>
        public static bool IsInternetConnected()
        {
            try
            {
                var request = WebRequest.Create(CloudApiAddress.BaseUrl.Trim());
                request.Timeout = 3000;
                using (request.GetResponse())
                {
                    return true;
                }
            }
            catch (WebException ex) when (ex.Response != null)
            {
                ex.Response.Dispose();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
