using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace FreeYouTubeDownloader.Common
{
    /// <summary>
    /// Sends HTTP requests without blocking the caller.
    /// </summary>
    public sealed class HttpUtil
    {
        /// <summary>
        /// The client that sends every request; its default handler honours the standard proxy settings.
        /// </summary>
        private readonly HttpClient _client = new HttpClient();

        /// <summary>
        /// Gets the one instance.
        /// </summary>
        public static HttpUtil Instance { get; } = new HttpUtil();

        /// <summary>
        /// Requests the url in the background and hands the response body to the callback,
        /// or null when no answer or an error status came.
        /// </summary>
        /// <param name="url">The url.</param>
        /// <param name="callback">The callback that receives the response body.</param>
        /// <param name="method">The HTTP method, such as "GET".</param>
        public void GetData(string url, Action<string> callback, string method)
        {
            Task.Run(async () =>
            {
                string body = null;
                try
                {
                    using (var request = new HttpRequestMessage(new HttpMethod(method), url))
                    using (var response = await _client.SendAsync(request))
                    {
                        if (response.IsSuccessStatusCode)
                            body = await response.Content.ReadAsStringAsync();
                    }
                }
                catch (Exception exception) when (exception is HttpRequestException || exception is TaskCanceledException)
                {
                    Debug.Log.Trace("HttpUtil.GetData failed: " + exception.Message);
                }
                callback(body);
            });
        }
    }
}
