// Stand-in for the Unity engine (no registry serves it): UnityWebRequest over real HTTP. The
// request runs when it is sent; on the simulated clock it is done by the next frame.
using System;
using System.Net.Http;
using System.Text;

namespace UnityEngine.Networking
{
    /// <summary>The game overrides its check; nothing calls it, as the server stand-in is plain HTTP.</summary>
    public abstract class CertificateHandler
    {
        protected virtual bool ValidateCertificate(byte[] certificateData) => false;
    }

    public class DownloadHandler
    {
        public string text { get; internal set; } = "";
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
    }

    public class UnityWebRequest
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError }
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        public string url { get; set; }
        public string method { get; set; }
        public CertificateHandler certificateHandler { set { } }
        public DownloadHandler downloadHandler { get; } = new DownloadHandler();
        public Result result { get; private set; } = Result.InProgress;
        public string error { get; private set; }
        public long responseCode { get; private set; }
        [Obsolete] public bool isNetworkError => result == Result.ConnectionError;
        [Obsolete] public bool isHttpError => result == Result.ProtocolError;
        readonly System.Collections.Generic.Dictionary<string, string> headers = new System.Collections.Generic.Dictionary<string, string>();
        byte[] body;

        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public static UnityWebRequest Get(string url) => new UnityWebRequest(url, "GET");
        public static UnityWebRequest Put(string url, string data) => new UnityWebRequest(url, "PUT") { body = Encoding.UTF8.GetBytes(data ?? "") };
        public void SetRequestHeader(string name, string value) => headers[name] = value;
        // Each request here is one HttpClient call that has already ended: nothing is left to release.
        public void Dispose() { }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            try
            {
                var req = new HttpRequestMessage(new HttpMethod(method), url);
                if (body != null)
                {
                    req.Content = new ByteArrayContent(body);
                    if (headers.TryGetValue("Content-Type", out var ct)) req.Content.Headers.TryAddWithoutValidation("Content-Type", ct);
                }
                foreach (var h in headers)
                    if (h.Key != "Content-Type") req.Headers.TryAddWithoutValidation(h.Key, h.Value);
                var resp = client.Send(req);
                responseCode = (long)resp.StatusCode;
                downloadHandler.text = resp.Content.ReadAsStringAsync().Result;
                if (resp.IsSuccessStatusCode) result = Result.Success;
                else { result = Result.ProtocolError; error = "HTTP error " + responseCode; }
            }
            catch (Exception)
            {
                result = Result.ConnectionError;
                error = "No answer from " + url;
            }
            return new UnityWebRequestAsyncOperation { isDone = true };
        }
    }
}
