namespace Caldazo.Academy.Lib.PrinterReader
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
    using Caldazo.Academy.Lib.Print;
    using Caldazo.Academy.EquipmentIntegrationPlugin.Providers;

	/// <summary>
	/// Abstract base for printer providers; the Situation property and its change event are shared
	/// by every subclass.
	/// </summary>
	public abstract class IPrinterProvider
	{
        private short _situation;

		/// <summary>
		/// Evento acionado no momento em que o provider altera o valor de sua situação interna
		/// </summary>
        public event EventHandler<ChangeProviderSituationArgs> OnChangeProviderSituation;

		#region Propriedades
		public string ProviderName
		{
			get;
			set;
		}

		/// <summary>
		/// Id único na aplicação (Id na tabela leitura)
		/// </summary>
		public long Id
		{
			get;
			set;
		}

		/// <summary>
		/// Representa a situação atual do provider (ProviderSituation)
		/// </summary>
		public short Situation
		{
            get
            {
                return this._situation;
            }

            // Raises OnChangeProviderSituation on every assignment, even when the value is
            // unchanged. The args carry ProviderType 2 and the current Id, so Id must be set
            // before the first change for the event to name the right printer.
            set
            {
                this._situation = value;
                if (OnChangeProviderSituation != null)
                {
                    OnChangeProviderSituation(this, new ChangeProviderSituationArgs() { ProviderSituation = this._situation, ProviderType = 2, ID = this.Id });
                }
            }
		}

		public abstract string ProviderData
		{
			get;
			set;
		}
		#endregion

		/// <summary>
		/// Método a ser sobrescrito que realizará inicializações no provider.
		/// </summary>
		public abstract void Start();

		/// <summary>
		/// Método a ser sobrescrito que realizará finalização e liberação de recursos no provider.
		/// </summary>
		public abstract void Stop();

        public abstract void Print(List<PrintPart> printParts, String title);

        public abstract DialogResult ShowConfigData();
    }
}
