using System;
using System.Net;
using System.Text;
using ControlsLib.Text;
using Newtonsoft.Json.Linq;

namespace ControlsLib.ZipCode
{
    /// <summary>
    /// Online CEP (Brazilian postal code) lookup: the address of a CEP, the CEP of an address and
    /// the IBGE codes of the city and state. It asks a CEP web service that answers JSON at
    /// {ServiceUrl}{cep}/json/ and {ServiceUrl}{UF}/{city}/{street}/json/. The service address is
    /// the environment variable CALDAZO_CEP_URL when it is set (for example
    /// http://127.0.0.1:8080/ws/), else DEFAULT_SERVICE_URL. A failed lookup returns false and
    /// leaves the fields as they were.
    /// </summary>
    public class ZipCodeFinder
    {
        public const string DEFAULT_SERVICE_URL = "https://viacep.com.br/ws/";

        public static string ServiceUrl
        {
            get { return Environment.GetEnvironmentVariable("CALDAZO_CEP_URL") ?? DEFAULT_SERVICE_URL; }
        }

        public string ZipCode { get; set; } = string.Empty;
        public string Address { get; set; } = string.Empty;
        public string District { get; set; } = string.Empty;
        public string City { get; set; } = string.Empty;
        public string Uf { get; set; } = string.Empty;
        public string IbgeCodeCity { get; set; } = string.Empty;
        public string IbgeCodeUf { get; set; } = string.Empty;

        /// <summary>
        /// Fills Address, District, City, Uf and the IBGE codes from ZipCode.
        /// </summary>
        public bool LoadByZipCode()
        {
            string cep = StringUtil.GetOnlyNumbers(ZipCode);
            if (cep.Length != 8)
                return false;
            JToken result = Ask(cep + "/json/");
            if (result == null || result.Type != JTokenType.Object || result["erro"] != null)
                return false;
            Fill(result);
            return true;
        }

        /// <summary>
        /// Finds the CEP of Address (the street; a number after a comma is left out) in City and
        /// Uf, and fills ZipCode, District and the IBGE codes from the first match.
        /// </summary>
        public bool LoadByAddress()
        {
            string street = (Address ?? string.Empty).Split(',')[0].Trim();
            if (street.Length < 3 || string.IsNullOrEmpty(City) || string.IsNullOrEmpty(Uf))
                return false;
            JToken result = Ask(Uri.EscapeDataString(Uf.Trim()) + "/" + Uri.EscapeDataString(City.Trim()) + "/"
                + Uri.EscapeDataString(street) + "/json/");
            if (result == null || result.Type != JTokenType.Array || !result.HasValues)
                return false;
            JToken first = result.First;
            ZipCode = (string)first["cep"] ?? string.Empty;
            District = (string)first["bairro"] ?? string.Empty;
            SetIbge((string)first["ibge"]);
            return true;
        }

        /// <summary>
        /// Fills IbgeCodeCity and IbgeCodeUf (its first two digits) through ZipCode, or through
        /// the address when there is no CEP; they stay empty when nothing is found.
        /// </summary>
        public bool LoadIbgeCode()
        {
            IbgeCodeCity = string.Empty;
            IbgeCodeUf = string.Empty;
            JToken result = null;
            string cep = StringUtil.GetOnlyNumbers(ZipCode);
            if (cep.Length == 8)
            {
                result = Ask(cep + "/json/");
            }
            if ((result == null || result.Type != JTokenType.Object || result["erro"] != null) && LoadByAddress())
            {
                return !string.IsNullOrEmpty(IbgeCodeCity);
            }
            if (result == null || result.Type != JTokenType.Object || result["erro"] != null)
                return false;
            SetIbge((string)result["ibge"]);
            return !string.IsNullOrEmpty(IbgeCodeCity);
        }

        private void Fill(JToken result)
        {
            ZipCode = (string)result["cep"] ?? ZipCode;
            Address = (string)result["logradouro"] ?? string.Empty;
            District = (string)result["bairro"] ?? string.Empty;
            City = (string)result["localidade"] ?? string.Empty;
            Uf = (string)result["uf"] ?? string.Empty;
            SetIbge((string)result["ibge"]);
        }

        private void SetIbge(string code)
        {
            code = StringUtil.GetOnlyNumbers(code);
            IbgeCodeCity = code;
            IbgeCodeUf = code.Length >= 2 ? code.Substring(0, 2) : string.Empty;
        }

        private static JToken Ask(string path)
        {
            try
            {
                using (var client = new WebClient())
                {
                    client.Encoding = Encoding.UTF8;
                    return JToken.Parse(client.DownloadString(ServiceUrl + path));
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
