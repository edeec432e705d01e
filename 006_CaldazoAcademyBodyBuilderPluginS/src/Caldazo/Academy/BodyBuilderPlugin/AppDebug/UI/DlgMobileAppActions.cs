using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.BodyBuilderPlugin.Sections.Controls;
using Caldazo.Academy.Lib.DataObjects;

namespace Caldazo.Academy.BodyBuilderPlugin.AppDebug.UI
{
    /// <summary>
    /// Debug menu "Ações do Dispositivo Móvel...": the mobile-app sync state of the pupil whose
    /// code is typed, with the action that sends the trainings again.
    /// </summary>
    public class DlgMobileAppActions : Form
    {
        public DlgMobileAppActions()
        {
            InitializeComponent();
        }

        private void btSearch_Click(object sender, EventArgs e)
        {
            long code;
            // Text that isn't a number becomes id 0. Any id of 0 or less, whether from bad text or
            // the lookup, ends in the warning below.
            long pupilId = long.TryParse(txtCode.Text.Trim(), out code) ? Pupil.GetFromCode(code) : 0;
            if (pupilId <= 0)
            {
                MessageBox.Show(this, "Aluno inexistente.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            var model = mobileInfo.LoadFromPersonId(new Pupil(pupilId).PersonId);
            // The model is loaded here, before the control receives it, so the controller is
            // always handed a loaded model.
            model.Load();
            mobileInfo.LoadModel(model);
        }

        #region Windows Form Designer generated code

        private IContainer components = null;
        private Label label1;
        private TextBox txtCode;
        private Button btSearch;
        private PupilMobileInfoUserControl mobileInfo;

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
            this.label1 = new Label();
            this.txtCode = new TextBox();
            this.btSearch = new Button();
            this.mobileInfo = new PupilMobileInfoUserControl();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Código do aluno:";
            // 
            // txtCode
            // 
            this.txtCode.Location = new Point(110, 12);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new Size(100, 20);
            this.txtCode.TabIndex = 0;
            // 
            // btSearch
            // 
            this.btSearch.Location = new Point(216, 10);
            this.btSearch.Name = "btSearch";
            this.btSearch.Size = new Size(75, 23);
            this.btSearch.TabIndex = 1;
            this.btSearch.Text = "&Buscar";
            this.btSearch.UseVisualStyleBackColor = true;
            this.btSearch.Click += new EventHandler(this.btSearch_Click);
            // 
            // mobileInfo
            // 
            this.mobileInfo.Location = new Point(0, 44);
            this.mobileInfo.Name = "mobileInfo";
            this.mobileInfo.TabIndex = 2;
            // 
            // DlgMobileAppActions
            // 
            this.AcceptButton = this.btSearch;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.ClientSize = new Size(620, 240);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.btSearch);
            this.Controls.Add(this.mobileInfo);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgMobileAppActions";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Ações do Dispositivo Móvel";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
