namespace Caldazo.Academy.EquipmentIntegrationPlugin.Sections
{
    partial class BarcodeReaderSectionControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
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
            this.pnlInputsArea.SuspendLayout();
            this.pnlUserArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // hdHeader
            // 
            this.hdHeader.Description = "Nesta seção você pode visualizar, inserir, alterar ou remover seus leitores de cód" +
    "igo de barras.";
            this.hdHeader.Image = global::Caldazo.Academy.EquipmentIntegrationPlugin.Properties.Resources.Barcode_scanner_48;
            this.hdHeader.Title = "Leitores de Cód. de Barras";
            // 
            // BarcodeReaderSectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "BarcodeReaderSectionControl";
            this.pnlInputsArea.ResumeLayout(false);
            this.pnlUserArea.ResumeLayout(false);
            this.ResumeLayout(false);

            Image = global::Caldazo.Academy.EquipmentIntegrationPlugin.Properties.Resources.Barcode_scanner_32;

        }

        #endregion
    }
}
