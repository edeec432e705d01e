namespace ElleFen.Relationships
{
    partial class SendMailReportDlg
    {
       System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label1;
        private TalnoZa.KurupiText.KurupiTextBox ktbHour;
        private TalnoZa.KurupiText.KurupiTextBox ktbDay;
        private TalnoZa.KurupiText.KurupiTextBox ktbMonth;
        private TalnoZa.KurupiText.KurupiTextBox ktbYear;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private TalnoZa.KurupiText.KurupiTextBox ktbStatus;
        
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
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendMailReportDlg));
            this.ktbYear = new TalnoZa.KurupiText.KurupiTextBox();
            this.ktbMonth = new TalnoZa.KurupiText.KurupiTextBox();
            this.ktbDay = new TalnoZa.KurupiText.KurupiTextBox();
            this.ktbHour = new TalnoZa.KurupiText.KurupiTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ktbStatus = new TalnoZa.KurupiText.KurupiTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.pnlFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // picIcon
            // 
            this.picIcon.Image = ((System.Drawing.Image)(resources.GetObject("picIcon.Image")));
            // 
            // lblDescription
            // 
            this.lblDescription.Size = new System.Drawing.Size(132, 13);
            this.lblDescription.Text = "Análise do envio de emails";
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(93, 13);
            this.lblTitle.Text = "Envio de Emails";
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.ktbStatus);
            this.pnlFilter.Controls.Add(this.label1);
            this.pnlFilter.Controls.Add(this.label6);
            this.pnlFilter.Controls.Add(this.label5);
            this.pnlFilter.Controls.Add(this.label4);
            this.pnlFilter.Controls.Add(this.label3);
            this.pnlFilter.Controls.Add(this.ktbHour);
            this.pnlFilter.Controls.Add(this.ktbDay);
            this.pnlFilter.Controls.Add(this.ktbMonth);
            this.pnlFilter.Controls.Add(this.ktbYear);
            this.pnlFilter.Size = new System.Drawing.Size(983, 59);
            // 
            // ktbYear
            // 
            this.ktbYear.Blocked = false;
            this.ktbYear.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbYear.DontProcessValidating = false;
            this.ktbYear.DontValidate = false;
            this.ktbYear.EnableAsyncSearch = false;
            this.ktbYear.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbYear.IsDigits = false;
            this.ktbYear.IsDropDown = false;
            this.ktbYear.IsFloat = false;
            this.ktbYear.Location = new System.Drawing.Point(15, 28);
            this.ktbYear.MaxTextLength = 2147483647;
            this.ktbYear.Name = "ktbYear";
            this.ktbYear.PopupTimeout = 1000;
            this.ktbYear.SelectedItem = null;
            this.ktbYear.ShowPopDown = true;
            this.ktbYear.ShowPopupOnEnter = true;
            this.ktbYear.Size = new System.Drawing.Size(100, 21);
            this.ktbYear.TabIndex = 20;
            this.ktbYear.UseItemsAsHeader = false;
            // 
            // ktbMonth
            // 
            this.ktbMonth.Blocked = false;
            this.ktbMonth.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbMonth.DontProcessValidating = false;
            this.ktbMonth.DontValidate = false;
            this.ktbMonth.EnableAsyncSearch = false;
            this.ktbMonth.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbMonth.IsDigits = false;
            this.ktbMonth.IsDropDown = false;
            this.ktbMonth.IsFloat = false;
            this.ktbMonth.Location = new System.Drawing.Point(121, 28);
            this.ktbMonth.MaxTextLength = 2147483647;
            this.ktbMonth.Name = "ktbMonth";
            this.ktbMonth.PopupTimeout = 1000;
            this.ktbMonth.SelectedItem = null;
            this.ktbMonth.ShowPopDown = true;
            this.ktbMonth.ShowPopupOnEnter = true;
            this.ktbMonth.Size = new System.Drawing.Size(100, 21);
            this.ktbMonth.TabIndex = 21;
            this.ktbMonth.UseItemsAsHeader = false;
            // 
            // ktbDay
            // 
            this.ktbDay.Blocked = false;
            this.ktbDay.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbDay.DontProcessValidating = false;
            this.ktbDay.DontValidate = false;
            this.ktbDay.EnableAsyncSearch = false;
            this.ktbDay.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbDay.IsDigits = false;
            this.ktbDay.IsDropDown = false;
            this.ktbDay.IsFloat = false;
            this.ktbDay.Location = new System.Drawing.Point(227, 28);
            this.ktbDay.MaxTextLength = 2147483647;
            this.ktbDay.Name = "ktbDay";
            this.ktbDay.PopupTimeout = 1000;
            this.ktbDay.SelectedItem = null;
            this.ktbDay.ShowPopDown = true;
            this.ktbDay.ShowPopupOnEnter = true;
            this.ktbDay.Size = new System.Drawing.Size(80, 21);
            this.ktbDay.TabIndex = 22;
            this.ktbDay.UseItemsAsHeader = false;
            // 
            // ktbHour
            // 
            this.ktbHour.Blocked = false;
            this.ktbHour.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbHour.DontProcessValidating = false;
            this.ktbHour.DontValidate = false;
            this.ktbHour.EnableAsyncSearch = false;
            this.ktbHour.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbHour.IsDigits = false;
            this.ktbHour.IsDropDown = false;
            this.ktbHour.IsFloat = false;
            this.ktbHour.Location = new System.Drawing.Point(313, 28);
            this.ktbHour.MaxTextLength = 2147483647;
            this.ktbHour.Name = "ktbHour";
            this.ktbHour.PopupTimeout = 1000;
            this.ktbHour.SelectedItem = null;
            this.ktbHour.ShowPopDown = true;
            this.ktbHour.ShowPopupOnEnter = true;
            this.ktbHour.Size = new System.Drawing.Size(80, 21);
            this.ktbHour.TabIndex = 23;
            this.ktbHour.UseItemsAsHeader = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(30, 13);
            this.label3.TabIndex = 24;
            this.label3.Text = "Ano:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(118, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(30, 13);
            this.label4.TabIndex = 25;
            this.label4.Text = "Mês:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(224, 12);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(26, 13);
            this.label5.TabIndex = 26;
            this.label5.Text = "Dia:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(310, 12);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(34, 13);
            this.label6.TabIndex = 27;
            this.label6.Text = "Hora:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(399, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 29;
            this.label1.Text = "Status";
            // 
            // ktbStatus
            // 
            this.ktbStatus.Blocked = false;
            this.ktbStatus.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbStatus.DontProcessValidating = false;
            this.ktbStatus.DontValidate = false;
            this.ktbStatus.EnableAsyncSearch = false;
            this.ktbStatus.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbStatus.IsDigits = false;
            this.ktbStatus.IsDropDown = false;
            this.ktbStatus.IsFloat = false;
            this.ktbStatus.Location = new System.Drawing.Point(402, 28);
            this.ktbStatus.MaxTextLength = 2147483647;
            this.ktbStatus.Name = "ktbStatus";
            this.ktbStatus.PopupTimeout = 1000;
            this.ktbStatus.SelectedItem = null;
            this.ktbStatus.ShowPopDown = true;
            this.ktbStatus.ShowPopupOnEnter = true;
            this.ktbStatus.Size = new System.Drawing.Size(108, 21);
            this.ktbStatus.TabIndex = 107;
            this.ktbStatus.UseItemsAsHeader = false;
            // 
            // SendMailReportDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(983, 548);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "SendMailReportDlg";
            this.Text = "Relatório de Envio de Emails";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
