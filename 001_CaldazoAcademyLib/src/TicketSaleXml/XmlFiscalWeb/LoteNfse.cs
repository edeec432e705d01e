/*
 * Wraps a list of nfse records into one serializable batch.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Caldazo.Academy.Lib.TicketSaleXml.XmlFiscalWeb
{
	public class LoteNfse
	{
        public List<nfse> ListaNfse { get; set; }
    }
}
