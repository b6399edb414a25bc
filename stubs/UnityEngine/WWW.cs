// Stand-in for Unity's WWW and WWWForm: real HTTP through HttpClient, file:// URLs and plain paths read from disk.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value));
        }
    }

    /// <summary>A GET, or a form POST, run on a worker thread; a coroutine yielding it waits for isDone.</summary>
    public class WWW
    {
        private Task<WebResult> task;

        public WWW(string url)
        {
            task = Task.Run(() => WebResult.Fetch(url, null, 0));
        }

        public WWW(string url, WWWForm form)
        {
            task = Task.Run(() => WebResult.Fetch(url, form, 0));
        }

        public bool isDone
        {
            get { return task.IsCompleted; }
        }

        /// <summary>
        /// Reading error, bytes or text before isDone blocks here until the request ends; Unity's
        /// WWW does not wait for an unfinished web download.
        /// </summary>
        public string error
        {
            get { return task.Result.error; }
        }

        public byte[] bytes
        {
            get { return task.Result.data; }
        }

        public string text
        {
            get { return task.Result.Text(); }
        }

        public Texture2D texture
        {
            get
            {
                Texture2D tex = new Texture2D(2, 2);
                tex.LoadImage(bytes);
                return tex;
            }
        }

        /// <summary>Lets go of the download; the WWW is not to be read after this.</summary>
        public void Dispose()
        {
            // Does not abort the request, unlike Unity's Dispose: the worker task runs on and its
            // result is dropped, and any later read throws.
            task = null;
        }
    }

    /// <summary>What one request gave: body, status, error (null when all went well).</summary>
    internal sealed class WebResult
    {
        private static readonly HttpClient client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };

        public byte[] data = new byte[0];
        public long code;
        public string error;
        public bool network;

        /// <summary>timeout in seconds, 0 for none.</summary>
        public static WebResult Fetch(string url, WWWForm form, int timeout)
        {
            WebResult r = new WebResult();
            try
            {
                if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                {
                    using (CancellationTokenSource cts = timeout > 0 ? new CancellationTokenSource(TimeSpan.FromSeconds(timeout)) : new CancellationTokenSource())
                    {
                        HttpResponseMessage resp = form == null
                            ? client.GetAsync(url, cts.Token).Result
                            : client.PostAsync(url, new FormUrlEncodedContent(form.fields), cts.Token).Result;
                        r.code = (long)resp.StatusCode;
                        r.data = resp.Content.ReadAsByteArrayAsync().Result;
                        if (r.code >= 400)
                        {
                            r.error = "HTTP/1.1 " + r.code + " " + resp.ReasonPhrase;
                        }
                    }
                }
                else
                {
                    string path = url;
                    if (url.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
                    {
                        path = url.Substring(5).TrimStart('/');
                        path = Path.DirectorySeparatorChar == '/' ? "/" + path : path;
                    }
                    r.data = File.ReadAllBytes(path);
                    r.code = 200;
                }
            }
            catch (Exception e)
            {
                Exception inner = e.GetBaseException();
                r.network = true;
                r.error = inner is TaskCanceledException || inner is OperationCanceledException ? "Request timeout" : inner.Message;
            }
            return r;
        }

        public string Text()
        {
            int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
            return Encoding.UTF8.GetString(data, skip, data.Length - skip);
        }
    }
}
