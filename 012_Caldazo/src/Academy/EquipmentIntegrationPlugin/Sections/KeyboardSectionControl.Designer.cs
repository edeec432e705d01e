namespace Caldazo.Academy.EquipmentIntegrationPlugin.Sections
{
	partial class KeyboardSectionControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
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
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.pnlInputsArea.SuspendLayout();
            this.pnlUserArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // hdHeader
            // 
            this.hdHeader.Description = "Nesta seção você pode visualizar, inserir, alterar ou remover seus teclados numér" +
    "icos.";
            this.hdHeader.Image = global::Caldazo.Academy.EquipmentIntegrationPlugin.Properties.Resources.keyboard_322;
            this.hdHeader.Title = "Teclados Numéricos";
            this.dlvTable.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
            this.pnlUserArea.AutoScrollMinSize = new System.Drawing.Size(465, 360);
            //
            // imageListIcon
            // 
            this.imageListIcon.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListIcon.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListIcon.TransparentColor = System.Drawing.Color.Transparent;         
            // 
            // KeyboardSectionControl
            // 
            this.Image = global::Caldazo.Academy.EquipmentIntegrationPlugin.Properties.Resources.keyboard_32;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "KeyboardSectionControl";            
            this.pnlInputsArea.ResumeLayout(false);
            this.pnlUserArea.ResumeLayout(false);
            this.ResumeLayout(false);

		}       
		    
		#endregion
      
	}
}
