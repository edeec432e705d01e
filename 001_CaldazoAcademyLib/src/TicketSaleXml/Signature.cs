using System;
using System.Security;
using System.Xml;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Security.Cryptography.X509Certificates;
using NfeLib;
using AssinaturaDigital = NfeLib.TicketSaleMaker.AssinaturaDigital2;

namespace Caldazo.Academy.Lib.TicketSaleXml
{
	/// <summary>
	/// Signs NFe XML with XML-DSig and verifies such signatures. When no certificate is passed in,
	/// one comes from EscolherCertificado.
	/// </summary>
	public class Signature
	{
		//
		// Assinar o Xml da instancia NFe, Tag <infNFe>
		//
        public String Assinar(
            //Documento XML a ser assinado.
            String content,
            //Referencia URI(ID=####################)
            String RefUri,
            //Certificado.
            X509Certificate2 cert = null
            ){

            // LoadXml throws on malformed content, so bad input fails before any certificate is
            // chosen.
            XmlDocument XmlDoc = new XmlDocument();
            XmlDoc.LoadXml(content);

            AssinaturaDigital oAD = new AssinaturaDigital();
            // Only a return of 0 counts as success; any other code reaches the
            // CryptographicException below.
            if (oAD.Assinar(XmlDoc.OuterXml, RefUri, cert ?? EscolherCertificado()) == 0)
            {
                return oAD.XMLDocAssinado.OuterXml;
            }
            throw new CryptographicException("Falha ao assinar o documento XML.");
        }
		//
		// Assina XmlDoc conforme documento > SEFAZ
		//
		public void AssinarNota(XmlDocument objXmlDoc
		) {

            // The certificate is chosen once, before the loop, so every infNFe is signed with the
            // same key. It is chosen even when the document has no infNFe.
            X509Certificate2 certificado = EscolherCertificado();		 
		 
			string URI;

			XmlNodeList carregarElemento=objXmlDoc.GetElementsByTagName("infNFe");

			
			foreach (XmlElement objElemento in carregarElemento) {

				// Each infNFe must carry an Id attribute, or this line throws.
				URI=objElemento.Attributes.GetNamedItem("Id").Value;

				// ao xml carregado recebe digestvalue
				XmlDocument XmlDocSigned = new XmlDocument();
				// The element is copied into its own document so the "#Id" reference resolves
				// there. objXmlDoc changes only through the insert at the end.
				XmlDocSigned.LoadXml(objElemento.OuterXml);

				SignedXml signedXml = new SignedXml(XmlDocSigned);
				signedXml.SigningKey = certificado.PrivateKey;

				// referencia URI no XmlDocument do objeto, para assinatura
				Reference reference = new Reference("#" + URI);

				//Obrigatorio para assinatura da NFe
				reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
				reference.AddTransform(new XmlDsigC14NTransform());
				signedXml.AddReference(reference);

				KeyInfo keyInfo = new KeyInfo();

				//Adiciona Certificado X509 na assinatura
				keyInfo.AddClause(new KeyInfoX509Data(certificado));
				signedXml.KeyInfo = keyInfo;

				//assina o XML
				signedXml.ComputeSignature();

				// The Signature is rebuilt inside objXmlDoc because SignedXml's nodes belong to
				// another document; ImportNode is required before appending them.
				XmlElement objSig = objXmlDoc.CreateElement("Signature",
				"http://www.w3.org/2000/09/xmldsig#");

				 XmlElement objSignedInfo = signedXml.SignedInfo.GetXml();
				 XmlElement objKeyInfo = signedXml.KeyInfo.GetXml();

				XmlElement objSignatureValue = objXmlDoc.CreateElement(
				 "SignatureValue", objSig.NamespaceURI);

				 string strSignature = Convert.ToBase64String(signedXml.Signature.SignatureValue);
				 XmlText objSigantureText = objXmlDoc.CreateTextNode(
				 strSignature);

				objSignatureValue.AppendChild(objSigantureText);

				// Children go in the XML-DSig order: SignedInfo, SignatureValue, KeyInfo.
				objSig.AppendChild(objXmlDoc.ImportNode(objSignedInfo, true));
				objSig.AppendChild(objSignatureValue);
				objSig.AppendChild(objXmlDoc.ImportNode(objKeyInfo, true));

				objElemento.ParentNode.InsertAfter(objSig, objElemento);
               
			}
        }

		/// <summary>
		/// Requires exactly one Signature element. A document signed by AssinarNota with two infNFe
		/// has two Signatures and throws here.
		/// </summary>
		static public bool VerifyXml(XmlDocument Doc)
		{
			//Proteção documento XML assinado.
			if (Doc == null) throw new ArgumentException(
				"Empty XML Document Object ?");
			
			// Cria a classe principal do objeto SignedXml.
			SignedXml signedXml = new SignedXml(Doc);

			//Lista de valores e nodeName(Signature)
			XmlNodeList nodeList = Doc.GetElementsByTagName(
				"Signature");

			//Empty signature ?
			if (nodeList.Count <= 0) throw new CryptographicException(
				"Failed: No Sig was found in the document.");

			//Only one Signature
			if (nodeList.Count >= 2) throw new CryptographicException(
				"Failed: More that one sig was found for the document.");

			// Carrega elemento <Signature> signedXml object.
			signedXml.LoadXml((XmlElement)nodeList[0]);

			///Verificando se o Xml contém dados de assinatura
			///<KeyInfo> no documento.
			///<KeyInfo> Indica a chave de assinatura publica para
			///que possa verficar o documento usando essa chave publica,
			///para efetuar as tarefas...
			KeyInfo keyInfo = signedXml.KeyInfo;
			//No Assinatura: Erro.
			if (keyInfo.Count == 0) return false;

			//Certificado X509 do assinante contido em <KeyInfo>
			X509Certificate2 certificado = null;
			// The first KeyInfoX509Data holding a certificate wins; other clause types are
			// ignored.
			foreach (KeyInfoClause clause in keyInfo)
			{
				KeyInfoX509Data x509Data = clause as KeyInfoX509Data;
				if (x509Data != null && x509Data.Certificates != null && x509Data.Certificates.Count > 0)
				{
					certificado = x509Data.Certificates[0] as X509Certificate2;
					if (certificado != null) break;
				}
			}
			//Sem certificado: Erro.
			if (certificado == null) return false;

			//Retorna a checagem da asinatura do documento XML,
			//validando também a cadeia do certificado do assinante
			return signedXml.CheckSignature(certificado, false);
		}
		
        /// <summary>
        /// Used by AssinarNota always, and by Assinar only when cert is null.
        /// </summary>
        public X509Certificate2 EscolherCertificado()
        {
            Certificado cert = new Certificado();
            return cert.BuscaNome("");
        }

	}
}	
