/*
 * Provides the wizard page shown while the entered email and password are being checked. It has a
 * header, a step list docked on the left and an animated picture. When the wizard shows it, Setup
 * uses the presenter to leave Cancel as the only usable button. The page itself never moves
 * forward. The presenter's login check switches to another page when it finishes.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Header;
using Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.FirstStartup.Controls;
using Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.Shared;
using Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.FirstStartup;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.FirstStartup.Pages
{
    public class ValidateLoginPage : WizardPage
    {
        private PictureBox pictureBox1;
        private Panel panel1;
        private Label label2;
        private Label label1;
        private FirstStartupStepsControl stepInfo;
        private DialogHeaderControl dialogHeaderControl1;
        /// <summary>
        /// Must be assigned before the wizard shows this page, because Setup dereferences it.
        /// </summary>
        private WizFirstStartupPresenter _presenter;
        private IContainer components = null;

        public ValidateLoginPage()
        {
            InitializeComponent();
        }

        public WizFirstStartupPresenter Presenter
        {
            get { return _presenter; }
            set { _presenter = value; }
        }

        /// <summary>
        /// The navigation overrides only defer to WizardPage. This page adds no behaviour for next,
        /// prior, finish or cancel.
        /// </summary>
        public override void NextPage()
        {
            base.NextPage();
        }

        public override void PriorPage()
        {
            base.PriorPage();
        }

        public override void Finish()
        {
            base.Finish();
        }

        public override void Cancel()
        {
            base.Cancel();
        }

        /// <summary>
        /// Called by DlgWizard.ShowControlPage after the page is placed in the dialog. Prior and
        /// Next are disabled so the user cannot leave while validation is in progress. Only Cancel
        /// stays enabled.
        /// </summary>
        public override void Setup()
        {
            Presenter.ChangeFinishToNextButton();
            Presenter.DisablePriorButton();
            Presenter.DisableNextButton();
            Presenter.EnableCancelButton();

            // Sets the step list to index 2 so it reflects this page's position in the wizard
            // sequence.
            stepInfo.StepIndex = 2;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            panel1 = new System.Windows.Forms.Panel();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            label2 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            stepInfo = new Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.FirstStartup.Controls.FirstStartupStepsControl();
            dialogHeaderControl1 = new Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Header.DialogHeaderControl();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.White;
            panel1.Controls.Add(pictureBox1);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(label1);
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(198, 62);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(410, 253);
            panel1.TabIndex = 12;
            // 
            // pictureBox1
            // 
            pictureBox1.Image = global::Caldazo.FileServer.Client.Backup.Lib.Properties.Resources.transfering_anim;
            pictureBox1.Location = new System.Drawing.Point(23, 62);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(312, 87);
            pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            pictureBox1.TabIndex = 2;
            pictureBox1.TabStop = false;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Franklin Gothic Medium", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label2.Location = new System.Drawing.Point(5, 9);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(101, 24);
            label2.TabIndex = 1;
            label2.Text = "Verificando";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label1.Location = new System.Drawing.Point(6, 33);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(266, 17);
            label1.TabIndex = 0;
            label1.Text = "Verificando seu acesso ao Caldazo Backup...";
            // 
            // stepInfo
            // 
            stepInfo.BackColor = System.Drawing.SystemColors.Control;
            stepInfo.Dock = System.Windows.Forms.DockStyle.Left;
            stepInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            stepInfo.Location = new System.Drawing.Point(0, 62);
            stepInfo.Name = "stepInfo";
            stepInfo.Size = new System.Drawing.Size(198, 253);
            stepInfo.TabIndex = 13;
            // 
            // dialogHeaderControl1
            // 
            dialogHeaderControl1.BackColor = System.Drawing.Color.White;
            dialogHeaderControl1.Description = "Efetuando verificação do seu email e senha no Caldazo Backup.";
            dialogHeaderControl1.Dock = System.Windows.Forms.DockStyle.Top;
            dialogHeaderControl1.Image = global::Caldazo.FileServer.Client.Backup.Lib.Properties.Resources.caldazo_backup_icon;
            dialogHeaderControl1.Location = new System.Drawing.Point(0, 0);
            dialogHeaderControl1.Name = "dialogHeaderControl1";
            dialogHeaderControl1.Size = new System.Drawing.Size(608, 62);
            dialogHeaderControl1.TabIndex = 11;
            dialogHeaderControl1.Title = "Verificação";
            // 
            // ValidateLoginPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(panel1);
            this.Controls.Add(stepInfo);
            this.Controls.Add(dialogHeaderControl1);
            this.Name = "ValidateLoginPage";
            this.Size = new System.Drawing.Size(608, 315);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }

}
