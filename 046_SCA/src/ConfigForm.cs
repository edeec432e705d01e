using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib.RegistryData;
using TalnoZa.Patterns;

namespace SCA
{
    public partial class ConfigForm : Form
    {
        public ConfigForm()
        {
            InitializeComponent();
        }

        public string SCAPath
        {
            get { return tbSCAPath.Text; }
            set { tbSCAPath.Text = value; }
        }

        public bool Pupils
        {
            get { return chkPupils.Checked; }
        }

        public bool Employees
        {
            get { return chkEmployees.Checked; }
        }

        public bool MakePlans
        {
            get { return chkMakePlans.Checked; }
        }

        public bool Payments
        {
            get { return chkPayments.Checked; }
        }

        public bool Exercises
        {
            get { return chkExercises.Checked; }
        }

        private void btnSelectSCAPath_Click(object sender, EventArgs e)
        {
            using (var dialog = new FolderBrowserDialog())
            {
                // Cancelling the folder dialog keeps the path already in the box.
                if (dialog.ShowDialog() == DialogResult.OK)
                    tbSCAPath.Text = dialog.SelectedPath;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only the path is saved. The import choices are never stored, so callers must read
            // the check box properties before the form goes away.
            SingletonPattern<AppRegistry>.Instance.SCAPath = SCAPath;
        }

        private void ConfigForm_Load(object sender, EventArgs e)
        {
            // The dialog opens with the last saved path.
            SCAPath = SingletonPattern<AppRegistry>.Instance.SCAPath;
        }
    }
}
