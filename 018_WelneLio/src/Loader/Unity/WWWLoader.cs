using System;
using System.Collections;
using System.Threading.Tasks;
using GeneratedCommon.Api;
using WelneLio.Loader;
using UnityEngine;

namespace WelneLio.Loader.Unity
{
    public class WWWLoader : ResourceLoader<byte[]>
    {
        const int RetryMax = 5;

        public TimeSpan Timeout { get; set; }

        public float DownloadProgress { get; private set; }

        public WWWLoader(GeneratedCommon.IResourceInfo info) : base(info) { }

        public override async Task<byte[]> LoadAsync()
        {
            var bytes = new byte[0];
            var retryCount = 0;
            // Allows at most five attempts, repeating only for a null or empty body; whatever the
            // fifth attempt returns is returned, even if it is empty.
            while ((bytes == null || bytes.Length == 0) && retryCount < RetryMax)
            {
                retryCount++;

                // The tick count differs on each attempt, so every request uses a distinct URL.
                var www = new WWW(ResourceInfo.Url + $"?time={DateTime.Now.Ticks}");

                await WelneLio.TaskHelper.StartCoroutine(LoadRoutine(www));

                bytes = www.bytes;
            }

            return bytes;
        }

        IEnumerator LoadRoutine(WWW www)
        {
            var lastTime = new TimeSpan(DateTime.Now.Ticks);

            while (!www.isDone)
            {
                yield return null;

                // Measures how long progress has stayed unchanged, and any change restarts the
                // timer. With a 10-second Timeout, progress stuck at 0.4 for over 10 seconds
                // throws, and a zero Timeout disables the check. Progress stuck at 0 from the
                // start also counts as a stall.
                if (www.progress < 1f && DownloadProgress == www.progress)
                {
                    var elapsedTime = new TimeSpan(DateTime.Now.Ticks) - lastTime;

                    if (Timeout != TimeSpan.Zero && elapsedTime > Timeout)
                    {
                        throw new TimeoutException();
                    }
                }
                else
                {
                    lastTime = new TimeSpan(DateTime.Now.Ticks);
                }

                DownloadProgress = www.progress;
            }

            string status;
            // A missing STATUS header is treated as a connection failure, and a present one must
            // contain "200".
            if (www.responseHeaders.TryGetValue("STATUS", out status))
            {
                if (!status.Contains("200"))
                {
                    throw new HttpClientException($"想定外の通信エラー status: {status}", www.url, HttpClientExceptionType.Http, new Exception(www.error), false);
                }
            }
            else
            {
                throw new HttpClientException("電波が届かない環境にいます。電波状況を確認してください。", www.url, HttpClientExceptionType.ConnectError, new Exception(www.error), true);                
            }
        }
    }
}
