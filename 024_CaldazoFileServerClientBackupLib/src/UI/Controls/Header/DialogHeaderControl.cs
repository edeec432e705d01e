/*
 * A dialog header strip showing a bold title, a description and an icon, each exposed as a
 * property that reads and writes the matching designer-created child control directly.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Shared;
using Caldazo.FileServer.Client.Backup.Lib.Utils;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Header
{
    public partial class DialogHeaderControl : UserControl
    {
        public DialogHeaderControl()
        {
            InitializeComponent();
            this.ControlBorder(Border3DSide.Bottom, Border3DStyle.Flat);
        }

        /// <summary>
        /// Category and Browsable list these properties under "Header Info" in the designer's
        /// property grid; no value is stored here, so the child control holds the only copy.
        /// </summary>
        [Category("Header Info")]
        [Browsable(true)]
        public string Title
        {
            get
            {
                return this.lblTitle.Text;
            }
            set
            {
                this.lblTitle.Text = value;
            }
        }

        [Category("Header Info")]
        [Browsable(true)]
        public string Description
        {
            get
            {
                return this.lblDescription.Text;
            }
            set
            {
                this.lblDescription.Text = value;
            }
        }

        [Category("Header Info")]
        [Browsable(true)]
        public Image Image
        {
            get
            {
                return this.pictureIcon.Image;
            }
            set
            {
                this.pictureIcon.Image = value;
            }
        }
     }
}
