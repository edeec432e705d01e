/*
 * Turns Cielo return codes and failed REST responses into readable Portuguese error texts.
 * DescriptionCode maps a few return codes to fixed messages, and GetErrorDescription picks a
 * message field according to the HTTP status of a RestResponse, falling back to the raw body.
 */
using System;
using System.Xml.Serialization;
using System.Net;

using RestSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;



namespace Caldazo.Academy.Lib.Tef
{
    public class CieloWebApi30Tef
    {
        public string AccessToken { get; private set; }
        public string TokenType { get; private set; }

        public DateTime TokenExpiration { get; private set; }
        public object TokenScope { get; private set; }


        string _urlApi = "https://api.cieloecommerce.cielo.com.br";

        public CieloWebApi30Tef()
        {
        }

        string DescriptionCode(string returnCode)
        {
            // Codes are compared as exact strings, so "57" gives "Cartão Expirado", while an
            // unlisted code such as "12" gives "Erro código 12" and "5" does not match "05".
            if (returnCode == "05")
                return "Não Autorizada";

            if (returnCode == "57")
                return "Cartão Expirado";

            if (returnCode == "78")
                return "Cartão Bloqueado";

            if (returnCode == "99")
                return "Timeout";

            if (returnCode == "77")
                return "Cartão Cancelado";

            if (returnCode == "70")
                return "Problemas com o Cartão de Crédito";

            return "Erro código " + returnCode;
        }

        private string GetErrorDescription(RestResponse response)
        {
            if (response.StatusCode.Equals(System.Net.HttpStatusCode.Unauthorized))
            {
                // A 401 body is read only for its error_description field.
                var result = JsonConvert.DeserializeAnonymousType(response.Content, new { error_description = "" });

                return result.error_description;
            }

            if (response.StatusCode.Equals(System.Net.HttpStatusCode.PaymentRequired))
            {
                var result1 = JsonConvert.DeserializeAnonymousType(response.Content, new { code = "", message = "", details = new[] { new { description = "" } } });
                // For 402 the first detail's description is returned only when present; otherwise
                // control falls through to the raw body.
                if (result1 != null && result1.details != null && result1.details.Length > 0 && result1.details[0] != null && result1.details[0].description != null)
                    return result1.details[0].description;
            }

            return response.Content.ToString();
        }
    }
}
