/*
 * Shows a dialog that collects an E-nove user name, a Ponto Fitness data file path and a set of
 * import choices. On load, both text boxes are filled from the shared AppRegistry singleton.
 * Clicking OK writes them back to it before the dialog closes with DialogResult.OK, while Cancel
 * leaves the registry unchanged. After ShowDialog returns, the caller reads the properties, each
 * of which reads its control's current state.
 */
using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib.RegistryData;
using TalnoZa.Patterns;

namespace LannoVex
{
    public partial class ConfigForm : Form
    {
        public ConfigForm()
        {
            InitializeComponent();
        }

        public string EnoveUser
        {
            get { return tbEnoveUser.Text; }
        }

        /// <summary>
        /// Holds a full file path picked through the Ponto Fitness file dialog or typed in, despite
        /// the text box name.
        /// </summary>
        public string PontoFitnessFile
        {
            get { return tbPontoFitnessFolder.Text; }
        }


        /// <summary>
        /// Puts the chosen file name into the user text box, replacing whatever user name was
        /// there.
        /// </summary>
        private void btnSelectFolder_Click(object sender, EventArgs e)
        {
            using (var openFileDialog1 = new OpenFileDialog())
            {
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    tbEnoveUser.Text = openFileDialog1.FileName;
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

        /// <summary>
        /// This and the next six flags come from check boxes the designer hides, so they return
        /// false unless code ticks them.
        /// </summary>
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

        public bool MakePlans
        {
            get { return chkMakePlans.Checked; }
        }

        /// <summary>
        /// btnOK's DialogResult closes the form after this handler runs, so the registry is updated
        /// before the caller sees OK.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            SingletonPattern<AppRegistry>.Instance.EnoveUser = tbEnoveUser.Text;
            SingletonPattern<AppRegistry>.Instance.PontoFitnessFolder = tbPontoFitnessFolder.Text;
        }

        /// <summary>
        /// Runs before the form is shown, so the boxes open with the last saved values.
        /// </summary>
        private void ConfigForm_Load(object sender, EventArgs e)
        {
            tbEnoveUser.Text = SingletonPattern<AppRegistry>.Instance.EnoveUser;
            tbPontoFitnessFolder.Text = SingletonPattern<AppRegistry>.Instance.PontoFitnessFolder;
        }

        private void btnSelectFilePontoFitness_Click(object sender, EventArgs e)
        {
            using (var openFileDialog1 = new OpenFileDialog())
            {
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    tbPontoFitnessFolder.Text = openFileDialog1.FileName;
                }
            }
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

        public bool Employees
        {
            get { return chkEmployees.Checked; }
        }

        public bool Schemes
        {
            get { return chkSchemes.Checked; }
        }
    }
}
