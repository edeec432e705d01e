namespace CustomerRelationshipPlugin.Sections
{
    partial class SendMailSectionControl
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendMailSectionControl));
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.pnlInputsArea.SuspendLayout();
            this.pnlUserArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // hdHeader
            // 
            this.hdHeader.Description = "Nessa seção você pode acompanhar o envio de emails do programa.";
            this.hdHeader.Image = ((System.Drawing.Image)(resources.GetObject("hdHeader.Image")));
            this.hdHeader.Title = "Envio de Emails";
            // 
            // mhcInsert
            // 
            this.mhcInsert.Visible = false;
            // 
            // mhcEdit
            // 
            this.mhcEdit.Visible = false;
            // 
            // dlvTable
            // 
            this.dlvTable.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dlvTable_MouseDoubleClick);
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.AutoScrollMinSize = new System.Drawing.Size(465, 360);
            // 
            // imageListIcon
            // 
            this.imageListIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon.ImageStream")));
            this.imageListIcon.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcon.Images.SetKeyName(0, "mail-16.png");
            // 
            // SendMailSectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Image = ((System.Drawing.Image)(resources.GetObject("$this.Image")));
            this.Name = "SendMailSectionControl";
            this.pnlInputsArea.ResumeLayout(false);
            this.pnlUserArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ImageList imageListIcon;
    }
}
