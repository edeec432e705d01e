using SoftwareERP.Lib.DataObjects;
using System;
using System.Globalization;
using ControlsLib.Text;

namespace SoftwareERP.Lib.Itau
{
    public class ItauUtil
    {
        /// <summary>
        /// Cria os dados para o Itau afim de gerar a geração de pagamento tipo Boleto.
        /// </summary>
        /// <returns>String CRIPTOGRAFADA que deve ser enviada para o FORM da página de pagamento.</returns>
        public static string CreateData(string identifier, DateTime maturity, decimal value, Customer customer, string codEmp, string chave)
        {
            // Campo 1
            string IDISPB = identifier; // Não pode ser repetido.

            // Campo 2
            string TPDOCUMENTO = "";
            
            //Campo 3
            string VALOR = value.ToString("n", new CultureInfo("pt-BR")).Replace(".", "");

            // Campo 5
            string NOMESACADO = StringUtil.BreakString(customer.Name, 30).Trim();

            // Campo 6
            string CODIGOINSCRICAO = customer.DocumentType.ToString("D2");

            // Campo 7
            string NUMINSCRICAO = StringUtil.GetOnlyNumbers(customer.Document);
            
            // Campo 8
            string LOGRADOURO = StringUtil.BreakString(customer.Address + ", " + customer.AddressNumber.ToString(), 40).Trim();
            
            // Campo 9
            string BAIRRO = StringUtil.BreakString(customer.Neighborhood, 15).Trim();
            
            // Campo 10
            string CEP = StringUtil.GetOnlyNumbers(customer.ZipCode);
            
            // Campo 11
            string CIDADE = StringUtil.BreakString(customer.City, 15).Trim();

            if (String.IsNullOrEmpty(customer.State))
            {
                customer.State = "PR";
            }
            
            // Campo 12
            string UF = StringUtil.BreakString(customer.State, 2).Trim();

            // Campo 14
            string DATAVENCIMENTO = maturity.ToString("ddMMyyyy");

            // Campo 16
            string RETURN_URL = "https://ssl.example";

            // Campo 17
            string PAYEXIBEDESC = "";

            // Campo 18
            string OBSPAGADOR = "";

            // Campo 19
            string INURLNOTIF= "";
            
            if (String.IsNullOrEmpty(BAIRRO))
            {
                BAIRRO = CIDADE;
            }

            // Monta o XML que será enviado para o Itau.
            Itaucripto_NET.Itaucripto lib = new Itaucripto_NET.Itaucripto();
           
            return lib.geraDados(codEmp, IDISPB, VALOR, TPDOCUMENTO, chave, NOMESACADO, CODIGOINSCRICAO,
                                    NUMINSCRICAO, LOGRADOURO, BAIRRO, CEP, CIDADE, UF, DATAVENCIMENTO,
                                    RETURN_URL, PAYEXIBEDESC, OBSPAGADOR, INURLNOTIF);
        }
    }
}
