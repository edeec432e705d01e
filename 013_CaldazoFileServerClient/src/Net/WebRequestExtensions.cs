/*
 * Gives WebRequest blocking calls a hard timeout by starting the Begin/End pair and waiting on its
 * handle, defaulting to request.Timeout when no limit is given. On expiry the request is aborted,
 * the pending operation is ended, any late result is disposed, and a WebException with status
 * Timeout is thrown.
 */
using System;
using System.IO;
using System.Net;

namespace Caldazo.FileServer.Client.Net
{
    static class WebRequestExtensions
    {
        public static Stream GetRequestStreamWithTimeout(this WebRequest request, int? millisecondsTimeout = null)
        {
            return AsyncToSyncWithTimeout(request.BeginGetRequestStream, request.EndGetRequestStream, millisecondsTimeout ?? request.Timeout);
        }

        public static WebResponse GetResponseWithTimeout(this HttpWebRequest request, int? millisecondsTimeout = null)
        {
            return AsyncToSyncWithTimeout(request.BeginGetResponse, request.EndGetResponse, millisecondsTimeout ?? request.Timeout);
        }

        /// <summary>
        /// On timeout the request is aborted and the async operation is ended. The caller gets
        /// a WebException with status Timeout.
        /// </summary>
        private static T AsyncToSyncWithTimeout<T>(Func<AsyncCallback, object, IAsyncResult> begin, Func<IAsyncResult, T> end, int millisecondsTimeout)
        {
            // There is no callback, so completion is seen only through AsyncWaitHandle.
            var result = begin(null, null); // asynchronously call the begin method

            if (!result.AsyncWaitHandle.WaitOne(millisecondsTimeout))
            {
                // begin.Target is the object the delegate is bound to, which is the request itself
                // for both callers here.
                var webRequest = begin.Target as WebRequest;
                if (webRequest != null)
                {
                    webRequest.Abort();
                }
                try
                {
                    // After Abort, End normally throws WebException, which is swallowed; if a
                    // result arrived anyway it is disposed.
                    var late = end(result);
                    var disposable = late as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
                catch (WebException)
                {
                }
                var timeoutException = new TimeoutException();
                throw new WebException(timeoutException.Message, timeoutException, WebExceptionStatus.Timeout, null);
            }
            // On success, End returns the result or rethrows the operation's own exception.
            return end(result);
        }
    }
}
