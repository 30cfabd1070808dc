// Stand-in for Unity (UnityEngine.Networking): a real HTTP GET. The setting UNITY_HOSTS, for example
// "www.studio.example=http://127.0.0.1:8000", sends a URL whose host is named there to that address
// on this machine instead; unset, the URL's own host is asked.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly string url;
        UnityWebRequest(string url) { this.url = url; }

        public bool isNetworkError { get; private set; }
        public bool isHttpError { get; private set; }
        public string error { get; private set; }
        public DownloadHandler downloadHandler { get; } = new DownloadHandler();

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri);

        public UnityWebRequestAsyncOperation SendWebRequest() => new UnityWebRequestAsyncOperation(Fetch());

        async Task Fetch()
        {
            try
            {
                using var response = await client.GetAsync(Mapped(url));
                downloadHandler.text = await response.Content.ReadAsStringAsync();
                isHttpError = !response.IsSuccessStatusCode;
                if (isHttpError) error = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                isNetworkError = true;
                error = e.Message;
            }
        }

        static string Mapped(string url)
        {
            var uri = new Uri(url);
            foreach (var entry in (Environment.GetEnvironmentVariable("UNITY_HOSTS") ?? "").Split(';'))
            {
                var pair = entry.Split('=', 2);
                if (pair.Length == 2 && pair[0].Trim() == uri.Host) return pair[1].Trim().TrimEnd('/') + uri.PathAndQuery;
            }
            return url;
        }
    }

    public class DownloadHandler
    {
        public string text { get; internal set; }
    }

    /// <summary>The coroutine that yields it resumes when the request is done.</summary>
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        readonly Task request;
        internal UnityWebRequestAsyncOperation(Task request) { this.request = request; }
        internal override bool keepWaiting => !request.IsCompleted;
    }
}
