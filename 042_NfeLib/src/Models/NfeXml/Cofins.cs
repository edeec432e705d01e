/*
 * Models a COFINS tax group as a container with three properties, each holding one variant object.
 * Unset variants stay null, and XmlSerializer leaves null elements out, so only the variants that
 * were assigned appear in the output.
 */
using System;
using System.Xml.Serialization;

namespace NfeLib.Models.NfeXml {
    [Serializable()]
    public class Cofins {
        CofinsOutros cofinsOutros; CofinsNt cofinsNt; CofinsAliq cofinsAliq;
        public Cofins() {

        }
        public CofinsOutros COFINSOutr { get => cofinsOutros; set => cofinsOutros = value; }
        public CofinsNt COFINSNT { get => cofinsNt; set => cofinsNt = value; }
        public CofinsAliq COFINSAliq { get => cofinsAliq; set => cofinsAliq = value; }
    }
    [Serializable()]
    public class CofinsNt {
        string cst;
        public CofinsNt() {

        }
        public string CST { get => cst; set => cst = value; }
    }
    [Serializable()]
    public class CofinsOutros {
        /// <summary>
        /// CST is an int here, unlike the string CST of CofinsNt, so it serializes as plain digits;
        /// the three decimals default to 0 and are always written.
        /// </summary>
        int cst; decimal baseCalculoProd, aliquotaProd, valorCofins;
        public CofinsOutros() {

        }
        public int CST { get => cst; set => cst = value; }
        public decimal qBCProd { get => baseCalculoProd; set => baseCalculoProd = value; }
        public decimal vAliqProd { get => aliquotaProd; set => aliquotaProd = value; }
        public decimal vCOFINS { get => valorCofins; set => valorCofins = value; }
    }
}
