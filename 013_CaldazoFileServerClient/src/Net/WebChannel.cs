/*
 * Synchronous HTTP helper bound to one base URI: each call collapses runs of '/' in the relative
 * path, resolves it against the base, and sends the headers held in HeaderBag. Get downloads a
 * string and deserializes JSON into the requested model, Post sends form fields and deserializes
 * the UTF-8 reply, DownloadToFile blocks on an async file download, and Upload streams one file as
 * a hand-built multipart/form-data body. Get and DownloadToFile turn failures into
 * WebChannelCommunicationException through DealWithCommException; Post and Upload let WebClient or
 * HttpWebRequest exceptions reach the caller unchanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Dynamic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web.Script.Serialization;

namespace Caldazo.FileServer.Client.Net
{
    public class WebChannel
    {
        private readonly Uri _baseUri;
        /// <summary>
        /// Header names and values are copied into each WebClient or request when it is created, so
        /// entries added later affect only later calls.
        /// </summary>
        private readonly ExpandoObject _headerBag = new ExpandoObject();

        /// <summary>
        /// The pattern matches runs of forward slashes only, e.g. "ws//disk///info" becomes
        /// "ws/disk/info"; a leading '/' survives, and such a path resolves from the host root
        /// rather than below the base path.
        /// </summary>
        private static readonly Regex _SLASH_CORRECTION_REGEX = new Regex("[\\/]+", RegexOptions.Compiled | RegexOptions.Singleline);

        public WebChannel(Uri baseUri)
        {
            if (baseUri == null)
            {
                // Debug.Fail only acts in debug builds, so the throw still guards release builds.
                Debug.Fail("baseUri == null");
                throw new ArgumentNullException("baseUri");
            }
            _baseUri = baseUri;
        }

        /// <summary>
        /// Exposed as dynamic so callers add headers as members, e.g. HeaderBag.ib_uhash = hash
        /// yields an "ib_uhash" header on later requests.
        /// </summary>
        public dynamic HeaderBag
        {
            get { return _headerBag; }
        }

        #region Get

        /// <summary>
        /// Resolves relUri, downloads the body as a string and deserializes it as JSON into TModel.
        /// </summary>
        public TModel Get<TModel>(string relUri)
            where TModel : class
        {
            relUri = _SLASH_CORRECTION_REGEX.Replace(relUri, "/");

            var uri = new Uri(_baseUri, relUri);
            var webClient = CreateWebClient();

            var result = string.Empty;
            try
            {
                result = webClient.DownloadString(uri);
            }
            catch (Exception ex)
            {
                DealWithCommException(ex);
            }

            // DealWithCommException always throws, so this point is reached only after a
            // successful download.
            var jsonSerializer = new JavaScriptSerializer();
            return jsonSerializer.Deserialize<TModel>(result);
        }

        #endregion

        #region Upload

        /// <summary>
        /// One part of a multipart body: Name is the form field name, Filename the file name sent
        /// to the server, and Stream the bytes, which are rewound and read to their end.
        /// </summary>
        public class UploadFile
        {
            public UploadFile()
            {
                // Default part type; Upload never sets another.
                ContentType = "application/octet-stream";
            }

            public string Name { get; set; }
            public string Filename { get; set; }
            public string ContentType { get; set; }
            public Stream Stream { get; set; }
        }

        /// <summary>
        /// Sends values as form fields and the stream as one file part whose field name and file
        /// name are both filename; the reply bytes are read but not used, and default(TModel) is
        /// returned.
        /// </summary>
        public TModel Upload<TModel>(string relUri, ExpandoObject values, string filename, Stream stream, Action<long, long> actionProgress = null)
        {
            relUri = _SLASH_CORRECTION_REGEX.Replace(relUri, "/");

            var uploadFile = new UploadFile
            {
                Filename = filename,
                Name = filename,
                Stream = stream
            };

            var uri = new Uri(_baseUri, relUri);
            var formData = (IDictionary<string, object>)values;
            var nameValueCollection = new NameValueCollection();
            // A null value makes ToString throw before any request is sent, whereas Post's
            // Convert.ToString turns null into an empty string.
            foreach (var keyValuePair in formData) nameValueCollection[keyValuePair.Key] = keyValuePair.Value.ToString();

            InternalUploadFiles(uri.AbsoluteUri, new[] { uploadFile }, nameValueCollection, actionProgress);

            return default(TModel);
        }

        #endregion

        #region Post

        /// <summary>
        /// Sends values as a URL-encoded form through WebClient.UploadValues, which uses POST, and
        /// deserializes the reply as JSON.
        /// </summary>
        public TModel Post<TModel>(string relUri, ExpandoObject values)
        {
            relUri = _SLASH_CORRECTION_REGEX.Replace(relUri, "/");

            var uri = new Uri(_baseUri, relUri);

            var nameValueCollection = new NameValueCollection();

            var formData = (IDictionary<string, object>) values;

            foreach (var keyValuePair in formData) nameValueCollection[keyValuePair.Key] = Convert.ToString(keyValuePair.Value);

            var webClient = CreateWebClient();

            // Failures here skip DealWithCommException, so callers see the raw WebException.
            var responseData = webClient.UploadValues(uri, nameValueCollection);

            // The reply is decoded as UTF-8.
            var result = Encoding.UTF8.GetString(responseData);

            var jsonSerializer = new JavaScriptSerializer();
            return jsonSerializer.Deserialize<TModel>(result);
        }

        #endregion

        #region DownloadToFile

        /// <summary>
        /// Writes the response body to filename, reporting progress as (total, received), and
        /// blocks the calling thread until the download ends.
        /// </summary>
        public void DownloadToFile(string relUri, string filename, Action<long, long> actionProgress = null)
        {
            relUri = _SLASH_CORRECTION_REGEX.Replace(relUri, "/");

            var uri = new Uri(_baseUri, relUri);
            var webClient = CreateWebClient();

            if (actionProgress != null)
                webClient.DownloadProgressChanged +=
                    (sender, args) =>
                    {
                        // TotalBytesToReceive is -1 when the server sends no length, so a callback
                        // must allow for that before computing a percentage.
                        var totalBytesToReceive = args.TotalBytesToReceive;
                        var bytesReceived = args.BytesReceived;

                        actionProgress(totalBytesToReceive, bytesReceived);
                    };

            // Turns WebClient's event-based download into a blocking call.
            var resetEvent = new AutoResetEvent(false);

            // Completion fires on error or cancel too, so this wait always ends; a failed download
            // is then thrown as in Get.
            Exception error = null;
            webClient.DownloadFileCompleted += (sender, args) => { error = args.Error; resetEvent.Set(); };
            webClient.DownloadFileAsync(uri, filename);

            resetEvent.WaitOne();
            if (error != null) DealWithCommException(error);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Always throws WebChannelCommunicationException. An HTTP error reply supplies its status
        /// code; 432 and 433 also get a fixed user-facing message, and any other code an empty one,
        /// e.g. 404 gives (404, ""). Any other failure, including a WebException without a response
        /// such as a timeout, gives -1 and the exception's own message.
        /// </summary>
        private void DealWithCommException(Exception exception)
        {
            var webException = exception as WebException;

            var errorCode = 0;
            var errorMessage = string.Empty;

            if (webException != null && webException.Response != null)
            {
                var response = (HttpWebResponse)webException.Response;

                switch ((int)response.StatusCode)
                {
                    case APIConstants.CustomStatusCodes.DISK_FULL:
                        errorMessage = "O seu disco virtual está cheio.";
                        break;

                    case APIConstants.CustomStatusCodes.HASH_AUTH_ERROR:
                        errorMessage = "Usuário ou senha inválidos.";
                        break;
                }

                errorCode = (int)response.StatusCode;
            }
            else
            {
                errorCode = -1;
                errorMessage = exception.Message;
            }

            throw new WebChannelCommunicationException(errorCode, errorMessage);
        }

        /// <summary>
        /// Each call builds a fresh WebClient carrying the current HeaderBag contents.
        /// </summary>
        private WebClient CreateWebClient()
        {
            var webClient = new WebClient();
            MountHeader(webClient);

            return webClient;
        }

        /// <summary>
        /// Overload for the upload path, which uses HttpWebRequest; names HttpWebRequest reserves
        /// for its own properties, such as Content-Type, throw ArgumentException when set through
        /// Headers.
        /// </summary>
        private void MountHeader(WebRequest request)
        {
            var headerBag = (IDictionary<string, object>) _headerBag;
            foreach (var keyAndValue in headerBag)
                request.Headers[keyAndValue.Key] = Convert.ToString(keyAndValue.Value);
        }

        /// <summary>
        /// WebClient keeps its own header collection and applies it to each request it sends.
        /// </summary>
        private void MountHeader(WebClient webClient)
        {
            var headerBag = (IDictionary<string, object>)_headerBag;
            foreach (var keyAndValue in headerBag)
                webClient.Headers[keyAndValue.Key] = Convert.ToString(keyAndValue.Value);
        }

        /// <summary>
        /// Writes the form fields and then each file as a multipart/form-data body over a chunked,
        /// unbuffered POST, and returns the whole reply body.
        /// </summary>
        private byte[] InternalUploadFiles(string address, IEnumerable<UploadFile> files,
            NameValueCollection values, Action<long, long> actionProgress)
        {
            Trace.WriteLine("Fazendo upload de arquivo...");

            var request = (HttpWebRequest)WebRequest.Create(address);
            request.Method = "POST";
            // Dashes plus the current tick count in lowercase hex, e.g. ticks 0x8D7 give
            // "---------------------------8d7"; the header uses it as is, and body lines add two
            // more leading dashes.
            var boundary = "---------------------------" + DateTime.Now.Ticks.ToString("x", NumberFormatInfo.InvariantInfo);
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            boundary = "--" + boundary;

            // Bounds each single read or write on the stream, not the whole upload; opening the
            // stream and awaiting the reply use request.Timeout instead.
            request.ReadWriteTimeout = 5 * 60 * 1000; // five min. timeout
            // Chunked and unbuffered, so a large file streams out without being held in memory and
            // without a Content-Length known in advance.
            request.SendChunked = true;
            request.AllowWriteStreamBuffering = false;

            MountHeader(request);

            using (var requestStream = request.GetRequestStreamWithTimeout())
            {
                // Write the values
                foreach (string name in values.Keys)
                {
                    // Each field is a boundary line, a Content-Disposition line and a blank line,
                    // then the value and CRLF.
                    var buffer = Encoding.ASCII.GetBytes(boundary + "\r\n");
                    requestStream.Write(buffer, 0, buffer.Length);
                    buffer = Encoding.ASCII.GetBytes(string.Format("Content-Disposition: form-data; name=\"{0}\"{1}{1}", name, "\r\n"));
                    requestStream.Write(buffer, 0, buffer.Length);
                    // Field values are UTF-8, while the surrounding lines are ASCII.
                    buffer = Encoding.UTF8.GetBytes(values[name] + "\r\n");
                    requestStream.Write(buffer, 0, buffer.Length);
                }

                // Each Stream must support Length; the total spans all files and is computed once.
                var totalBytes = files.Sum(x => x.Stream.Length);

                // Write the files
                foreach (var file in files)
                {
                    // Write the boundary
                    var buffer = Encoding.ASCII.GetBytes(boundary + "\r\n");
                    requestStream.Write(buffer, 0, buffer.Length);

                    // Write the file info
                    buffer = Encoding.UTF8.GetBytes(string.Format("Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"{2}", file.Name, file.Filename, "\r\n"));
                    requestStream.Write(buffer, 0, buffer.Length);
                    buffer = Encoding.ASCII.GetBytes(string.Format("Content-Type: {0}{1}{1}", file.ContentType, "\r\n"));
                    requestStream.Write(buffer, 0, buffer.Length);

                    // Write the whole file
                    var dataBuffer = new byte[0x4000];
                    // Counts within this file only; with the single file Upload sends, a
                    // 40000-byte stream reports 16384, 32768 and then 40000 against 40000.
                    long currentPos = 0;
                    int bytesRead;
                    // Rewinding requires a seekable stream and ignores the caller's read position.
                    file.Stream.Position = 0;
                    while ((bytesRead = file.Stream.Read(dataBuffer, 0, dataBuffer.Length)) > 0)
                    {
                        requestStream.Write(dataBuffer, 0, bytesRead);
                        currentPos += bytesRead;

                        if (actionProgress != null)
                            actionProgress(totalBytes, currentPos);

                        // Runs only after a positive read, so totalBytes is nonzero here whenever
                        // Length is accurate.
                        Trace.WriteLine(string.Format("{0}/{1} - {2}%", currentPos, totalBytes, (int)(currentPos/(double)totalBytes*100)));
                    }
                    // CRLF ends the file data before the next boundary.
                    buffer = Encoding.ASCII.GetBytes("\r\n");
                    requestStream.Write(buffer, 0, buffer.Length);
                }

                // Write the end
                var trailer = Encoding.ASCII.GetBytes(boundary + "--");
                requestStream.Write(trailer, 0, trailer.Length);
                requestStream.Flush();
                requestStream.Close();
            }

            // Get response
            byte[] returnValue;
            // A non-success status makes the response call throw WebException, which reaches the
            // caller unwrapped.
            using (var response = request.GetResponseWithTimeout())
            {
                using (var responseStream = response.GetResponseStream())
                {
                    using (var target = new MemoryStream())
                    {
                        Debug.Assert(responseStream != null, "responseStream != null");
                        responseStream.CopyTo(target);
                        returnValue = target.ToArray();
                    }
                }
            }

            return returnValue;
        }

        #endregion

        #region Nested type: ErrorResult

        /// <summary>
        /// Pairs an error code with a message.
        /// </summary>
        private class ErrorResult
        {
            private int _errorCode;
            private string _errorMessage;

            public int ErrorCode
            {
                get { return _errorCode; }
                set { _errorCode = value; }
            }
            public string ErrorMessage
            {
                get { return _errorMessage; }
                set { _errorMessage = value; }
            }
        }

        #endregion
    }
}
