/*
 * Wraps one HttpPlatFormClient, created once in the static constructor and shared by every call.
 * Get and Post return the response body as a string whatever the status code. On any exception
 * they log the URL at information level and return string.Empty, so callers cannot tell a failure
 * from an empty body.
 */
using K12SmartLessonIClicker.Web;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace K12SmartLessonIClicker.Forms.Utility
{
    public class HttpClientHelper
    {
        private static IHttpPlatFormClient _httpPlatForm;
        static HttpClientHelper() {
            _httpPlatForm = new HttpPlatFormClient();
        }
        public async static Task<string> Get(string url)
        {
            try
            {
                var response = await _httpPlatForm.GetAsync(url);
                return await response.Content.ReadAsStringAsync();
            }
            catch (Exception e)
            {
                K12Logger.Instance().WriteInformationLog(typeof(HttpClientHelper), "Get:网络请求失败:"+ url);
                return string.Empty;
            }
        }

        public async static Task<string> Post(string url, FormUrlEncodedContent content)
        {
            try
            {
                var response = await _httpPlatForm.PostAsync(url, content);
                return await response.Content.ReadAsStringAsync();
            }
            catch (Exception e)
            {
                K12Logger.Instance().WriteInformationLog(typeof(HttpClientHelper), "Post:网络请求失败:"+url);
                return string.Empty;
            }
        }

    }
}
