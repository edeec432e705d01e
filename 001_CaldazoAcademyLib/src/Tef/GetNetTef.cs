/*
 * Builds readable error texts from failed Getnet REST responses. The constructor chooses the API
 * base address, taking the registry's UrlApiGetnet when it is set and otherwise keeping the
 * sandbox address. GetErrorDescription picks a message by HTTP status and falls back to the raw
 * body.
 */
using System;
using System.Xml.Serialization;
using System.Net;

using RestSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


using Caldazo.Academy.Lib.Entities;
using Caldazo.Academy.Lib.Util;


namespace Caldazo.Academy.Lib.Tef
{
    public class GetNetTef
    {
        public string AccessToken { get; private set; }
        public string TokenType { get; private set; }

        public DateTime TokenExpiration { get; private set; }
        public object TokenScope { get; private set; }

        string _urlApi = "https://api-sandbox.getnet.com.br";

        public GetNetTef()
        {
            // A null or empty registry value keeps the sandbox default.
            if (!string.IsNullOrEmpty(Caldazo.Academy.Lib.RegistryData.AppRegistry.Instance.UrlApiGetnet))
            {
                _urlApi = Caldazo.Academy.Lib.RegistryData.AppRegistry.Instance.UrlApiGetnet;
            }

        }


        /// <summary>
        /// Retorna descritivo do erro
        /// </summary>
        private string GetErrorDescription(RestResponse response)
        {
            if (response.StatusCode.Equals(System.Net.HttpStatusCode.Unauthorized))
            {
                var result = JsonConvert.DeserializeAnonymousType(response.Content, new { error_description = "" });
                return result.error_description;
            }

            if (response.StatusCode.Equals(System.Net.HttpStatusCode.PaymentRequired))
            {
                // For 402 the first detail's description and description_detail are joined with "
                // - ", e.g. "Recusada" and a null detail give "Recusada - ".
                var result1 = JsonConvert.DeserializeAnonymousType(response.Content, new { code = "", message = "", details = new[] { new { description="", description_detail="" } } });

                string description = result1.details[0].description ?? string.Empty;
                string description_detail = result1.details[0].description_detail ?? string.Empty;
                description = description + " - " + description_detail;
                
                // When both parts are null or empty the joined text is " - ", which trims to "-",
                // so that case falls through to the antifraud description.
                if(description.Trim() != "-")
                    return description;

                var result2 = JsonConvert.DeserializeAnonymousType(response.Content, new { code = "", message = "", details = new[] { new { antifraud = new { description = "" } } }});

                // The antifraud object may be absent, and the null-conditional access turns that
                // into an empty description.
                description = result2.details[0].antifraud?.description ?? string.Empty;

                // A blank antifraud description leaves the raw body as the result.
                if(description.Trim() != "")
                    return "Antifraude - " + description;
            }

            return response.Content.ToString();
        }
    }
}
