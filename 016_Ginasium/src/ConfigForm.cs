using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib.RegistryData;
using TalnoZa.Patterns;

namespace Ginasium
{
    public partial class ConfigForm : Form
    {
        public ConfigForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The setter is what Load uses to show the stored path; the getter is what OK writes back.
        /// </summary>
        public string GinasiumPath
        {
            get { return tbGinasiumPath.Text; }
            set { tbGinasiumPath.Text = value; }
        }

        /// <summary>
        /// The option getters are read-only; the form never sets the boxes, so they report only
        /// what the user ticked.
        /// </summary>
        public bool Pupils
        {
            get { return chkPupils.Checked; }
        }

        public bool Teachers
        {
            get { return chkTeachers.Checked; }
        }

        public bool Employees
        {
            get { return chkEmployees.Checked; }
        }

        public bool MuscleGroups
        {
            get { return chkMuscleGroup.Checked; }
        }

        public bool Products
        {
            get { return chkProducts.Checked; }
        }

        public bool Payments
        {
            get { return chkPayments.Checked; }
        }

        public bool MakePlans
        {
            get { return chkMakePlans.Checked; }
        }

        public bool Exercises
        {
            get { return chkExercises.Checked; }
        }

        public bool Fiches
        {
            get { return chkFiches.Checked; }
        }

        private void btnSelectGinasiumPath_Click(object sender, EventArgs e)
        {
            using (var dialog = new FolderBrowserDialog())
            {
                // Cancelling the folder browser leaves the typed path as it was.
                if (dialog.ShowDialog() == DialogResult.OK)
                    tbGinasiumPath.Text = dialog.SelectedPath;
            }
        }

        /// <summary>
        /// Only the path is saved here; the options are read through the properties above.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            SingletonPattern<AppRegistry>.Instance.GinasiumPath = GinasiumPath;
        }

        private void ConfigForm_Load(object sender, EventArgs e)
        {
            // Load runs when the form is shown, so a path set through GinasiumPath before that is
            // replaced by the stored one.
            GinasiumPath = SingletonPattern<AppRegistry>.Instance.GinasiumPath;
        }
    }
}
