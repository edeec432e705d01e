/*
 * Holds address fields for a postal code and queries postal web pages: FaixaCEP scrapes a city's
 * code ranges from an HTML table with regular expressions, and CalcCep reads a shipping price from
 * an XML reply. Page requests go through a three-attempt Post that traces each failure, while
 * CalcCep calls webMethods once with no retry. All calls share the one webMethods instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using ControlsLib.WebControls;

namespace SoftwareERP.Lib.Util
{
	public class CepDetails
	{
		public string City
		{
			get;
			set;
		}

		public string CityCode
		{
			get;
			set;
		}

		public string State
		{
			get;
			set;
		}

		public string StateCode
		{
			get;
			set;
		}

		public string Country
		{
			get;
			set;
		}

		public string CountryCode
		{
			get;
			set;
		}

		public string Address
		{
			get;
			set;
		}

		public string Neighborhood
		{
			get;
			set;
		}

		/// <summary>
		/// Shared by Post and CalcCep for every request this object makes.
		/// </summary>
		private HttpMethods webMethods = new HttpMethods();

		public void Load(string strCEP)
		{
			string strContent = "";
			Uri uri = new Uri(string.Format("http://www.buscarcep.com.br/?CEP={0}&formato=xml&chave=API_KEY_PLACEHOLDER", strCEP));
			string url = string.Empty;
			NameValueCollection keyValues = new NameValueCollection();
			strContent = this.Post(uri, keyValues);

						string p = @"Utilize o CEP abaixo para enviar correspond.*ncia a  qualquer endere.*o"+
											@"(.*?)"+
											@"\<table.*?\>"+
											@"(.*?)"+
											@"\<tr bgcolor=""\#ECF3F6""\>"+
											@"(.*?)"+
											@"\<td\>"+
											@"(.*?)"+
											@"\<\/td\>"+
											@"(.*?)"+
											@"\<td\>"+
											@"(?<faixa>(.*?))"+
											@"\<\/td\>"+
											@"(.*?)"+
											@"\<\/tr\>"+
											@"(.*?)"+
											@"\<\/table\>";

			Regex r = new Regex(p, RegexOptions.Singleline);
			Match m = r.Match(strContent);
			string theSurprisingTransfer = string.Empty;
			if (m.Success)
			{
				string faixa = m.Groups["faixa"].ToString();
			}
		}

		private void LoadSiciliano(string strCEP)
		{
			string strContent = "";
			Uri uri = new Uri("http://www.livrariasaraiva.com.br/cesta/cesta.dll/buscacep");
			string url = string.Empty;
			NameValueCollection keyValues = new NameValueCollection();
			keyValues["CEP"] = strCEP;
			strContent = this.Post(uri, keyValues);

			string p = @"value\=\""82820150\"" checked\>\<\/td\>(?<endereco>[\W\w]+)\<\/tr\>";

			Regex r = new Regex(p);
			Match m = r.Match(strContent);
			string theSurprisingTransfer = string.Empty;
			if (m.Success)
			{
				string strEndereco = m.Groups["endereco"].ToString();
					p = @"\>(?<value>[A-Za-z\s\'\-ÁáÉéÍíÓóÚúÜüÂâÊê]*)\<\/td\>";
					r = new Regex(p);
					int intColumn = 0;
					foreach (Match m2 in r.Matches(strEndereco))
					{
						switch (intColumn++)
						{
							case 0:
								this.State = m2.Groups["value"].ToString();
								break;
							case 1:
								this.City = m2.Groups["value"].ToString();
								break;
							case 2:
								this.Neighborhood = m2.Groups["value"].ToString();
								break;
							case 3:
								this.Address = m2.Groups["value"].ToString();
								break;
						}
					}
			}
		}

		public string[] FaixaCEP(string strCity, string strUF)
		{
			string strContent = "";
			Uri uri = new Uri("http://www.buscacep.correios.com.br/servicos/dnec/consultaFaixaCepAction.do");
			string url = string.Empty;
			NameValueCollection keyValues = new NameValueCollection();
			keyValues["Localidade"] = strCity;
			keyValues["UF"] = strUF;
			keyValues["cmf"] = "1";
			keyValues["Metodo"] = "listaFaixaCEP";
			keyValues["TipoConsulta"] = "faixaCep";
			// StartRow and EndRow ask for rows 1 to 10, but only the first matching row is read
			// below.
			keyValues["StartRow"] = "1";
			keyValues["EndRow"] = "10";

			strContent = this.Post(uri, keyValues);

			// The pattern requires a space before the row tag and takes the second cell of the
			// first row with this background colour as the range text.
			string p = string.Format(
						" \\<tr bgcolor\\=\"#ECF3F6\"\\>"+
						@"(.*?)"+
						@"\<td\>"+
						@"(.*?)"+
						@"\<\/td\>"+
						@"(.*?)"+
						@"\<td\>"+
						@"(?<faixa>(.*?))"+
						@"\<\/td\>"+
						@"(.*?)"+
						@"\<\/tr\>");

			Regex r = new Regex(p, RegexOptions.Singleline);
			Match m = r.Match(strContent);
			string strFaixa = string.Empty;
			if (m.Success)
			{
				strFaixa = m.Groups["faixa"].ToString();
			}

			// If nothing matched, strFaixa is still empty, splitting yields one empty piece, and
			// the method returns two empty strings.
			strFaixa = strFaixa.Replace("&nbsp;", "");
			// Several ranges in one cell are split on 'e', and each piece is then split on 'a'
			// into start and end; for example "01000-000 a 05999-999" gives "01000-000" and
			// "05999-999".
			string[] strLstFaixa = strFaixa.Split('e');

			List<string> lstFaixa = new List<string>();
			foreach (string strFaixaUnit in strLstFaixa)
			{
				// IndexOf greater than 0 skips a piece whose only 'a' is its first character,
				// treating it as a single code.
				if (strFaixaUnit.IndexOf("a") > 0)
				{
					lstFaixa.Add(strFaixaUnit.Split('a')[0].Trim());
					lstFaixa.Add(strFaixaUnit.Split('a')[1].Trim());
				}
				else
				{
					// A single code is added twice so the result always holds start/end pairs and
					// has an even length.
					lstFaixa.Add(strFaixaUnit.Trim());
					lstFaixa.Add(strFaixaUnit.Trim());
				}
			}

			return lstFaixa.ToArray();
		}

		private string Post(Uri uri, NameValueCollection keyValues)
		{
			return Post(3, uri, keyValues);
		}

		/// <summary>
		/// Same retry loop as the one used for payment pages: up to maxRetries attempts, each
		/// failure traced and swallowed, then a generic exception.
		/// </summary>
		private string Post(int maxRetries, Uri uri, NameValueCollection keyValues)
		{

			DateTime dtStart = DateTime.Now;
			TimeSpan tsTotal = TimeSpan.MaxValue;

			for (int retryCount = 0; retryCount < maxRetries; retryCount++)
			{
				Uri uri2 = new Uri(uri.AbsoluteUri);
				try
				{
					string strReferer = string.Empty;

					Trace.WriteLine("-> " + uri2.ToString());
					Stream objStream = webMethods.Post(ref uri2, ref strReferer, keyValues);
					tsTotal = DateTime.Now - dtStart;

					using (StreamReader sr = new StreamReader(objStream, System.Text.Encoding.UTF8))
					{
						string content = sr.ReadToEnd();
						Trace.WriteLine(tsTotal.ToString() + " - " + uri2.ToString());
						return content;
					}

				}
				catch (Exception ex)
				{

					Trace.WriteLine(ex.ToString());
				}
			}

			throw new Exception("A conexão foi perdida");

		}

		/// <summary>
		/// Se não informar o serviço ele traz todos os serviço existentes na tabela dos correios, CSV, PAC e SEDEX.
		/// </summary>
		/// <param name="strCepOrigem">CEP de origem</param>
		/// <param name="strCepDestino">CEP de destino</param>
		/// <param name="strPeso">Peso que deve ser calculado</param>
		/// <param name="servico_nome">Nome do serviço, Opcional</param>
		public string CalcCep(string strCepOrigem, string strCepDestino, string strPeso, string servico_nome)
		{
			string strCalcCep; //result calculation
			string url = "http://www.correios.com.br/encomendas/precos/calculo.cfm?altura=10&largura=10&comprimento=10&formato=1&cepOrigem=" +
										 strCepOrigem + "&cepDestino=" + strCepDestino + "&peso=" + strPeso + "&resposta=xml&servico=" + servico_nome;


			Uri uri = new Uri(url);
			string strReferer = string.Empty;
			NameValueCollection keyValues = new NameValueCollection();
			System.IO.Stream objStream;

			// The request parameters travel in the query string built above; the form collection
			// is empty.
			objStream = webMethods.Post(ref uri, ref strReferer, keyValues);

			DataSet dtsXml = new DataSet();

			dtsXml.ReadXml(objStream);

			// Only the first row of the Dados_Postais table is read, so a reply listing several
			// services yields the first price. A missing table or an empty table throws. The dot
			// becomes a comma, so "12.50" is returned as "12,50".
			strCalcCep = dtsXml.Tables["Dados_Postais"].Rows[0]["preco_postal"].ToString().Replace(".", ",");

			return strCalcCep;
		}
	}
}
