/*
 * Dialog that collects a data folder path and a set of import switches. On Load the folder box is
 * filled from AppRegistry.Instance.BluePath, and clicking OK writes the box back there. The OK and
 * Cancel buttons carry DialogResult values, so ShowDialog reports which one closed the form.
 * Callers then read the getters, each of which mirrors one checkbox's current state.
 */
using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib.RegistryData;

namespace PrireTro
{
    public partial class ConfigForm : Form
    {
        public ConfigForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Returns the raw text box contents, so it can be empty or name a folder that does not
        /// exist.
        /// </summary>
        public string BlueFolder
        {
            get { return tbBlueFolder.Text; }
        }
        private void btnSelectFolder_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog fb = new FolderBrowserDialog())
            {
                // If the browser is cancelled, the existing text is left unchanged.
                if (fb.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    tbBlueFolder.Text = fb.SelectedPath;
                }
            }
        }
        public bool Pupils
        {
            get { return chkPupils.Checked; }
        }
        public bool Teachers
        {
            get { return chkTeachers.Checked; }
        }
        public bool Occupations
        {
            get { return chkOccupations.Checked; }
        }
        public bool Activities
        {
            get { return chkActivity.Checked; }
        }
        public bool PupilClasses
        {
            get { return chkPupilClasses.Checked; }
        }
        public bool RelPupilclasses
        {
            get { return chkRelPupilClasses.Checked; }
        }
        public bool Products
        {
            get { return chkProducts.Checked; }
        }
        public bool Payments
        {
            get { return chkPayments.Checked; }
        }
        /// <summary>
        /// Its checkbox is hidden and starts unchecked, so a user cannot turn it on.
        /// </summary>
        public bool MakePlans
        {
            get { return chkMakePlans.Checked; }
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Stores whatever the box holds, even an empty string, with no check that the folder
            // exists.
            AppRegistry.Instance.BluePath = tbBlueFolder.Text;
        }

        private void ConfigForm_Load(object sender, EventArgs e)
        {
            // Replaces the designer's default path with the stored one.
            tbBlueFolder.Text = AppRegistry.Instance.BluePath;
        }

        public bool MuscleGroups
        {
            get { return chkMuscleGroup.Checked; }
        }

        public bool Exercises
        {
            get { return chkExercises.Checked; }
        }

        public bool Fiches
        {
            get { return chkFiches.Checked; }
        }

        public bool Loyalty
        {
            get { return chkLoyalty.Checked; }
        }

        private void maingroup_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Also backed by a hidden, initially unchecked checkbox.
        /// </summary>
        public bool Free
        {
            get { return chkFree.Checked; }
        }
    }
}
