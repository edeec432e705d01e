using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    /// <summary>
    /// "Outros" tab of the pupil: body fat, height, weight and the visibility factor (percent) the
    /// printed workout sheet is enlarged by. Blank or unreadable fields read as 0.
    /// </summary>
    public class PupilFitnessInfoUserControl : UserControl
    {
        public PupilFitnessInfoUserControl()
        {
            InitializeComponent();
        }

        public decimal Fat
        {
            get { return ReadDecimal(htbFat); }
            set { htbFat.Text = value.ToString(CultureInfo.CurrentCulture); }
        }

        public decimal Height
        {
            get { return ReadDecimal(htbHeight); }
            set { htbHeight.Text = value.ToString(CultureInfo.CurrentCulture); }
        }

        public decimal Weight
        {
            get { return ReadDecimal(htbWeight); }
            set { htbWeight.Text = value.ToString(CultureInfo.CurrentCulture); }
        }

        /// <summary>
        /// This value is a percent, as the field label says.
        /// </summary>
        public decimal VisibilityFactor
        {
            get { return ReadDecimal(htbVisibilityFactor); }
            set { htbVisibilityFactor.Text = value.ToString(CultureInfo.CurrentCulture); }
        }

        /// <summary>
        /// Text is read with the current culture, the same one the setters format with, so a value
        /// written and read on one machine round-trips. Blank, non-numeric or out-of-range text
        /// reads as 0, so it can't be told apart from a real 0.
        /// </summary>
        private static decimal ReadDecimal(TextBoxBase box)
        {
            decimal value;
            return decimal.TryParse(box.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out value) ? value : 0;
        }

        #region Component Designer generated code

        private IContainer components = null;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private TextBox htbFat;
        private TextBox htbHeight;
        private TextBox htbWeight;
        private TextBox htbVisibilityFactor;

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
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.htbFat = new TextBox();
            this.htbHeight = new TextBox();
            this.htbWeight = new TextBox();
            this.htbVisibilityFactor = new TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(17, 10);
            this.label1.Name = "label1";
            this.label1.Text = "% Gordura";
            // 
            // htbFat
            // 
            this.htbFat.Location = new Point(20, 26);
            this.htbFat.Name = "htbFat";
            this.htbFat.Size = new Size(100, 20);
            this.htbFat.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(137, 10);
            this.label2.Name = "label2";
            this.label2.Text = "Altura";
            // 
            // htbHeight
            // 
            this.htbHeight.Location = new Point(140, 26);
            this.htbHeight.Name = "htbHeight";
            this.htbHeight.Size = new Size(100, 20);
            this.htbHeight.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(257, 10);
            this.label3.Name = "label3";
            this.label3.Text = "Peso";
            // 
            // htbWeight
            // 
            this.htbWeight.Location = new Point(260, 26);
            this.htbWeight.Name = "htbWeight";
            this.htbWeight.Size = new Size(100, 20);
            this.htbWeight.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(17, 55);
            this.label4.Name = "label4";
            this.label4.Text = "Fator de visibilidade da ficha impressa (%)";
            // 
            // htbVisibilityFactor
            // 
            this.htbVisibilityFactor.Location = new Point(20, 71);
            this.htbVisibilityFactor.Name = "htbVisibilityFactor";
            this.htbVisibilityFactor.Size = new Size(100, 20);
            this.htbVisibilityFactor.TabIndex = 3;
            // 
            // PupilFitnessInfoUserControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.htbFat);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.htbHeight);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.htbWeight);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.htbVisibilityFactor);
            this.Name = "PupilFitnessInfoUserControl";
            this.Size = new Size(620, 189);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
