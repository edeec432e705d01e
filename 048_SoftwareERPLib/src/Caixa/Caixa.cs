using System;
using System.Text;
using System.IO;
using System.Collections.Specialized;
using System.Diagnostics;

using ControlsLib.WebControls;
using SoftwareERP.Lib.Util;
using SoftwareERP.Lib.Security;

namespace SoftwareERP.Lib.Caixa
{
    public class Caixa 
    {

        public string LoadPurchasesStatus()
        {
            return "";
        }

        /// <summary>
        /// Metodo responsável por fazer o post do pagamento
        /// </summary>
        /// <param name="uri">endereço de pagamento</param>
        /// <param name="keyValues">parametros da requisição</param>
        /// <returns>resposta do servidor</returns>
        private string Post(Uri uri, NameValueCollection keyValues)
        {
            // Three attempts by default.
            return Post( 3, uri, keyValues );
        }

        /// <summary>
        /// Metodo responsável por fazer o post do pagamento com mais de uma tentativa
        /// </summary>
        /// <param name="maxRetries">numero de tentativas</param>
        /// <param name="uri">endereço de pagamento</param>
        /// <param name="keyValues">parametros da requisição</param>
        /// <returns>resposta do servidor</returns>
        private string Post( int maxRetries, Uri uri, NameValueCollection keyValues )
        {
            
            // Stopwatch start for the trace line; the elapsed time spans every attempt, not only
            // the one that succeeded.
            DateTime dtmIni = DateTime.Now;
            TimeSpan tsFin = TimeSpan.MaxValue;

            // Each failed attempt is only traced and the loop moves on with no delay; with
            // maxRetries of zero or less no request is sent and the method throws at once.
            for ( int retryCount = 0; retryCount < maxRetries; retryCount++ )
            {
                // A fresh copy per attempt, because the call below takes the Uri by ref and may
                // replace it, and a retry must start from the address the caller gave.
                Uri currentUri = new Uri( uri.AbsoluteUri );
                try
                {
                    string body = "";
                    Trace.WriteLine( "-> " + currentUri.ToString() );
                    Stream stream = webMethods.Post( ref currentUri, ref body, keyValues );
                    tsFin = DateTime.Now - dtmIni;
                    
                    // The response is read as UTF-8; the reader also disposes the returned stream.
                    using ( StreamReader sr = new StreamReader( stream, Encoding.UTF8 ) )
                    {
                        string strRetorno = sr.ReadToEnd();
                        Trace.WriteLine( tsFin.ToString() + " - " + currentUri.ToString() );
                        return strRetorno;
                    }
                }
                catch ( Exception err )
                {
                    Trace.WriteLine( err.ToString() );
                }
            }

            // Reached only after every attempt threw; the last error is written to the trace, not
            // carried in this exception.
            throw new Exception( "A conexão foi perdida" );
        }


        private ControlsLib.WebControls.HttpMethods webMethods = new ControlsLib.WebControls.HttpMethods();
    }
}
