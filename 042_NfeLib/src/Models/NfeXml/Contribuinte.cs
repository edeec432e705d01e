/*
 * Describes a party on the invoice, either emitter or recipient, by plain string identifiers, a
 * name that loses its accents on assignment, and one of two address slots. XmlSerializer uses the
 * parameterless constructor and leaves both addresses null until it reads them.
 */
using System;
using System.Xml.Serialization;

namespace NfeLib.Models.NfeXml {
    [Serializable()]
    public class Contribuinte {
        string cnpj; string cpf; string idEstrangeiroValue; string xFantValue; Endereco enderecoEmit; Endereco enderecoDest; string indIEDestValue; string ie; string crt;
        string strXNome = null;
        public Contribuinte() {
        }
        /// <summary>
        /// An intType of 0 creates only the emitter address; any other value creates only the
        /// recipient address, so the other slot stays null and is omitted.
        /// </summary>
        public Contribuinte(int intType) {
            if (intType == 0) enderEmit = new Endereco();
            else enderDest = new Endereco();
        }
        public string CNPJ { get => cnpj; set => cnpj = value; }
        public string CPF { get => cpf; set => cpf = value; }
        public string idEstrangeiro { get => idEstrangeiroValue; set => idEstrangeiroValue = value; }
        /// <summary>
        /// Every assignment, including one made during deserialization, goes through RemoveAccents,
        /// so the stored name can differ from the value given.
        /// </summary>
        public string xNome { get { return strXNome; } set { strXNome = ControlsLib.Text.StringUtil.RemoveAccents(value); } }
        public string xFant { get => xFantValue; set => xFantValue = value; }
        public Endereco enderEmit { get => enderecoEmit; set => enderecoEmit = value; }
        public Endereco enderDest { get => enderecoDest; set => enderecoDest = value; }
        public string indIEDest { get => indIEDestValue; set => indIEDestValue = value; }
        public string IE { get => ie; set => ie = value; }
        public string CRT { get => crt; set => crt = value; }
    }
}
