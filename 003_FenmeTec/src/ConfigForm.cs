using System;
using System.Windows.Forms;

namespace FenmeTec
{
    public partial class ConfigForm : Form
    {
        public ConfigForm(string databaseName)
        {
            InitializeComponent();
            DatabaseName = databaseName;
        }

        /// <summary>
        /// Reads and writes the text box directly, so a path typed by hand is returned just like
        /// one picked with the dialog.
        /// </summary>
        public string DatabaseName
        {
            get { return tbDatabaseName.Text; }
            set { tbDatabaseName.Text = value; }
        }

        private void btnSelectDatabaseName_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog())
            {
                // Cancelling the dialog keeps the current path.
                if (dialog.ShowDialog() == DialogResult.OK)
                    tbDatabaseName.Text = dialog.FileName;
            }
        }
    }
}
