using System.Net.Http;
using System.Threading.Tasks;

namespace K12SmartLessonIClicker.Web
{
    /// <summary>
    /// IHttpPlatFormClient over one HttpClient (default proxy settings). The tasks are HttpClient's
    /// own, which do not resume on the caller's context, so blocking on .Result is safe.
    /// </summary>
    public class HttpPlatFormClient : IHttpPlatFormClient
    {
        private readonly HttpClient _client = new HttpClient();

        public void AddRequestHeader(string name, string value)
        {
            _client.DefaultRequestHeaders.Remove(name);
            _client.DefaultRequestHeaders.TryAddWithoutValidation(name, value);
        }

        public Task<HttpResponseMessage> GetAsync(string url)
        {
            return _client.GetAsync(url.Trim());
        }

        public Task<HttpResponseMessage> PostAsync(string url, HttpContent content)
        {
            return _client.PostAsync(url.Trim(), content);
        }
    }
}
