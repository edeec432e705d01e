/*
 * Plain serializable data for one record: public fields and property-backed values, plus one
 * nested DesembaracoModel. The constructor creates that nested object, and Clone copies the record
 * so that the copy's nested object is a separate instance.
 */
using System;

namespace NfeLib
{
	[Serializable]
	public class DiModel
	{
		public string CNPJ;
		public string UFTerceiro;

		private DesembaracoModel _desembaraco;

		public DiModel()
		{
			// Creating the nested model here means Desembaraco is non-null unless a caller later
			// assigns null.
			Desembaraco = new DesembaracoModel();
		}

		public DesembaracoModel Desembaraco
		{
			get { return _desembaraco; }
			set { _desembaraco = value; }
		}


		private string _numero;

		public string Number
		{
			get { return _numero; }
			set { _numero = value; }
		}

		private DateTime _data;

		public DateTime Date
		{
			get { return _data; }
			set { _data = value; }
		}

		private int _via;

		public int Transport
		{
			get { return _via; }
			set { _via = value; }
		}

		private int _codigoExportador;

		public int CodigoExportador
		{
			get { return _codigoExportador; }
			set { _codigoExportador = value; }
		}

		private int _numeroAdicao;

		public int NumeroAdicao
		{
			get { return _numeroAdicao; }
			set { _numeroAdicao = value; }
		}

        public DiModel Clone()
        {
            // MemberwiseClone copies the value fields and the string references, which is enough
            // since strings are immutable; only the nested object would stay shared.
            DiModel copy = (DiModel)MemberwiseClone();

            // When the source holds null, the copy keeps the null it got from MemberwiseClone.
            if (_desembaraco != null)
            {
                // A new instance is built so that edits to the copy's nested object never reach
                // the original; any field added to DesembaracoModel must also be copied here.
                DesembaracoModel desembaraco = new DesembaracoModel();
                desembaraco.Local = _desembaraco.Local;
                desembaraco.Date = _desembaraco.Date;
                desembaraco.UF = _desembaraco.UF;
                copy._desembaraco = desembaraco;
            }

            return copy;
        }

		private int _seqAdic;
		public int SeqAdic
		{
			get { return _seqAdic; }
			set { _seqAdic = value; }
		}

		private decimal _diAfrmm;
		public decimal DiAfrmm
		{
			get { return _diAfrmm; }
			set { _diAfrmm = value; }
		}
	}

	/// <summary>
	/// Clone copies all three of this class's values by hand.
	/// </summary>
	[Serializable]
	public class DesembaracoModel
	{
		private string _local;

		public string Local
		{
			get { return _local; }
			set { _local = value; }
		}

		private DateTime _data;

		public DateTime Date
		{
			get { return _data; }
			set { _data = value; }
		}

		public string UF;
	}
}
