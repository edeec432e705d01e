using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;

namespace Caldazo.Academy.Lib.Sections.Dialogs
{
    /// <summary>
    /// Lets the user pick one of the images kept in the file store (FILESTORE); FileName is the
    /// chosen file's name, which FileStoreUtil.GetLocalPath turns into a local copy.
    /// </summary>
    public class ImageFileStoreSelect : Form
    {
        /// <summary>
        /// Lower case, since file extensions are compared after ToLower.
        /// </summary>
        private static readonly string[] _IMAGE_EXTENSIONS = { ".png", ".jpg", ".jpeg", ".gif", ".bmp" };

        private ListBox lstFiles;
        private Button btnConfirm;
        private Button btnCancel;

        public ImageFileStoreSelect()
        {
            InitializeComponent();
            Load += OnLoad;
        }

        public string FileName
        {
            // Null when nothing is selected.
            get { return lstFiles.SelectedItem as string; }
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // The match ignores case, and a null name counts as empty, so that file is left out.
            foreach (var file in Filestore.SelectAll().Where(f => _IMAGE_EXTENSIONS.Contains(Path.GetExtension(f.Name ?? string.Empty).ToLower())))
            {
                lstFiles.Items.Add(file.Name);
            }
        }

        private void OnFilesSelectedIndexChanged(object sender, EventArgs e)
        {
            // Confirm stays disabled without a selection, so closing with OK through it always
            // leaves a FileName.
            btnConfirm.Enabled = lstFiles.SelectedIndex >= 0;
        }

        private void InitializeComponent()
        {
            this.lstFiles = new ListBox();
            this.btnConfirm = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lstFiles
            // 
            this.lstFiles.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lstFiles.Location = new Point(12, 12);
            this.lstFiles.Name = "lstFiles";
            this.lstFiles.Size = new Size(360, 212);
            this.lstFiles.TabIndex = 0;
            this.lstFiles.SelectedIndexChanged += new EventHandler(this.OnFilesSelectedIndexChanged);
            this.lstFiles.DoubleClick += (sender, e) => { if (lstFiles.SelectedIndex >= 0) DialogResult = DialogResult.OK; };
            // 
            // btnConfirm
            // 
            this.btnConfirm.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnConfirm.DialogResult = DialogResult.OK;
            this.btnConfirm.Enabled = false;
            this.btnConfirm.Location = new Point(216, 234);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new Size(75, 23);
            this.btnConfirm.TabIndex = 1;
            this.btnConfirm.Text = "&Confirmar";
            this.btnConfirm.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(297, 234);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancelar";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // ImageFileStoreSelect
            // 
            this.AcceptButton = this.btnConfirm;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(384, 269);
            this.Controls.Add(this.lstFiles);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.btnCancel);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImageFileStoreSelect";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Selecionar Imagem";
            this.ResumeLayout(false);
        }
    }
}
