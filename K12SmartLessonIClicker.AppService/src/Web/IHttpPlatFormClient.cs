using System.Net.Http;
using System.Threading.Tasks;

namespace K12SmartLessonIClicker.Web
{
    /// <summary>
    /// 云平台Http客户端；headers set on it go with every later request of the same instance.
    /// </summary>
    public interface IHttpPlatFormClient
    {
        /// <summary>
        /// Sets a header, replacing any value it had.
        /// </summary>
        void AddRequestHeader(string name, string value);

        Task<HttpResponseMessage> GetAsync(string url);

        Task<HttpResponseMessage> PostAsync(string url, HttpContent content);
    }
}
