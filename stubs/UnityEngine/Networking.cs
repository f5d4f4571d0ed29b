// Stand-in for UnityEngine.Networking.UnityWebRequest: the request is handed on to HttpClient
// (which honours the http_proxy setting) on a worker thread; the coroutine waits until it is done.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler { public string text { get; internal set; } = ""; }
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal Task task;
        public override bool isDone { get => task != null && task.IsCompleted; internal set { } }
    }
    public class UnityWebRequest : IDisposable
    {
        readonly string url, method;
        readonly WWWForm form;
        public DownloadHandler downloadHandler = new DownloadHandler();
        public long responseCode { get; private set; }
        public string error { get; private set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError => responseCode >= 400;
        public bool isDone { get; private set; }
        UnityWebRequest(string url, string method, WWWForm form) { this.url = url; this.method = method; this.form = form; }
        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, "GET", null);
        public static UnityWebRequest Post(string uri, WWWForm formData) => new UnityWebRequest(uri, "POST", formData);
        public UnityWebRequestAsyncOperation SendWebRequest() => new UnityWebRequestAsyncOperation { task = Task.Run(Send) };
        async Task Send()
        {
            try
            {
                // The proxy setting is read for each request, as it may change between runs.
                string proxy = Environment.GetEnvironmentVariable("http_proxy");
                var handler = new HttpClientHandler();
                if (!string.IsNullOrEmpty(proxy)) { handler.Proxy = new System.Net.WebProxy(proxy); handler.UseProxy = true; }
                // Every request here gives up after ten seconds, and there is no timeout property
                // to change that; a UnityWebRequest waits without limit unless its timeout is set.
                using var client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) };
                HttpResponseMessage r = method == "GET" ? await client.GetAsync(url)
                    : await client.PostAsync(url, new FormUrlEncodedContent(form?.fields ?? new List<KeyValuePair<string, string>>()));
                responseCode = (long)r.StatusCode;
                downloadHandler.text = await r.Content.ReadAsStringAsync();
                if (isHttpError) error = "HTTP/1.1 " + responseCode;
            }
            catch (Exception e) { isNetworkError = true; error = e.Message; }
            isDone = true;
        }
        /// <summary>
        /// Dispose does nothing here; in Unity it releases the request's native resources.
        /// </summary>
        public void Dispose() { }
    }
}
