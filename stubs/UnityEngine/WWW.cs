// Stand-in for Unity's WWW: an HTTP GET through .NET's HttpClient (system proxy settings apply).
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        readonly Task<byte[]> mTask;

        public WWW(string url)
        {
            HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
            mTask = Task.Run(() => client.GetByteArrayAsync(url));
        }

        /// <summary>
        /// Waits for the request; null on success, else the failure's message (a bad status too).
        /// </summary>
        public string error
        {
            get
            {
                try
                {
                    mTask.Wait();
                    return null;
                }
                catch (AggregateException e)
                {
                    return e.InnerException.Message;
                }
            }
        }

        public byte[] bytes => error == null ? mTask.Result : new byte[0];

        public string text => Encoding.UTF8.GetString(bytes);
    }
}
