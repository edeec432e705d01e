using System.Windows.Forms;
using Caldazo.Academy.Lib.Wizard.NetworkConfigWizard;

namespace Caldazo.Academy.Lib.Wizard.KeyboardConfigWizard
{
    /// <summary>
    /// Last page of the keyboard configuration wizard: shows the keyboards found; when they are
    /// two different devices Finish saves the numeric keypad, otherwise the user goes back.
    /// </summary>
    public class SuccessPage : ModelPage
    {
        private readonly KeyboardConfigData _keyboardConfigData;

        private System.ComponentModel.IContainer components = null;
        private Label lblResult;

        public SuccessPage(KeyboardConfigData keyboardConfigData)
        {
            _keyboardConfigData = keyboardConfigData;
            InitializeComponent();
        }

        /// <summary>
        /// This runs each time the page is shown, since the user may have gone back and pressed
        /// other keys.
        /// </summary>
        public override void UpdateData(bool isPrior)
        {
            bool ok = _keyboardConfigData.IsConfigurationOk();

            lblTitle.Text = ok ? "Configuração concluída" : "Configuração não concluída";
            lblResult.Text = ok
                                 ? string.Format("Teclado numérico: {0}\r\nTeclado convencional: {1}\r\n\r\nClique em \"Concluir\" para gravar a configuração.",
                                                 _keyboardConfigData.NumericKeyboardDeviceName, _keyboardConfigData.ConventionalKeyboardDeviceName)
                                 : "As teclas pressionadas vieram do mesmo teclado. Clique em \"Voltar\" e pressione as teclas nos dois teclados.";

            Context.HasPrior = true;
            Context.HasForward = false;
            Context.HasCancel = true;
            // Finish is enabled only when IsConfigurationOk holds; otherwise only Prior and Cancel
            // remain.
            Context.HasFinish = ok;
        }

        public override void Cancel()
        {
        }

        public override void Prior()
        {
            // ConventionalKeyboardPage is always set by the time this page exists, because this
            // page is created only from it.
            Context.ShowPage(_keyboardConfigData.ConventionalKeyboardPage, true);
        }

        public override void Forward()
        {
        }

        public override void Finish()
        {
            // Cancel does nothing, so FlushInformation here is the only place the captured names
            // are handed on.
            _keyboardConfigData.FlushInformation();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblResult = new System.Windows.Forms.Label();
            this.pnlUserArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.lblResult);
            // 
            // lblDescription
            // 
            this.lblDescription.Text = "Resultado da identificação dos teclados.";
            // 
            // lblResult
            // 
            this.lblResult.Location = new System.Drawing.Point(13, 14);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(526, 150);
            this.lblResult.TabIndex = 0;
            // 
            // SuccessPage
            // 
            this.Name = "SuccessPage";
            this.pnlUserArea.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
