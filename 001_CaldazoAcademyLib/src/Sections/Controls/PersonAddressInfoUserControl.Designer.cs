using System.ComponentModel;
using System.Windows.Forms;

namespace Caldazo.Academy.Lib.Sections.Controls
{
    public partial class PersonAddressInfoUserControl
    {


        private IContainer components = null;

        private Label label6;
        private Label label8;
        private Label label9;
        private Label label12;

        protected TalnoZa.HyperTextBox htbCity;
        protected TalnoZa.HyperTextBox htbAddress;
        protected TalnoZa.HyperTextBox htbCep;
        protected TalnoZa.HyperTextBox htbState;
        protected Label label7;
        protected global::TalnoZa.Data.TextBox.DataHyperTextBox htbDistrict;
        private LinkLabel lnkDistrict;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        protected void InitializeComponent()
        {
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.htbCep = new TalnoZa.HyperTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.htbState = new TalnoZa.HyperTextBox();
            this.htbCity = new TalnoZa.HyperTextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.htbAddress = new TalnoZa.HyperTextBox();
            this.htbDistrict = new TalnoZa.Data.TextBox.DataHyperTextBox();
            this.lnkDistrict = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(422, 10);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(34, 13);
            this.label7.TabIndex = 64;
            this.label7.Text = "Bairro";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(17, 49);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(40, 13);
            this.label6.TabIndex = 63;
            this.label6.Text = "Cidade";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(468, 49);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(28, 13);
            this.label8.TabIndex = 65;
            this.label8.Text = "CEP";
            // 
            // htbCep
            // 
            this.htbCep.Blocked = false;
            this.htbCep.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbCep.DontProcessValidating = false;
            this.htbCep.DontValidate = false;
            this.htbCep.IsDigits = false;
            this.htbCep.IsDropDown = false;
            this.htbCep.Location = new System.Drawing.Point(471, 65);
            this.htbCep.Mask = "00000-000";
            this.htbCep.MaxTextLength = 2147483647;
            this.htbCep.Name = "htbCep";
            this.htbCep.SelectedItem = null;
            this.htbCep.ShowPopDown = false;
            this.htbCep.Size = new System.Drawing.Size(143, 20);
            this.htbCep.TabIndex = 4;
            this.htbCep.KeyUp += new System.Windows.Forms.KeyEventHandler(this.htbCep_KeyUp);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(17, 10);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 13);
            this.label9.TabIndex = 66;
            this.label9.Text = "Endereço";
            // 
            // htbState
            // 
            this.htbState.Blocked = true;
            this.htbState.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbState.DontProcessValidating = false;
            this.htbState.DontValidate = false;
            this.htbState.IsDigits = false;
            this.htbState.IsDropDown = false;
            this.htbState.Location = new System.Drawing.Point(422, 65);
            this.htbState.MaxTextLength = 2147483647;
            this.htbState.Name = "htbState";
            this.htbState.SelectedItem = null;
            this.htbState.ShowPopDown = true;
            this.htbState.Size = new System.Drawing.Size(43, 20);
            this.htbState.TabIndex = 3;
            this.htbState.Validated += new System.EventHandler(this.HtbStateValidated);
            // 
            // htbCity
            // 
            this.htbCity.Blocked = false;
            this.htbCity.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbCity.DontProcessValidating = false;
            this.htbCity.DontValidate = false;
            this.htbCity.IsDigits = false;
            this.htbCity.IsDropDown = false;
            this.htbCity.Location = new System.Drawing.Point(20, 65);
            this.htbCity.MaxTextLength = 2147483647;
            this.htbCity.Name = "htbCity";
            this.htbCity.SelectedItem = null;
            this.htbCity.ShowPopDown = false;
            this.htbCity.Size = new System.Drawing.Size(396, 20);
            this.htbCity.TabIndex = 2;
            this.htbCity.Validated += new System.EventHandler(this.HtbCityValidated);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(419, 49);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(40, 13);
            this.label12.TabIndex = 67;
            this.label12.Text = "Estado";
            // 
            // htbAddress
            // 
            this.htbAddress.Blocked = false;
            this.htbAddress.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbAddress.DontProcessValidating = false;
            this.htbAddress.DontValidate = false;
            this.htbAddress.IsDigits = false;
            this.htbAddress.IsDropDown = false;
            this.htbAddress.Location = new System.Drawing.Point(20, 26);
            this.htbAddress.MaxTextLength = 2147483647;
            this.htbAddress.Name = "htbAddress";
            this.htbAddress.SelectedItem = null;
            this.htbAddress.ShowPopDown = false;
            this.htbAddress.Size = new System.Drawing.Size(396, 20);
            this.htbAddress.TabIndex = 0;
            this.htbAddress.Validated += new System.EventHandler(this.HtbAddressValidated);
            // 
            // htbDistrict
            // 
            this.htbDistrict.Blocked = false;
            this.htbDistrict.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Complex;
            this.htbDistrict.DataFieldText = "DESCRIPTION";
            this.htbDistrict.DataFieldValue = "ID";
            this.htbDistrict.DataTable = "DISTRICT";
            this.htbDistrict.DontProcessValidating = false;
            this.htbDistrict.DontValidate = false;
            this.htbDistrict.IsDigits = false;
            this.htbDistrict.IsDropDown = true;
            this.htbDistrict.Limit = 20;
            this.htbDistrict.Location = new System.Drawing.Point(422, 26);
            this.htbDistrict.MaxTextLength = 2147483647;
            this.htbDistrict.Name = "htbDistrict";
            this.htbDistrict.SelectedItem = null;
            this.htbDistrict.ShowPopDown = true;
            this.htbDistrict.Size = new System.Drawing.Size(192, 20);
            this.htbDistrict.TabIndex = 70;
            // 
            // lnkDistrict
            // 
            this.lnkDistrict.AutoSize = true;
            this.lnkDistrict.Location = new System.Drawing.Point(494, 10);
            this.lnkDistrict.Name = "lnkDistrict";
            this.lnkDistrict.Size = new System.Drawing.Size(122, 13);
            this.lnkDistrict.TabIndex = 71;
            this.lnkDistrict.TabStop = true;
            this.lnkDistrict.Text = "Não encontrou o bairro?";
            this.lnkDistrict.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnDisctricLinkClicked);
            // 
            // PersonAddressInfoUserControl
            // 
            this.Controls.Add(this.lnkDistrict);
            this.Controls.Add(this.htbDistrict);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.htbCep);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.htbState);
            this.Controls.Add(this.htbCity);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.htbAddress);
            this.Name = "PersonAddressInfoUserControl";
            this.Size = new System.Drawing.Size(625, 170);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


    }
}
