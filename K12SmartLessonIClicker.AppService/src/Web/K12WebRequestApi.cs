using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using K12SmartLessonIClicker.Strings;
using Newtonsoft.Json.Linq;

namespace K12SmartLessonIClicker.Web
{
    /// <summary>
    /// 云平台网关请求：every call goes to CloudApiAddress.BaseUrl and names its route in the k12url
    /// header, with the token and code (k12token, k12code) of the platform ("cloud", user token) or
    /// of the school (SchoolCode, SchoolToken). mode tells the two kinds apart at the call site
    /// (0 platform, 1 school); the gateway reads the kind from k12code, so it sends nothing more.
    /// The headers live on the client, and a client may have several requests out at once (uploads
    /// run in the background), so setting them and starting the send hold the client's lock: the
    /// request copies them as it starts.
    /// </summary>
    public static class K12WebRequestApi
    {
        /// <summary>
        /// GET and deserialize; null when the request fails or the reply status is not 200.
        /// </summary>
        public static async Task<T> GetRequest<T>(IHttpPlatFormClient client, string route, string query, string token, string code) where T : class
        {
            try
            {
                var reply = JObject.Parse(await GetRequest(client, route, query, token, code, 1));
                return (int?)reply["status"] == 200 ? reply.ToObject<T>() : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// GET with the query string; the raw reply, or "" when the request fails.
        /// </summary>
        public static async Task<string> GetRequest(IHttpPlatFormClient client, string route, string query, string token, string code, int mode)
        {
            try
            {
                Task<HttpResponseMessage> sending;
                lock (client)
                {
                    SetHeaders(client, route, token, code);
                    sending = client.GetAsync(CloudApiAddress.BaseUrl + "?" + query);
                }
                using (var response = await sending)
                {
                    return await response.Content.ReadAsStringAsync();
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// POST a form body; the raw reply, or "" when the request fails.
        /// </summary>
        public static async Task<string> PostRequest(IHttpPlatFormClient client, string route, string body, string token, string code, int mode)
        {
            try
            {
                Task<HttpResponseMessage> sending;
                lock (client)
                {
                    SetHeaders(client, route, token, code);
                    sending = client.PostAsync(CloudApiAddress.BaseUrl, new StringContent(body, Encoding.UTF8, "application/x-www-form-urlencoded"));
                }
                using (var response = await sending)
                {
                    return await response.Content.ReadAsStringAsync();
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        private static void SetHeaders(IHttpPlatFormClient client, string route, string token, string code)
        {
            client.AddRequestHeader("k12url", route);
            client.AddRequestHeader("k12token", token);
            client.AddRequestHeader("k12code", code);
            client.AddRequestHeader("k12app", "bp");
            client.AddRequestHeader("k12av", "1");
        }
    }
}
