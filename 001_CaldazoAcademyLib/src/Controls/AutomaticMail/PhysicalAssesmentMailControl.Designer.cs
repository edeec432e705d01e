using Bridevan.Biblioteca.DatabaseLib.Util;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Caldazo.Academy.Lib.Controls.AutomaticMail
{
    partial class PhysicalAssesmentMailControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
            this.htbDaysToExpire = new TalnoZa.KurupiText.KurupiTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // htbDaysToExpire
            // 
            this.htbDaysToExpire.Blocked = false;
            this.htbDaysToExpire.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbDaysToExpire.DontProcessValidating = false;
            this.htbDaysToExpire.DontValidate = false;
            this.htbDaysToExpire.EnableAsyncSearch = false;
            this.htbDaysToExpire.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbDaysToExpire.IsDigits = false;
            this.htbDaysToExpire.IsDropDown = false;
            this.htbDaysToExpire.IsFloat = false;
            this.htbDaysToExpire.Location = new System.Drawing.Point(298, 3);
            this.htbDaysToExpire.MaxTextLength = 2147483647;
            this.htbDaysToExpire.Name = "htbDaysToExpire";
            this.htbDaysToExpire.PopupTimeout = 1000;
            this.htbDaysToExpire.SelectedItem = null;
            this.htbDaysToExpire.ShowPopDown = false;
            this.htbDaysToExpire.ShowPopupOnEnter = true;
            this.htbDaysToExpire.Size = new System.Drawing.Size(96, 20);
            this.htbDaysToExpire.TabIndex = 115;
            this.htbDaysToExpire.Text = "0";
            this.htbDaysToExpire.UseItemsAsHeader = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(75, 6);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(217, 13);
            this.label9.TabIndex = 121;
            this.label9.Text = "Dias antes do vencimento da avaliação física:";
            // 
            // PhysicalAssesmentMailControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.label9);
            this.Controls.Add(this.htbDaysToExpire);
            this.Name = "PhysicalAssesmentMailControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public TalnoZa.KurupiText.KurupiTextBox htbDaysToExpire;
        private System.Windows.Forms.Label label9;
    }
}
