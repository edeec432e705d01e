using System.Drawing;
using System.Windows.Forms;

namespace Caldazo.Academy.Lib.SystemSettings.Dialogs
{
    /// <summary>
    /// The window the "Contratos..." button of the general settings opens. The code keeps no
    /// contract model of its own (the contract report is 015's DlgShowContract), so the window only
    /// tells where contracts are printed.
    /// </summary>
    public class DlgContracts : Form
    {
        private Label lblMessage;
        private Button btnClose;

        public DlgContracts()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Enter and Esc both go to btnClose, so the window always closes with DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMessage = new Label();
            this.btnClose = new Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new Point(12, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(360, 40);
            this.lblMessage.Text = "Os contratos dos alunos são emitidos pelo relatório de contrato da Secretaria.";
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(297, 60);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "&Fechar";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // DlgContracts
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(384, 95);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnClose);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgContracts";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Contratos";
            this.ResumeLayout(false);
        }
    }
}
