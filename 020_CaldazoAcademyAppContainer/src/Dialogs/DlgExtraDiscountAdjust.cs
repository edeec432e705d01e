using System;
using System.Drawing;
using System.Windows.Forms;

namespace Caldazo.Academy.AppContainer.Dialogs
{
    /// <summary>
    /// Extra discount adjustment dialog implementation.
    /// </summary>
    public class DlgExtraDiscountAdjust : Form
    {
        private long _value;
        private System.ComponentModel.IContainer components;
        private Label lbValue;

        /// <summary>
        /// <see cref="DlgExtraDiscountAdjust"/> constructor.
        /// </summary>
        public DlgExtraDiscountAdjust()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public long Value
        {
            // Returns the stored field, which the setter updates before the label is refreshed.
            get { return _value; }

            set
            {
                // The field is stored first because UpdateValue reads _value, not the setter
                // argument.
                _value = value;

                // Evaluate delegate
                if (InvokeRequired)
                    Invoke(new EventHandler(
                        UpdateValue));
                else
                    UpdateValue(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Update control <see cref="Value"/> using <see cref="lbValue"/> delegate.
        /// </summary>
        /// <param name="sender"><see cref="Control"/> object.</param>
        /// <param name="e"><see cref="EventArgs"/> object.</param>
        private void UpdateValue(object sender, EventArgs e)
        {
            // The label shows the plain number with no discount formatting. For example, 1500
            // shows as "1500".
            lbValue.Text = _value.ToString();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// <b>true</b> if managed resources should be disposed; otherwise, <b>false</b>.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbValue = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbValue
            // 
            this.lbValue.AutoSize = true;
            this.lbValue.Location = new System.Drawing.Point(171, 53);
            this.lbValue.Name = "lbValue";
            this.lbValue.Size = new System.Drawing.Size(35, 13);
            this.lbValue.TabIndex = 0;
            this.lbValue.Text = "label1";
            // 
            // DlgExtraDiscountAdjust
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(388, 168);
            this.Controls.Add(this.lbValue);
            this.Name = "DlgExtraDiscountAdjust";
            this.Text = "DlgExtraDiscountAdjust";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
