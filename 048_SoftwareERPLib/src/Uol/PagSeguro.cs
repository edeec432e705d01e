/*
 * Posts the account login form and scans the response page for transaction detail links, then
 * fetches each detail page and fills one purchase record per link from the page's labelled fields.
 * Every request goes through the same retrying Post and the shared webMethods instance. Each
 * LoadPurchasesStatus call rebuilds the public list in place.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Collections.Specialized;
using ControlsLib.WebControls;
using System.IO;

namespace SoftwareERP.Lib.Uol
{
	public class PagSeguro
	{
		private HttpMethods webMethods = new HttpMethods();
		/// <summary>
		/// The property returns this same list object, so a caller holding it sees it cleared and
		/// refilled on the next load.
		/// </summary>
		private List<PagSeguroPurchase> mobjPagSeguroPurchaseList = new List<PagSeguroPurchase>();
		public List<PagSeguroPurchase> PagSeguroPurchaseList 
		{
			get
			{
				return mobjPagSeguroPurchaseList;
			}
		}

		public void  LoadPurchasesStatus()
		{
			string strResult = "";
			Uri uri = new Uri("https://acesso.uol.com.br/login.html");
			string url = string.Empty;
			NameValueCollection keyValues = new NameValueCollection();
			keyValues["entrar"] = "submit";
			keyValues["skin"] = "ps";
			keyValues["dest"] = "REDIR|https://pagseguro.uol.com.br/transaction/search.jhtml";
			keyValues["userName"] = "seller@shop.example";
			keyValues["password"] = "PASSWORD_PLACEHOLDER";

			strResult = Post(uri, keyValues);

			// Post throws before this point when all attempts fail, so a failed load leaves the
			// previous list untouched.
			mobjPagSeguroPurchaseList.Clear();
			Parse(mobjPagSeguroPurchaseList, strResult);

		}

		private void Parse(List<PagSeguroPurchase> objPagSeguroPurchaseList, string strContent)
		{
			string strResult = "";
			// Only links with exactly this title and markup match, and the id may hold only
			// lowercase letters and digits; any other markup yields no matches and an empty list.
			Regex rgx = new Regex(@"\<a title\=""detalhes da transação"" href\=""\/transaction\/details\.jhtml\?id\=(?<id>[a-z0-9]+)""\>De\<\/a\>");
			

			foreach (Match objMatch in rgx.Matches(strContent))
			{
				PagSeguroPurchase objPagSeguroPurchase = new PagSeguroPurchase();
				objPagSeguroPurchase.mstrId = objMatch.Groups["id"].ToString();
				Uri uri = new Uri("https://pagseguro.uol.com.br/transaction/details.jhtml?id=" + objPagSeguroPurchase.mstrId);
				string url = string.Empty;
				// One extra request is made per matched transaction, each with an empty form.
				strResult = Post(uri, new NameValueCollection());
				this.Parse(objPagSeguroPurchase, strResult);

				objPagSeguroPurchaseList.Add(objPagSeguroPurchase);
			}

		}

		private void Parse(PagSeguroPurchase objPurchase, string strContent)
		{
			// The greedy [\W\w]+ matches any character including newlines, so the capture runs to
			// the last closing marker on the page.
			Regex rgx = new Regex(@"<div id\=\'codtrans\'>(?<codtrans>[\W\w]+)<\/div><\!\-\- fecha codtrans \-\->");
			
			Match objMatch = rgx.Match(strContent);
			if (objMatch.Success)
			{
				// Each value stops at the next '<', so a dd holding nested tags keeps only the
				// text before the first tag.
				rgx = new Regex(@"<dt>(?<key>[^<]+)<\/dt>\W*<dd>(?<value>[^<]+)");
				foreach (Match objMatch2 in rgx.Matches(objMatch.Groups["codtrans"].ToString()))
				{
					// Only the status value is trimmed; labels not listed here are ignored, and a
					// label missing from the page leaves its field unset.
					if (objMatch2.Groups["key"].ToString() == "Status da transação:")
					{
						objPurchase.mstrStatus = objMatch2.Groups["value"].ToString().Trim();
					}
					else if (objMatch2.Groups["key"].ToString() == "Código da transação:")
					{
						objPurchase.mstrPagSeguroCode = objMatch2.Groups["value"].ToString();
					}
					else if (objMatch2.Groups["key"].ToString() == "Código de Referência:")
					{
						objPurchase.mReferenceCode = objMatch2.Groups["value"].ToString();
					}
					else if (objMatch2.Groups["key"].ToString() == "Valor:")
					{
						objPurchase.mstrValue = objMatch2.Groups["value"].ToString();
					}
					else if (objMatch2.Groups["key"].ToString() == "Taxas:")
					{
						objPurchase.mstrRates = objMatch2.Groups["value"].ToString();
					}
					else if (objMatch2.Groups["key"].ToString() == "Meio de pagamento:")
					{
						objPurchase.mstrPaymentType = objMatch2.Groups["value"].ToString();
					}
				}
			}
		}

		private string Post(Uri uri, System.Collections.Specialized.NameValueCollection keyValues)
		{
			return Post(3, uri, keyValues);
		}

		/// <summary>
		/// Each failed attempt is traced and swallowed; after maxRetries failures (immediately when
		/// maxRetries is 0) a generic exception is thrown.
		/// </summary>
		private string Post(int maxRetries, Uri uri, NameValueCollection keyValues)
		{

			DateTime dtStart = DateTime.Now;
			TimeSpan tsTotal = TimeSpan.MaxValue;

			for (int retryCount = 0; retryCount < maxRetries; retryCount++)
			{
				// webMethods.Post takes the Uri by ref, so each attempt gets a fresh copy and the
				// caller's uri stays unchanged.
				Uri uri2 = new Uri(uri.AbsoluteUri);
				try
				{
					string strReferer = string.Empty;

					Trace.WriteLine("-> " + uri2.ToString());
					Stream objStream = webMethods.Post(ref uri2, ref strReferer, keyValues);
					// The elapsed time is measured from before the first attempt, so it includes
					// time spent on failed tries.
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

		public PagSeguro()
		{
		}

	}
}
