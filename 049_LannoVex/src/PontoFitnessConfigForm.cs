/*
 * Shows a dialog for choosing a data file and a set of import flags. On load the path box is
 * filled from the shared AppRegistry instance, the browse button can replace that text, and OK
 * writes it back to the registry. The caller reads the boolean properties, each of which returns a
 * checkbox's current state, after the dialog closes.
 */
using System;
using System.Windows.Forms;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.RegistryData;
namespace LannoVex
{
    public partial class PontoFitnessConfigForm : Form
    {
        public PontoFitnessConfigForm()
        {
            InitializeComponent();
            
        }

        /// <summary>
        /// Returns the text box, not the registry value, so after Cancel it can still hold an
        /// edited path that was never saved.
        /// </summary>
        public string PontoFitnessFile
        {
            get 
            { 
                return tbPontoFitnessFolder.Text; 
            }
        }

        public bool Pupils
        {
            get
            {
                return chkPupils.Checked;
            }
        }

        public bool Teachers
        {
            get
            {
                return chkTeachers.Checked;
            }
        }

        /// <summary>
        /// This box and the next six are hidden in the layout and start unchecked, so the user
        /// cannot tick them in this dialog.
        /// </summary>
        public bool Occupations
        {
            get
            {
                return chkOccupations.Checked;
            }
        }

        public bool Activities
        {
            get
            {
                return chkActivity.Checked;
            }
        }

        public bool PupilClasses
        {
            get
            {
                return chkPupilClasses.Checked;
            }
        }

        public bool RelPupilclasses
        {
            get
            {
                return chkRelPupilClasses.Checked;
            }
        }

        public bool Products
        {
            get
            {
                return chkProducts.Checked;
            }
        }

        public bool Payments
        {
            get
            {
                return chkPayments.Checked;
            }
        }

        public bool MakePlans
        {
            get
            {
                return chkMakePlans.Checked;
            }
        }

        /// <summary>
        /// The button's DialogResult is OK, so this saves before the dialog closes; Cancel has no
        /// handler and leaves the registry unchanged.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            SingletonPattern<AppRegistry>.Instance.PontoFitnessFolder = tbPontoFitnessFolder.Text;
        }

        private void ConfigForm_Load(object sender, EventArgs e)
        {
            tbPontoFitnessFolder.Text = SingletonPattern<AppRegistry>.Instance.PontoFitnessFolder;
        }

        private void btnSelectFilePontoFitness_Click(object sender, EventArgs e)
        {
            // No filter is set, so any file can be picked; closing without OK keeps the current
            // text.
            using (OpenFileDialog fop1 = new OpenFileDialog())
            {
                if (fop1.ShowDialog() == DialogResult.OK)
                {
                    tbPontoFitnessFolder.Text = fop1.FileName;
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

        /// <summary>
        /// chkSchemes is hidden as well.
        /// </summary>
        public bool Schemes
        {
            get { return chkSchemes.Checked; }
        }
    }
}
