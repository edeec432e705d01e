/*
 * Deserializes an XML file into NfeProc and turns each item into a DataObjectRow whose keys are
 * the names that FieldTag templates look up. GetData reads the whole file first, then builds one
 * row per Detalhamento. Product fields are copied as they stand, and tax columns are picked from
 * whichever PIS or ICMS group is present. The five private helpers fill the ICMS and IPI columns
 * only when the item carries an ICMSSN900 group. Otherwise they return the HTML entity &nbsp;, so
 * an empty table cell still renders.
 */
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using NfeLib.Models.NfeXml;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;


namespace NfeLib.Reports.DataProviders
{
    public class DanfeReportProvider : IReportDataProvider
    {
        /// <summary>
        /// RecordsTag creates providers by type name through Assembly.CreateInstance, which needs
        /// this public parameterless constructor.
        /// </summary>
        public DanfeReportProvider()
        {
        }
 
        #region IReportDataProvider Members

        /// <summary>
        /// parameters[0] must be the XML file path; further parameters are ignored. Fields read
        /// without a null check throw when absent.
        /// </summary>
        public List<DataObjectRow> GetData(params string[] parameters)
        {
            // Elements must be in this namespace for the serializer to recognise the root element.
            XmlSerializer serializer = new XmlSerializer(typeof(NfeProc), "http://www.portalfiscal.inf.br/nfe");
            FileStream lobjFile = new FileStream(parameters[0], FileMode.Open);
            NfeProc lobjNfe = new NfeProc();

            // DTDs are refused and no resolver is set, so reading the file cannot pull in external
            // entities or documents.
            XmlReaderSettings lobjSettings = new XmlReaderSettings();
            lobjSettings.DtdProcessing = DtdProcessing.Prohibit;
            lobjSettings.XmlResolver = null;

            using (XmlReader lobjReader = XmlReader.Create(lobjFile, lobjSettings))
            {
                lobjNfe = (NfeProc)serializer.Deserialize(lobjReader);
            }

            // XmlReader.Create does not close a stream it was handed unless told to, so the file
            // is closed here after the reader is disposed.
            lobjFile.Close();

            List<DataObjectRow> lobjDataObjectRows = new List<DataObjectRow>();
            DataObjectRow lobjDataObjectRow;

            // An empty item list yields an empty result; a missing NFe, infNFe or Detalhamentos
            // throws NullReferenceException.
            foreach (Detalhamento detalhamentoItem in lobjNfe.NFe.infNFe.Detalhamentos)
            {
                lobjDataObjectRow = new DataObjectRow();
                lobjDataObjectRow["cProd"] = detalhamentoItem.prod.cProd;
                lobjDataObjectRow["xProd"] = detalhamentoItem.prod.xProd;
                lobjDataObjectRow["NCM"] = detalhamentoItem.prod.NCM;
                // Checks PISNT, then PISOutr, then PISAliq; if none of the three is present, the
                // final access throws.
                lobjDataObjectRow["CST"] = detalhamentoItem.imposto.PIS.PISNT != null ? detalhamentoItem.imposto.PIS.PISNT.CST : detalhamentoItem.imposto.PIS.PISOutr != null ? detalhamentoItem.imposto.PIS.PISOutr.CST.ToString() : detalhamentoItem.imposto.PIS.PISAliq.CST;
                // Only the ICMSSN102 group supplies CSOSN; any other ICMS group leaves a
                // non-breaking space.
                lobjDataObjectRow["CSOSN"] = detalhamentoItem.imposto.ICMS.ICMSSN102 != null ? detalhamentoItem.imposto.ICMS.ICMSSN102.CSOSN : "&nbsp;";
                lobjDataObjectRow["CFOP"] = detalhamentoItem.prod.CFOP;
                lobjDataObjectRow["uCom"] = detalhamentoItem.prod.uCom;
                lobjDataObjectRow["qCom"] = detalhamentoItem.prod.qCom;
                lobjDataObjectRow["vUnCom"] = detalhamentoItem.prod.vUnCom;
                lobjDataObjectRow["vProd"] = detalhamentoItem.prod.vProd;
                lobjDataObjectRow["ICMS.vBC"] = GetICMSBC(detalhamentoItem.imposto);
                lobjDataObjectRow["ICMS.Value"] = GetICMSValue(detalhamentoItem.imposto);
                lobjDataObjectRow["IPI.Value"] = GetIPIValue(detalhamentoItem.imposto);
                lobjDataObjectRow["ICMS.Percent"] = GetICMSPercent(detalhamentoItem.imposto);
                lobjDataObjectRow["IPI.Percent"] = GetIPIPercent(detalhamentoItem.imposto);
                
                lobjDataObjectRows.Add(lobjDataObjectRow);
            }

            return lobjDataObjectRows;
        }

        /// <summary>
        /// Reads pIPI from IPITrib only when the ICMS group is ICMSSN900. Any exception, such as a
        /// missing IPI or IPITrib, is swallowed and &amp;nbsp; is returned. The "n" format follows
        /// the current culture, so 12.5 prints as 12.50 in en-US and as 12,50 in pt-BR.
        /// </summary>
        private string GetIPIPercent(Imposto pobjImposto)
        {
            try
            {
                if (pobjImposto.ICMS.ICMSSN900 != null)
                {
                    return pobjImposto.IPI.IPITrib.pIPI.ToString("n");
                }
            }
            catch 
            {
            }
            return "&nbsp;";
        }

        /// <summary>
        /// Same pattern as GetIPIPercent, but the rate is read from the ICMSSN900 group itself.
        /// </summary>
        private string GetICMSPercent(Imposto pobjImposto)
        {
            try
            {
                if (pobjImposto.ICMS.ICMSSN900 != null)
                {
                    return pobjImposto.ICMS.ICMSSN900.pICMS.ToString("n");
                }
            }
            catch
            {
            }
            return "&nbsp;";
        }

        /// <summary>
        /// Returns the IPI amount under the same ICMSSN900 condition; a missing IPI part falls to
        /// &amp;nbsp;.
        /// </summary>
        private string GetIPIValue(Imposto pobjImposto)
        {
            try
            {
                if (pobjImposto.ICMS.ICMSSN900 != null)
                {
                    return pobjImposto.IPI.IPITrib.vIPI.ToString("n");
                }
            }
            catch 
            {
            }
            return "&nbsp;";
        }

        /// <summary>
        /// Returns the ICMS amount from ICMSSN900, or &amp;nbsp; when that group is absent or
        /// reading it throws.
        /// </summary>
        private string GetICMSValue(Imposto pobjImposto)
        {
            try
            {
                if (pobjImposto.ICMS.ICMSSN900 != null)
                {
                    return pobjImposto.ICMS.ICMSSN900.vICMS.ToString("n");
                }
            }
            catch 
            {
            }
            return "&nbsp;";
        }

        /// <summary>
        /// Returns the ICMS base from ICMSSN900, or &amp;nbsp; when that group is absent or reading
        /// it throws.
        /// </summary>
        private string GetICMSBC(Imposto pobjImposto)
        {
            try
            {
                if (pobjImposto.ICMS.ICMSSN900 != null)
                {
                    return pobjImposto.ICMS.ICMSSN900.vBC.ToString("n");
                }
            }
            catch
            {
            }
            return "&nbsp;";
        }

        #endregion
    
    
    }
}
