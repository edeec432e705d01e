using System;
using System.Windows.Forms;


namespace Caldazo.Academy.FinancesPlugin.Sections.Reports.ReportUserControl.Controls
{
    /// <summary>
    /// Controle base para LAYOUT das paginas do relatorio.
    /// </summary>
    public partial class ReportPageUserControl : UserControl
    {
        /// <summary>
        /// Gets or sets the list position.
        /// </summary>
        /// <value>The list position.</value>
        public int ListPosition { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportPageUserControl"/> class.
        /// </summary>
        public ReportPageUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Validates the fields.
        /// </summary>
        /// <returns></returns>
        public virtual bool ValidateFields()
        {
            // Pages must override this, because calling the base throws NotImplementedException.
            throw new NotImplementedException("ValidateFields");
        }

        /// <summary>
        /// Shows the message.
        /// </summary>
        /// <param name="title">The title.</param>
        public void ShowMessage(string title)
        {

        }

        /// <summary>
        /// =Guarda Informacoes de relatorio para uso posterior.
        /// </summary>
        public virtual void FlushInformation()
        {
            // Pages must override this, because calling the base throws NotImplementedException.
            throw new NotImplementedException("FlushInformation");
        }


        /// <summary>
        /// Called when [load].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected virtual void OnLoad(object sender, EventArgs e)
        {
        }


    }
}
