// Stand-in for Unity's UnityEngine.Networking.UnityWebRequest and DownloadHandler: a real HTTP form POST with a timeout.
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
        private readonly string url;
        private readonly WWWForm form;
        private WebResult result;

        private UnityWebRequest(string url, WWWForm form)
        {
            this.url = url;
            this.form = form;
            downloadHandler = new DownloadHandler();
        }

        /// <summary>Seconds; 0 waits for ever.</summary>
        public int timeout { get; set; }

        public DownloadHandler downloadHandler { get; private set; }

        public bool isNetworkError
        {
            get { return result != null && result.network; }
        }

        public bool isHttpError
        {
            get { return result != null && !result.network && result.code >= 400; }
        }

        public string error
        {
            get { return result != null ? result.error : null; }
        }

        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            return new UnityWebRequest(uri, formData);
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            Task task = Task.Run(() =>
            {
                WebResult r = WebResult.Fetch(url, form, timeout);
                downloadHandler.result = r;
                result = r;
            });
            return new UnityWebRequestAsyncOperation(task);
        }

        /// <summary>Lets go of the download and its handler; the request is not to be read after this.</summary>
        public void Dispose()
        {
            result = null;
            downloadHandler = null;
        }
    }

    /// <summary>A coroutine yielding it waits for isDone.</summary>
    public class UnityWebRequestAsyncOperation
    {
        private readonly Task task;

        internal UnityWebRequestAsyncOperation(Task task)
        {
            this.task = task;
        }

        /// <summary>
        /// Unity's UnityWebRequestAsyncOperation derives from AsyncOperation, but this class does
        /// not, so a coroutine yielding it misses the AsyncOperation case in MonoBehaviour.Ready
        /// and is resumed only through the isDone property found there by reflection.
        /// </summary>
        public bool isDone
        {
            get { return task.IsCompleted; }
        }
    }

    public class DownloadHandler
    {
        internal WebResult result;

        public string text
        {
            get { return result != null ? result.Text() : null; }
        }
    }
}
