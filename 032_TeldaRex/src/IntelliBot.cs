/*
 * Posts form data to a URI with a fixed number of attempts and returns the response body decoded
 * as UTF-8. Each failed attempt is traced and swallowed. Once every attempt has failed, a generic
 * exception is thrown.
 */
using System;
using System.Text;
using TalnoZa.Patterns;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using ControlsLib.WebControls;

namespace TeldaRex
{
    public class IntelliBot : SingletonPattern<IntelliBot>
    {
        private HttpMethods webMethods = new HttpMethods();

        public string Post(int maxRetries, Uri uri, NameValueCollection keyValues)
        {
            DateTime now = DateTime.Now;
            TimeSpan timeSpan = TimeSpan.MaxValue;

            // With maxRetries of zero or less, the loop body never runs and the method throws at
            // once.
            for (var i = 0; i<maxRetries; i++)
            {
                // The URI is rebuilt on every attempt because webMethods.Post receives it by ref.
                // This way one attempt's changes never carry over into the next.
                var innerUri = new Uri(uri.AbsoluteUri);

                try
                {
                    string latests = string.Empty;
                    Trace.WriteLine("-> " + innerUri.ToString());
                    Stream resultStream = webMethods.Post(ref innerUri, ref latests, keyValues);
                    // The elapsed time counts from before the loop, so it includes any earlier
                    // failed attempts.
                    timeSpan = DateTime.Now - now;
                    using (StreamReader streamReader = new StreamReader(resultStream, Encoding.UTF8))
                    {
                        string doc = streamReader.ReadToEnd();
                        Trace.WriteLine(timeSpan + " - " + innerUri.ToString());

                        return doc;
                    }
                }
                catch (Exception erro)
                {
                    Trace.WriteLine(erro.ToString());
                }
            }

            throw new Exception("A conexão foi perdida");
        }

        /// <summary>
        /// A null form collection is replaced by an empty one, and the call gets three attempts.
        /// </summary>
        public string Post(Uri uri, NameValueCollection keyValues = null)
        {
            if (keyValues == null)
                keyValues = new NameValueCollection();

            return Post(3, uri, keyValues);
        }
    }


}
