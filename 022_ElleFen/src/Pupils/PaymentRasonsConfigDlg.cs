using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Util;

namespace ElleFen.Pupils
{
    /// <summary>
    /// Settings of the enrolment report (PaymentRasonsDlg): which payment reasons it lists and
    /// whether it shows accords and referrals. PaymentRasons holds one character per reason after
    /// a '#', at the reason's value ("#11111": reasons 1 to 5 on); a reason past the end is off.
    /// </summary>
    public class PaymentRasonsConfigDlg : Form
    {
        private System.ComponentModel.IContainer components = null;
        private GroupBox grpRasons;
        private CheckBox chbShowAccords;
        private CheckBox chbShowIndication;
        private Button buttonOK;
        private Button buttonCancel;
        private readonly List<CheckBox> _rasons = new List<CheckBox>();

        public PaymentRasonsConfigDlg()
        {
            InitializeComponent();
            int top = 20;
            foreach (object value in Constants.PaymentRasonConst.Values)
            {
                var check = new CheckBox
                {
                    Text = Constants.PaymentRasonConst.GetNameByValue(value),
                    Tag = Convert.ToInt32(value),
                    Location = new System.Drawing.Point(12, top),
                    Size = new System.Drawing.Size(200, 20)
                };
                grpRasons.Controls.Add(check);
                _rasons.Add(check);
                top += 22;
            }
        }

        public string PaymentRasons
        {
            get
            {
                var flags = new StringBuilder("#");
                foreach (CheckBox check in _rasons)
                {
                    int index = (int)check.Tag;
                    while (flags.Length <= index)
                        flags.Append('0');
                    flags[index] = check.Checked ? '1' : '0';
                }
                return flags.ToString();
            }
            set
            {
                string flags = value ?? string.Empty;
                foreach (CheckBox check in _rasons)
                {
                    int index = (int)check.Tag;
                    check.Checked = index < flags.Length && flags[index] == '1';
                }
            }
        }

        public bool ShowAccords
        {
            get { return chbShowAccords.Checked; }
            set { chbShowAccords.Checked = value; }
        }

        public bool ShowIndication
        {
            get { return chbShowIndication.Checked; }
            set { chbShowIndication.Checked = value; }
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
            this.grpRasons = new System.Windows.Forms.GroupBox();
            this.chbShowAccords = new System.Windows.Forms.CheckBox();
            this.chbShowIndication = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // grpRasons
            // 
            this.grpRasons.Location = new System.Drawing.Point(12, 12);
            this.grpRasons.Name = "grpRasons";
            this.grpRasons.Size = new System.Drawing.Size(230, 160);
            this.grpRasons.TabIndex = 0;
            this.grpRasons.TabStop = false;
            this.grpRasons.Text = "Motivos";
            // 
            // chbShowAccords
            // 
            this.chbShowAccords.Location = new System.Drawing.Point(12, 180);
            this.chbShowAccords.Name = "chbShowAccords";
            this.chbShowAccords.Size = new System.Drawing.Size(230, 20);
            this.chbShowAccords.TabIndex = 1;
            this.chbShowAccords.Text = "Exibir convênios";
            // 
            // chbShowIndication
            // 
            this.chbShowIndication.Location = new System.Drawing.Point(12, 204);
            this.chbShowIndication.Name = "chbShowIndication";
            this.chbShowIndication.Size = new System.Drawing.Size(230, 20);
            this.chbShowIndication.TabIndex = 2;
            this.chbShowIndication.Text = "Exibir indicações";
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(86, 236);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "Ok";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(167, 236);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancelar";
            // 
            // PaymentRasonsConfigDlg
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(254, 271);
            this.Controls.Add(this.grpRasons);
            this.Controls.Add(this.chbShowAccords);
            this.Controls.Add(this.chbShowIndication);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PaymentRasonsConfigDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configurações do relatório de matrículas";
            this.ResumeLayout(false);
        }
    }
}
