using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace ControlsLib.WebControls
{
    /// <summary>
    /// Form posts, JSON calls and file uploads over HttpWebRequest. One instance keeps its cookies
    /// between calls, so a login post is followed by pages of the same session.
    /// When the environment variable CALDAZO_HTTP_HOST is set (for example "127.0.0.1:8080"), every
    /// request goes to that host over plain HTTP instead, path and query kept.
    /// </summary>
    public class HttpMethods
    {
        public delegate void UpdateProgressHandler(long currentBytes, long maximumBytes);

        /// <summary>
        /// How Post(HttpPostMethodTypeEnum, ...) sends its values; walkr is a plain form post
        /// whose reply is read as text.
        /// </summary>
        public enum HttpPostMethodTypeEnum
        {
            walkr
        }

        private readonly CookieContainer _cookies = new CookieContainer();

        /// <summary>
        /// Sends keyValues as a form post (a GET when there are none) and returns the reply body.
        /// A non-empty referer is sent as the Referer header. On return uri is the address that
        /// answered (after redirects) and referer holds it too, for the next call.
        /// </summary>
        public Stream Post(ref Uri uri, ref string referer, NameValueCollection keyValues)
        {
            HttpWebRequest request = CreateRequest(uri);
            if (!string.IsNullOrEmpty(referer))
                request.Referer = referer;

            if (keyValues != null && keyValues.Count > 0)
            {
                byte[] body = Encoding.UTF8.GetBytes(ToFormData(keyValues));
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = body.Length;
                using (Stream requestStream = request.GetRequestStream())
                {
                    requestStream.Write(body, 0, body.Length);
                }
            }
            else
            {
                request.Method = "GET";
            }

            var response = (HttpWebResponse)request.GetResponse();
            uri = response.ResponseUri;
            referer = uri.AbsoluteUri;
            return ReadAll(response);
        }

        /// <summary>
        /// Posts keyValues up to maxRetries times and returns the first reply as text; throws when
        /// every attempt failed.
        /// </summary>
        public string Post(int maxRetries, Uri uri, NameValueCollection keyValues)
        {
            Exception last = null;
            for (int i = 0; i < maxRetries; i++)
            {
                try
                {
                    Uri current = new Uri(uri.AbsoluteUri);
                    string referer = string.Empty;
                    using (var reader = new StreamReader(Post(ref current, ref referer, keyValues), Encoding.UTF8))
                    {
                        return reader.ReadToEnd();
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.ToString());
                    last = ex;
                }
            }
            throw new WebException("A conexão foi perdida", last);
        }

        /// <summary>
        /// Posts keyValues once as the given type and returns the reply as text.
        /// </summary>
        public string Post(HttpPostMethodTypeEnum type, Uri uri, NameValueCollection keyValues)
        {
            string referer = string.Empty;
            using (var reader = new StreamReader(Post(ref uri, ref referer, keyValues), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Posts json (application/json) and returns the reply as text.
        /// </summary>
        public string JsonCall(Uri uri, string json)
        {
            HttpWebRequest request = CreateRequest(uri);
            byte[] body = Encoding.UTF8.GetBytes(json ?? string.Empty);
            request.Method = "POST";
            request.ContentType = "application/json; charset=utf-8";
            request.ContentLength = body.Length;
            using (Stream requestStream = request.GetRequestStream())
            {
                requestStream.Write(body, 0, body.Length);
            }
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Uploads the file as multipart/form-data (part "file") to url and returns the reply as
        /// text. progress, when given, is told the bytes sent so far and the total.
        /// </summary>
        public string UploadFile(string filePath, string url, UpdateProgressHandler progress)
        {
            string boundary = "----------" + DateTime.Now.Ticks.ToString("x");
            byte[] head = Encoding.UTF8.GetBytes("--" + boundary + "\r\n"
                + "Content-Disposition: form-data; name=\"file\"; filename=\"" + Path.GetFileName(filePath) + "\"\r\n"
                + "Content-Type: application/octet-stream\r\n\r\n");
            byte[] tail = Encoding.UTF8.GetBytes("\r\n--" + boundary + "--\r\n");

            HttpWebRequest request = CreateRequest(new Uri(url));
            request.Method = "POST";
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            request.AllowWriteStreamBuffering = false;
            request.SendChunked = false;

            using (FileStream file = File.OpenRead(filePath))
            {
                long total = file.Length;
                request.ContentLength = head.Length + total + tail.Length;
                using (Stream requestStream = request.GetRequestStream())
                {
                    requestStream.Write(head, 0, head.Length);
                    byte[] buffer = new byte[64 * 1024];
                    long sent = 0;
                    int read;
                    while ((read = file.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        requestStream.Write(buffer, 0, read);
                        sent += read;
                        if (progress != null)
                            progress(sent, total);
                    }
                    requestStream.Write(tail, 0, tail.Length);
                }
            }

            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        private HttpWebRequest CreateRequest(Uri uri)
        {
            string host = Environment.GetEnvironmentVariable("CALDAZO_HTTP_HOST");
            if (!string.IsNullOrEmpty(host))
                uri = new Uri("http://" + host + uri.PathAndQuery);

            var request = (HttpWebRequest)WebRequest.Create(uri);
            request.CookieContainer = _cookies;
            request.AllowAutoRedirect = true;
            request.UserAgent = "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1)";
            return request;
        }

        private static string ToFormData(NameValueCollection keyValues)
        {
            var sb = new StringBuilder();
            foreach (string key in keyValues.AllKeys)
            {
                if (sb.Length > 0)
                    sb.Append('&');
                sb.Append(HttpUtility.UrlEncode(key)).Append('=').Append(HttpUtility.UrlEncode(keyValues[key]));
            }
            return sb.ToString();
        }

        /// <summary>
        /// The reply body copied into memory, so the caller may read it after the response closes.
        /// </summary>
        private static Stream ReadAll(HttpWebResponse response)
        {
            var copy = new MemoryStream();
            using (response)
            using (Stream stream = response.GetResponseStream())
            {
                stream.CopyTo(copy);
            }
            copy.Position = 0;
            return copy;
        }
    }
}
