namespace Caldazo.Academy.Lib.Controls
{
    partial class PupilClassTypeComplement
    {
        private System.ComponentModel.IContainer components = null;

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
            this.label14 = new System.Windows.Forms.Label();
            this.htbStatus = new TalnoZa.KurupiText.KurupiTextBox();
            this.chbAutomaticAbsences = new System.Windows.Forms.CheckBox();
            this.label13 = new System.Windows.Forms.Label();
            this.htbAdditionalMinutesTolerance = new TalnoZa.KurupiText.KurupiTextBox();
            this.chbExtraClassStatus = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.htbReplacementVacancies = new TalnoZa.KurupiText.KurupiTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.htbCommission = new TalnoZa.KurupiText.KurupiTextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.htbOccupancy = new TalnoZa.KurupiText.KurupiTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.htbDayOfWeek = new TalnoZa.KurupiText.KurupiTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.htbVacancies = new TalnoZa.KurupiText.KurupiTextBox();
            this.SuspendLayout();
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(220, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(37, 13);
            this.label14.TabIndex = 125;
            this.label14.Text = "Status";
            // 
            // htbStatus
            // 
            this.htbStatus.Blocked = true;
            this.htbStatus.CollectionBehavior = default(TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior);
            this.htbStatus.DontProcessValidating = false;
            this.htbStatus.DontValidate = false;
            this.htbStatus.EnableAsyncSearch = false;
            this.htbStatus.InputType = default(TalnoZa.KurupiText.KurupiTextBox.InputTypes);
            this.htbStatus.IsDigits = false;
            this.htbStatus.IsDropDown = true;
            this.htbStatus.IsFloat = false;
            this.htbStatus.Location = new System.Drawing.Point(223, 16);
            this.htbStatus.MaxTextLength = int.MaxValue;
            this.htbStatus.Name = "htbStatus";
            this.htbStatus.PopupTimeout = 1000;
            this.htbStatus.SelectedItem = null;
            this.htbStatus.ShowPopDown = true;
            this.htbStatus.ShowPopupOnEnter = true;
            this.htbStatus.Size = new System.Drawing.Size(93, 20);
            this.htbStatus.TabIndex = 116;
            this.htbStatus.UseItemsAsHeader = false;
            // 
            // chbAutomaticAbsences
            // 
            this.chbAutomaticAbsences.AutoSize = true;
            this.chbAutomaticAbsences.Checked = true;
            this.chbAutomaticAbsences.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbAutomaticAbsences.Location = new System.Drawing.Point(299, 45);
            this.chbAutomaticAbsences.Name = "chbAutomaticAbsences";
            this.chbAutomaticAbsences.Size = new System.Drawing.Size(171, 17);
            this.chbAutomaticAbsences.TabIndex = 118;
            this.chbAutomaticAbsences.Text = "Lançar faltas automaticamente";
            this.chbAutomaticAbsences.UseVisualStyleBackColor = true;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(-3, 39);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(228, 13);
            this.label13.TabIndex = 124;
            this.label13.Text = "Tolerancia para o acesso antecipado (minutos)";
            // 
            // htbAdditionalMinutesTolerance
            // 
            this.htbAdditionalMinutesTolerance.Blocked = false;
            this.htbAdditionalMinutesTolerance.CollectionBehavior = default(TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior);
            this.htbAdditionalMinutesTolerance.DontProcessValidating = false;
            this.htbAdditionalMinutesTolerance.DontValidate = false;
            this.htbAdditionalMinutesTolerance.EnableAsyncSearch = false;
            this.htbAdditionalMinutesTolerance.InputType = default(TalnoZa.KurupiText.KurupiTextBox.InputTypes);
            this.htbAdditionalMinutesTolerance.IsDigits = false;
            this.htbAdditionalMinutesTolerance.IsDropDown = false;
            this.htbAdditionalMinutesTolerance.IsFloat = false;
            this.htbAdditionalMinutesTolerance.Location = new System.Drawing.Point(0, 55);
            this.htbAdditionalMinutesTolerance.MaxTextLength = int.MaxValue;
            this.htbAdditionalMinutesTolerance.Name = "htbAdditionalMinutesTolerance";
            this.htbAdditionalMinutesTolerance.PopupTimeout = 1000;
            this.htbAdditionalMinutesTolerance.SelectedItem = null;
            this.htbAdditionalMinutesTolerance.ShowPopDown = false;
            this.htbAdditionalMinutesTolerance.ShowPopupOnEnter = true;
            this.htbAdditionalMinutesTolerance.Size = new System.Drawing.Size(92, 20);
            this.htbAdditionalMinutesTolerance.TabIndex = 117;
            this.htbAdditionalMinutesTolerance.Text = "0";
            this.htbAdditionalMinutesTolerance.UseItemsAsHeader = false;
            // 
            // chbExtraClassStatus
            // 
            this.chbExtraClassStatus.AutoSize = true;
            this.chbExtraClassStatus.Checked = true;
            this.chbExtraClassStatus.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbExtraClassStatus.Location = new System.Drawing.Point(299, 68);
            this.chbExtraClassStatus.Name = "chbExtraClassStatus";
            this.chbExtraClassStatus.Size = new System.Drawing.Size(118, 17);
            this.chbExtraClassStatus.TabIndex = 119;
            this.chbExtraClassStatus.Text = "Aula Extra Liberada";
            this.chbExtraClassStatus.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(319, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(91, 13);
            this.label12.TabIndex = 123;
            this.label12.Text = "Vagas Reposição";
            // 
            // htbReplacementVacancies
            // 
            this.htbReplacementVacancies.Blocked = false;
            this.htbReplacementVacancies.CollectionBehavior = default(TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior);
            this.htbReplacementVacancies.DontProcessValidating = false;
            this.htbReplacementVacancies.DontValidate = false;
            this.htbReplacementVacancies.EnableAsyncSearch = false;
            this.htbReplacementVacancies.InputType = default(TalnoZa.KurupiText.KurupiTextBox.InputTypes);
            this.htbReplacementVacancies.IsDigits = false;
            this.htbReplacementVacancies.IsDropDown = false;
            this.htbReplacementVacancies.IsFloat = false;
            this.htbReplacementVacancies.Location = new System.Drawing.Point(322, 16);
            this.htbReplacementVacancies.MaxTextLength = int.MaxValue;
            this.htbReplacementVacancies.Name = "htbReplacementVacancies";
            this.htbReplacementVacancies.PopupTimeout = 1000;
            this.htbReplacementVacancies.SelectedItem = null;
            this.htbReplacementVacancies.ShowPopDown = false;
            this.htbReplacementVacancies.ShowPopupOnEnter = true;
            this.htbReplacementVacancies.Size = new System.Drawing.Size(93, 20);
            this.htbReplacementVacancies.TabIndex = 111;
            this.htbReplacementVacancies.Text = "0";
            this.htbReplacementVacancies.UseItemsAsHeader = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(516, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(69, 13);
            this.label10.TabIndex = 122;
            this.label10.Text = "Comissão (%)";
            // 
            // htbCommission
            // 
            this.htbCommission.Blocked = false;
            this.htbCommission.CollectionBehavior = default(TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior);
            this.htbCommission.DontProcessValidating = false;
            this.htbCommission.DontValidate = false;
            this.htbCommission.EnableAsyncSearch = false;
            this.htbCommission.InputType = default(TalnoZa.KurupiText.KurupiTextBox.InputTypes);
            this.htbCommission.IsDigits = false;
            this.htbCommission.IsDropDown = false;
            this.htbCommission.IsFloat = false;
            this.htbCommission.Location = new System.Drawing.Point(519, 16);
            this.htbCommission.MaxTextLength = int.MaxValue;
            this.htbCommission.Name = "htbCommission";
            this.htbCommission.PopupTimeout = 1000;
            this.htbCommission.SelectedItem = null;
            this.htbCommission.ShowPopDown = false;
            this.htbCommission.ShowPopupOnEnter = true;
            this.htbCommission.Size = new System.Drawing.Size(96, 20);
            this.htbCommission.TabIndex = 114;
            this.htbCommission.Text = "0";
            this.htbCommission.UseItemsAsHeader = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(418, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(89, 13);
            this.label11.TabIndex = 112;
            this.label11.Text = "Vagas Ocupadas";
            // 
            // htbOccupancy
            // 
            this.htbOccupancy.Blocked = false;
            this.htbOccupancy.CollectionBehavior = default(TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior);
            this.htbOccupancy.DontProcessValidating = false;
            this.htbOccupancy.DontValidate = false;
            this.htbOccupancy.EnableAsyncSearch = false;
            this.htbOccupancy.InputType = default(TalnoZa.KurupiText.KurupiTextBox.InputTypes);
            this.htbOccupancy.IsDigits = false;
            this.htbOccupancy.IsDropDown = false;
            this.htbOccupancy.IsFloat = false;
            this.htbOccupancy.Location = new System.Drawing.Point(421, 16);
            this.htbOccupancy.MaxTextLength = int.MaxValue;
            this.htbOccupancy.Name = "htbOccupancy";
            this.htbOccupancy.PopupTimeout = 1000;
            this.htbOccupancy.ReadOnly = true;
            this.htbOccupancy.SelectedItem = null;
            this.htbOccupancy.ShowPopDown = false;
            this.htbOccupancy.ShowPopupOnEnter = true;
            this.htbOccupancy.Size = new System.Drawing.Size(92, 20);
            this.htbOccupancy.TabIndex = 113;
            this.htbOccupancy.TabStop = false;
            this.htbOccupancy.Text = "0";
            this.htbOccupancy.UseItemsAsHeader = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(95, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(80, 13);
            this.label9.TabIndex = 120;
            this.label9.Text = "Dia da Semana";
            // 
            // htbDayOfWeek
            // 
            this.htbDayOfWeek.Blocked = false;
            this.htbDayOfWeek.CollectionBehavior = default(TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior);
            this.htbDayOfWeek.DontProcessValidating = false;
            this.htbDayOfWeek.DontValidate = false;
            this.htbDayOfWeek.EnableAsyncSearch = false;
            this.htbDayOfWeek.InputType = default(TalnoZa.KurupiText.KurupiTextBox.InputTypes);
            this.htbDayOfWeek.IsDigits = false;
            this.htbDayOfWeek.IsDropDown = true;
            this.htbDayOfWeek.IsFloat = false;
            this.htbDayOfWeek.Location = new System.Drawing.Point(98, 16);
            this.htbDayOfWeek.MaxTextLength = int.MaxValue;
            this.htbDayOfWeek.Name = "htbDayOfWeek";
            this.htbDayOfWeek.PopupTimeout = 1000;
            this.htbDayOfWeek.SelectedItem = null;
            this.htbDayOfWeek.ShowPopDown = true;
            this.htbDayOfWeek.ShowPopupOnEnter = true;
            this.htbDayOfWeek.Size = new System.Drawing.Size(119, 20);
            this.htbDayOfWeek.TabIndex = 115;
            this.htbDayOfWeek.UseItemsAsHeader = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(-3, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(37, 13);
            this.label5.TabIndex = 121;
            this.label5.Text = "Vagas";
            // 
            // htbVacancies
            // 
            this.htbVacancies.Blocked = false;
            this.htbVacancies.CollectionBehavior = default(TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior);
            this.htbVacancies.DontProcessValidating = false;
            this.htbVacancies.DontValidate = false;
            this.htbVacancies.EnableAsyncSearch = false;
            this.htbVacancies.InputType = default(TalnoZa.KurupiText.KurupiTextBox.InputTypes);
            this.htbVacancies.IsDigits = false;
            this.htbVacancies.IsDropDown = false;
            this.htbVacancies.IsFloat = false;
            this.htbVacancies.Location = new System.Drawing.Point(0, 16);
            this.htbVacancies.MaxTextLength = int.MaxValue;
            this.htbVacancies.Name = "htbVacancies";
            this.htbVacancies.PopupTimeout = 1000;
            this.htbVacancies.SelectedItem = null;
            this.htbVacancies.ShowPopDown = false;
            this.htbVacancies.ShowPopupOnEnter = true;
            this.htbVacancies.Size = new System.Drawing.Size(92, 20);
            this.htbVacancies.TabIndex = 110;
            this.htbVacancies.UseItemsAsHeader = false;
            // 
            // PupilClassTypeComplement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label14);
            this.Controls.Add(this.htbStatus);
            this.Controls.Add(this.chbAutomaticAbsences);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.htbAdditionalMinutesTolerance);
            this.Controls.Add(this.chbExtraClassStatus);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.htbReplacementVacancies);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.htbCommission);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.htbOccupancy);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.htbDayOfWeek);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.htbVacancies);
            this.Name = "PupilClassTypeComplement";
            this.Size = new System.Drawing.Size(631, 99);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label5;
        public TalnoZa.KurupiText.KurupiTextBox htbStatus;
        public System.Windows.Forms.CheckBox chbAutomaticAbsences;
        public TalnoZa.KurupiText.KurupiTextBox htbAdditionalMinutesTolerance;
        public System.Windows.Forms.CheckBox chbExtraClassStatus;
        public TalnoZa.KurupiText.KurupiTextBox htbReplacementVacancies;
        public TalnoZa.KurupiText.KurupiTextBox htbCommission;
        public TalnoZa.KurupiText.KurupiTextBox htbOccupancy;
        public TalnoZa.KurupiText.KurupiTextBox htbDayOfWeek;
        public TalnoZa.KurupiText.KurupiTextBox htbVacancies;
    }
}
