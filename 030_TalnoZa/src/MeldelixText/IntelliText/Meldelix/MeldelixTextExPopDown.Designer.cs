using System.ComponentModel;
using System.Windows.Forms;

namespace TalnoZa.MeldelixText.IntelliText.Meldelix
{
    partial class MeldelixTextExPopDown
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private Panel pnlBottom;
        private MeldelixTextExList htExItemsList;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.htExItemsList = new TalnoZa.MeldelixText.IntelliText.Meldelix.MeldelixTextExList();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(1, 218);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(406, 27);
            this.pnlBottom.TabIndex = 0;
            this.pnlBottom.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlBottom_Paint);
            // 
            // htExItemsList
            // 
            this.htExItemsList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.htExItemsList.Location = new System.Drawing.Point(1, 1);
            this.htExItemsList.Name = "htExItemsList";
            this.htExItemsList.Result = null;
            this.htExItemsList.Size = new System.Drawing.Size(406, 217);
            this.htExItemsList.State = TalnoZa.MeldelixText.IntelliText.Meldelix.PopDownStates.None;
            this.htExItemsList.TabIndex = 1;
            // 
            // MeldelixTextExPopDown
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(408, 246);
            this.ControlBox = false;
            this.Controls.Add(this.htExItemsList);
            this.Controls.Add(this.pnlBottom);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MeldelixTextExPopDown";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.ResumeLayout(false);

        }

        #endregion

        

    }
}
