/*
 * Sends HTTP requests to one base address and turns the JSON replies into typed objects. Every
 * call builds a new WebClient or WebRequest and copies the entries of the dynamic header bag into
 * its headers, so a header set on HeaderBag before a call goes out with that call. Get and Post
 * send values as a query string or as form fields and deserialize the reply with
 * JavaScriptSerializer. Upload writes a multipart/form-data body by hand, and DownloadToFile
 * blocks until an asynchronous download ends. Failures in Get and DownloadToFile go to
 * DealWithCommException, which reads the error reply and ends by throwing WebChannelException.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Script.Serialization;
using Caldazo.Timeline.Api.Net.Exceptions;
using Caldazo.Timeline.Api.Extensions;
using System.Dynamic;

namespace Caldazo.Timeline.Api.Net
{
    public class WebChannel
    {

        #region Local Definitions

        /// <summary>
        /// Shape of the JSON body read from a 400 reply; JavaScriptSerializer fills it from the
        /// keys ErrorCode and ErrorMessage.
        /// </summary>
        private class ErrorResult
        {

            public int ErrorCode { get; set; }
            public String ErrorMessage { get; set; }

        }

        /// <summary>
        /// One file part of a multipart upload: Name becomes the form field name and Filename the
        /// filename attribute. Stream must be seekable and report its Length, because the upload
        /// sums the lengths and rewinds each stream.
        /// </summary>
        public class UploadFile
        {

            public String Name { get; set; }
            public String Filename { get; set; }
            public String ContentType { get; set; }
            public Stream Stream { get; set; }

            public UploadFile()
            {

                ContentType = "application/octet-stream";

            }

        }

        #endregion

        private readonly Uri _baseUri;

        /// <summary>
        /// Dynamic object that has all the header parameters to the request
        /// </summary>
        private readonly ExpandoObject _headerBag = new ExpandoObject();

        /// <summary>
        /// Access the dynamic object that has all the header parameters to the request
        /// </summary>
        public dynamic HeaderBag
        {
            get
            {
                // Because the value is dynamic, assigning HeaderBag.name = value adds an entry to
                // the ExpandoObject, and MountHeader later sends it as a header with that member
                // name.
                return _headerBag;
            }
        }

        #region Constructor

        public WebChannel(Uri baseUri)
        {

            if (baseUri == null)
            {

                // Debug.Fail only acts in debug builds; the throw below applies in every build.
                Debug.Fail("baseUri == null");

                throw new ArgumentNullException("baseUri");

            }

            this._baseUri = baseUri;

        }

        #endregion

        #region Public Methods

        /// <summary>
        /// values must be an ExpandoObject or another IDictionary&lt;string, object&gt;, since it
        /// is cast to one, and each value must be non-null because ToString is called on it. Its
        /// entries replace query parameters of the same name already in relUri.
        /// </summary>
        public TModel Get<TModel>(String relUri, dynamic values = null) where TModel : class
        {

            Uri uri = new Uri(_baseUri, relUri);

            WebClient webClient = CreateWebClient();

            if (values != null)
            {

                // The URL is rebuilt from its part before '?' plus a re-encoded query, so
                // parameters already in relUri are not written twice.
                StringBuilder uriSb = new StringBuilder();

                String absoluteUri = uri.AbsoluteUri;
                int indexOfQueryStringSeparator = absoluteUri.IndexOf("?", StringComparison.Ordinal);

                if (indexOfQueryStringSeparator != -1)
                    absoluteUri = absoluteUri.Substring(0, indexOfQueryStringSeparator);

                uriSb.Append(absoluteUri);

                NameValueCollection queryString = HttpUtility.ParseQueryString(uri.Query);

                foreach (var item in (IDictionary<string, object>)values)
                    queryString[item.Key] = item.Value.ToString();

                bool startingQueryStringParameters = true;

                // Append every query string param
                foreach (String key in queryString.AllKeys)
                {

                    String encodedKey = HttpUtility.UrlEncode(key);
                    String encodedValue = HttpUtility.UrlEncode(queryString[key]);

                    // The first parameter gets '?' and the rest '&'; for example relUri
                    // "items?page=1" with values { page = 2, q = "a b" } yields
                    // items?page=2&q=a+b.
                    uriSb.AppendFormat("{0}{1}={2}",
                               startingQueryStringParameters ? "?" : "&", encodedKey, encodedValue);

                    startingQueryStringParameters = false;

                }

                uri = new Uri(uriSb.ToString());

            }

            String responseText = String.Empty;

            try
            {

                responseText = webClient.DownloadString(uri);

            }
            catch (Exception exception)
            {

                // DealWithCommException ends with a throw, so the deserialization below runs only
                // after a successful download.
                DealWithCommException(exception);

            }

            // MaxJsonLength is raised to Int32.MaxValue so long replies are not rejected by the
            // serializer's length limit.
            var serializer = new JavaScriptSerializer() { MaxJsonLength = Int32.MaxValue };

            return serializer.Deserialize<TModel>(responseText);

        }

        /// <summary>
        /// Wraps the one stream as an UploadFile whose field name and file name are both filename.
        /// values must convert at run time to IDictionary&lt;string, object&gt;, since that is the
        /// parameter type of Upload_Internal.
        /// </summary>
        public TModel Upload<TModel>(String relUri, dynamic values, String filename, Stream stream, Action<long,long> actionProgress = null) where TModel : class
        {
            UploadFile file = new UploadFile();
            file.Filename = filename;
            file.Name = filename;
            file.Stream = stream;
            Uri uri = new Uri(_baseUri, relUri);
            Upload_Internal(uri.AbsoluteUri, new [] { file }, values, actionProgress);

            return default(TModel);
        }

        /// <summary>
        /// Sends values as form fields in a POST through UploadValues; Convert.ToString turns a
        /// null value into an empty string. Exceptions from UploadValues are not passed to
        /// DealWithCommException.
        /// </summary>
        public TModel Post<TModel>(String relUri, dynamic values = null) where TModel : class
        {

            Uri uri = new Uri(_baseUri, relUri);

            NameValueCollection postData = new NameValueCollection();

            if (values != null)
            {

                var json = values as IDictionary<string, object>;

                foreach(var item in json)
                    postData[item.Key] = Convert.ToString(item.Value);

            }

            WebClient webClient = CreateWebClient();

            var responseBytes = webClient.UploadValues(uri, postData);

            // The reply is decoded as UTF-8.
            String responseText = Encoding.UTF8.GetString(responseBytes);

            var serializer = new JavaScriptSerializer();
            return serializer.Deserialize<TModel>(responseText);

        }

        /// <summary>
        /// Starts an asynchronous download to filename and blocks the calling thread until it ends.
        /// actionProgress receives (total, received), and WebClient reports total as -1 when the
        /// reply gives no length.
        /// </summary>
        public void DownloadToFile(String relUri, String filename, Action<long, long> actionProgress = null)
        {

            Uri uri = new Uri(_baseUri, relUri);

            WebClient webClient = CreateWebClient();

            if (actionProgress != null)
            {

                webClient.DownloadProgressChanged += delegate(object sender, DownloadProgressChangedEventArgs args)
                {

                    long total = args.TotalBytesToReceive;
                    long current = args.BytesReceived;

                    actionProgress(total, current);

                };

            }

            // Starts unsignaled, so WaitOne blocks until the completion handler calls Set.
            AutoResetEvent resetEvent = new AutoResetEvent(false);

            // Written by the completion handler and read only after WaitOne returns, so the caller
            // sees any error the download raised.
            Exception downloadError = null;

            // The handler is attached before the download starts, so a download that finishes at
            // once still signals WaitOne.
            webClient.DownloadFileCompleted += delegate(object sender, AsyncCompletedEventArgs args)
            {
                downloadError = args.Error;
                resetEvent.Set();
            };
            webClient.DownloadFileAsync(uri, filename);

            resetEvent.WaitOne();

            if (downloadError != null)
                DealWithCommException(downloadError);

        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Maps a failure to a code and a message. A 400 reply with body
        /// {"ErrorCode":12,"ErrorMessage":"x"} gives 12 and "x"; any other status keeps code 0 and
        /// uses the raw body as message; an exception with no response gives -1 and the exception's
        /// own message.
        /// </summary>
        private void DealWithCommException(Exception exception)
        {

            WebException webException = exception as WebException;

            int errorCode = 0;
            String errorMessage = String.Empty;

            if (webException != null && webException.Response != null)
            {

                // The cast assumes the response came from an HTTP request.
                HttpWebResponse response = ((HttpWebResponse)(webException).Response);
                var responseStream = response.GetResponseStream();

                var code = response.StatusCode;

                switch (code)
                {

                    case HttpStatusCode.BadRequest:

                        Debug.Assert(responseStream != null, "responseStream != null");

                        using (var streamReader = new StreamReader(responseStream))
                        {

                            // Read the entire message
                            var responseString = streamReader.ReadToEnd();

                            // We deserialize like we can this JSon into a ErrorResult instance.
                            var serializer = new JavaScriptSerializer();
                            
                            var result = serializer.Deserialize<ErrorResult>(responseString);

                            errorCode = result.ErrorCode;
                            errorMessage = result.ErrorMessage;

                        }

                        break;

                    default:

                        using (var streamReader = new StreamReader(responseStream))
                        {

                            var responseString = streamReader.ReadToEnd();

                            errorMessage = responseString;

                        }

                        break;

                }

            }
            else
            {

                errorCode = -1;
                errorMessage = exception.Message;

            }

            throw new WebChannelException(errorCode, errorMessage);

        }

        /// <summary>
        /// Creates a WebClient instance with default header
        /// </summary>
        /// <returns>The WebClient instance</returns>
        private WebClient CreateWebClient()
        {

            var webClient = new WebClient();

            // Mount Headers for our request
            MountHeader(webClient);

            // We return the instance updated
            return webClient;

        }

        /// <summary>
        /// Mount our HeaderBag inside the headers from the WebRequest
        /// </summary>
        /// <param name="request">Actual WebRequest inside our API</param>
        private void MountHeader(WebRequest request)
        {

            // ExpandoObject implements IDictionary<string, object>, so the cast succeeds;
            // Convert.ToString turns null values into empty header values.
            var bag = _headerBag as IDictionary<string, object>;

            foreach (var item in bag)
                ((NameValueCollection)request.Headers)[item.Key] = Convert.ToString(item.Value);

        }

        /// <summary>
        /// Mount our HeaderBag inside the headers from the WebClient
        /// </summary>
        /// <param name="webClient">Actual WebClient inside our API</param>
        private void MountHeader(WebClient webClient)
        {

            var bag = _headerBag as IDictionary<string, object>;

            foreach (var item in bag)
                ((NameValueCollection)webClient.Headers)[item.Key] = Convert.ToString(item.Value);

        }

        /// <summary>
        /// Writes the body in a fixed order: one part per entry in values, then one part per file,
        /// then the closing delimiter. It returns the raw reply bytes.
        /// </summary>
        private byte[] Upload_Internal(String address, IEnumerable<UploadFile> files, IDictionary<string, object> values, Action<long,long> actionProgress)
        {
            // Multipart lines are separated by CRLF, as multipart/form-data requires on every system.
            String format = "\r\n";
            Byte[] barray;

            // Create a webrequest with the specified url. 
            WebRequest request = WebRequest.Create(address);
            request.Method = "POST";

            // The boundary is built from the current tick count in hex. The Content-Type header
            // carries it without the leading "--", which the reassignment below adds for the part
            // delimiters.
            string boundary = "---------------------------" + DateTime.Now.Ticks.ToString("x", NumberFormatInfo.InvariantInfo);
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            boundary = "--" + boundary;

            // Mount Headers for our request
            MountHeader(request);

            // Headers and content type are set before this call, since they must be in place
            // before the request stream is opened.
            using (var requestStream = request.GetRequestStream())
            {

                // Write other params
                foreach (String key in values.Keys)
                {

                    // Each field part is a delimiter line, a Content-Disposition line with a blank
                    // line after it, then the value in UTF-8 and a CRLF.
                    barray = Encoding.ASCII.GetBytes(boundary + format);
                    requestStream.Write(barray, 0, barray.Length);

                    barray = Encoding.ASCII.GetBytes(String.Format("Content-Disposition: form-data; name=\"{0}\"{1}{1}", key, format));
                    requestStream.Write(barray, 0, barray.Length);

                    barray = Encoding.UTF8.GetBytes(values[key] + format);
                    requestStream.Write(barray, 0, barray.Length);

                }

                // Write files
                long totalBytes = files.Sum(x => x.Stream.Length);

                foreach (var file in files)
                {

                    barray = Encoding.ASCII.GetBytes(boundary + format);
                    requestStream.Write(barray, 0, barray.Length);

                    barray = Encoding.UTF8.GetBytes(String.Format("Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"{2}", file.Name, file.Filename, format));
                    requestStream.Write(barray, 0, barray.Length);

                    barray = Encoding.ASCII.GetBytes(String.Format("Content-Type: {0}{1}{1}", file.ContentType, format));
                    requestStream.Write(barray, 0, barray.Length);

                    byte[] buffer = new byte[8192];
                    long totalBytesCurrent = 0;
                    int bytesRead;

                    // Rewinding sends the whole stream even if the caller has already read from
                    // it.
                    file.Stream.Position = 0;

                    // The file is copied in 8192-byte chunks with a progress call after each; a
                    // 20000-byte file reports 8192, 16384 and 20000.
                    while ((bytesRead = file.Stream.Read(buffer, 0, buffer.Length)) > 0)
                    {

                        requestStream.Write(buffer, 0, bytesRead);
                        totalBytesCurrent += bytesRead;
                        if (actionProgress != null)
                            actionProgress(totalBytes, totalBytesCurrent);

                    }

                    // The CRLF ends the file data before the next delimiter.
                    barray = Encoding.ASCII.GetBytes(format);
                    requestStream.Write(barray, 0, barray.Length);

                }

                // The delimiter followed by "--" marks the end of the multipart body.
                barray = Encoding.ASCII.GetBytes(boundary + "--");
                requestStream.Write(barray, 0, barray.Length);

            }

            // A reply with an error status throws WebException from GetResponse, and it reaches
            // the caller unchanged.
            using (var response = request.GetResponse())
            {

                using (var responseStream = response.GetResponseStream())
                {

                    using (var memoryStream = new MemoryStream())
                    {

                        Debug.Assert(responseStream != null, "responseStream != null");

                        // The whole reply is buffered in memory before the byte array is returned.
                        responseStream.CopyTo(memoryStream);
                        return memoryStream.ToArray();

                    }

                }

            }

        }

        #endregion

    }
}
