/*
 * Sets the loyalty-award section's header title, description and 48-pixel image, plus its 32-pixel
 * section image. It also sets the user area's minimum scroll size. The single-entry icon list is
 * read from the embedded resource stream and owned by the components container, which Dispose
 * releases.
 */
namespace Caldazo.Academy.FinancesPlugin.Sections
{
    partial class LoyaltyAwardSectionControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Small icon list that ConfigGridHeaders hands to the grid via SetImageIcon.
        /// </summary>
        private System.Windows.Forms.ImageList imageListIcon;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoyaltyAwardSectionControl));
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.pnlInputsArea.SuspendLayout();
            this.pnlUserArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // hdHeader
            // 
            this.hdHeader.Description = "Nesta seção você pode visualizar, inserir, alterar ou remover os prêmios de fideli" +
                "dade.";
            this.hdHeader.Image = global::Caldazo.Academy.FinancesPlugin.Properties.Resources.Present_48;
            this.hdHeader.Title = "Prêmios Fidelidade";
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.AutoScrollMinSize = new System.Drawing.Size(465, 360);
            // 
            // imageListIcon
            // 
            this.imageListIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon.ImageStream")));
            this.imageListIcon.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcon.Images.SetKeyName(0, "Present-16.png");
            // 
            // LoyaltyAwardSectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Image = global::Caldazo.Academy.FinancesPlugin.Properties.Resources.Present_32;
            this.Name = "LoyaltyAwardSectionControl";
            this.pnlInputsArea.ResumeLayout(false);
            this.pnlUserArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
