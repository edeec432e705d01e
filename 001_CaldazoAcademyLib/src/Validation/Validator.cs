using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Caldazo.Academy.Lib.RegistryData;
using Newtonsoft.Json;
using TalnoZa.Patterns;

namespace Caldazo.Academy.Lib.Validation
{
    /// <summary>
    /// The product licence. The program is licensed by the vendor's licence server (its address
    /// is the setting LicenseServer): RunInitialLicenseValidation asks it about this product
    /// (ProductID, SellerCompanyID) and this installation (LicenseParams: DATABASE, NAME), and only
    /// its answer makes the status Valid, with the customer, licence and e-mail it names. Until
    /// then, and whenever the server refuses or cannot be reached, the status is Warning, the
    /// status the program ends on. The offline check answers from the licence this process got
    /// from the server; there is none before an online check succeeds.
    /// </summary>
    public class Validator : SingletonPattern<Validator>
    {
        public enum EnumStatus
        {
            Valid,
            Warning
        }

        private const int TimeoutMilliseconds = 20000;

        private readonly Dictionary<string, string> _licenseParams = new Dictionary<string, string>();
        private LicenseAnswer _license;

        public Validator()
        {
            Status = EnumStatus.Warning;
            Email = string.Empty;
            Message = string.Empty;
        }

        public int ProductID { get; set; }

        public int SellerCompanyID { get; set; }

        /// <summary>What identifies this installation to the licence server (DATABASE, NAME).</summary>
        public Dictionary<string, string> LicenseParams
        {
            get { return _licenseParams; }
        }

        public EnumStatus Status { get; private set; }

        public long CustomerID { get; private set; }

        public long LicenseID { get; private set; }

        public string Email { get; private set; }

        /// <summary>Why the licence is not valid (the server's words, or the failure).</summary>
        public string Message { get; private set; }

        /// <summary>
        /// Validates the licence: offline from the licence already received in this process,
        /// otherwise by asking the licence server. With showWindow, a licence that is not valid is
        /// shown to the user.
        /// </summary>
        public void RunInitialLicenseValidation(bool showWindow, bool offline)
        {
            LicenseAnswer answer;
            if (offline)
            {
                answer = _license ?? new LicenseAnswer { Message = "Nenhuma licença foi validada nesta execução." };
            }
            else
            {
                answer = AskLicenseServer();
            }

            Apply(answer);

            if (showWindow && Status != EnumStatus.Valid)
                ShowLicenseWindow();
        }

        private void Apply(LicenseAnswer answer)
        {
            bool valid = answer != null && answer.IsValid();
            _license = valid ? answer : null;
            Status = valid ? EnumStatus.Valid : EnumStatus.Warning;
            CustomerID = valid ? answer.CustomerID : 0;
            LicenseID = valid ? answer.LicenseID : 0;
            Email = valid ? answer.Email ?? string.Empty : string.Empty;
            Message = answer == null ? string.Empty : answer.Message ?? string.Empty;
        }

        private LicenseAnswer AskLicenseServer()
        {
            try
            {
                var form = new StringBuilder();
                form.Append("productId=").Append(ProductID);
                form.Append("&sellerCompanyId=").Append(SellerCompanyID);
                lock (_licenseParams)
                {
                    foreach (KeyValuePair<string, string> param in _licenseParams.Where(p => p.Key != null))
                        form.Append('&').Append(Uri.EscapeDataString(param.Key)).Append('=').Append(Uri.EscapeDataString(param.Value ?? string.Empty));
                }

                var request = (HttpWebRequest)WebRequest.Create(SingletonPattern<AppRegistry>.Instance.LicenseServer + "validate");
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                request.Timeout = TimeoutMilliseconds;
                request.ReadWriteTimeout = TimeoutMilliseconds;
                byte[] body = Encoding.UTF8.GetBytes(form.ToString());
                request.ContentLength = body.Length;
                using (Stream stream = request.GetRequestStream())
                    stream.Write(body, 0, body.Length);

                try
                {
                    using (var response = (HttpWebResponse)request.GetResponse())
                        return ReadAnswer(response);
                }
                catch (WebException ex)
                {
                    var response = ex.Response as HttpWebResponse;
                    if (response == null)
                        throw;
                    using (response)
                    {
                        LicenseAnswer refused = ReadAnswer(response);
                        refused.Status = EnumStatus.Warning.ToString();
                        return refused;
                    }
                }
            }
            catch (Exception ex)
            {
                return new LicenseAnswer { Message = "Não foi possível consultar o servidor de licenças: " + ex.Message };
            }
        }

        private static LicenseAnswer ReadAnswer(HttpWebResponse response)
        {
            string text;
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                text = reader.ReadToEnd();
            try
            {
                return JsonConvert.DeserializeObject<LicenseAnswer>(text) ?? new LicenseAnswer();
            }
            catch (JsonException)
            {
                return new LicenseAnswer { Message = text };
            }
        }

        private void ShowLicenseWindow()
        {
            string text = "Não foi possível validar a licença de uso do Intellibody.";
            if (Message != string.Empty)
                text += "\r\n\r\n" + Message;
            Console.Error.WriteLine(text);
            MessageBox.Show(text, "Intellibody - Licença", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>The licence server's answer.</summary>
        private class LicenseAnswer
        {
            public string Status { get; set; }
            public string Message { get; set; }
            public long CustomerID { get; set; }
            public long LicenseID { get; set; }
            public string Email { get; set; }

            public bool IsValid()
            {
                return Status == EnumStatus.Valid.ToString() && CustomerID > 0 && LicenseID > 0;
            }
        }
    }
}
