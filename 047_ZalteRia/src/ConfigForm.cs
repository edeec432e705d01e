/*
 * Wraps the dialog's controls in properties so callers can preset and then read the server, login,
 * database, picture path and import options. The constructor builds the controls before writing
 * the database name, because the text box exists only after InitializeComponent. Connection, path,
 * FixData and UpgradeDatabase values can be read and written, while the per-entity import flags
 * are read-only. Checking Windows logon disables the user and password boxes through the
 * CheckedChanged handler.
 */
using System;
using System.Windows.Forms;

namespace ZalteRia
{
    public partial class ConfigForm : Form
    {
        public ConfigForm(string databaseName)
        {
            // This must run first, because DatabaseName writes to tbDatabaseName, which is null
            // until the controls are created.
            InitializeComponent();

            // The caller's name replaces the designer's default text in the box.
            DatabaseName = databaseName;
        }

        public string Password
        {
            get { return tbPassword.Text; }
            set { tbPassword.Text = value; }
        }

        public string DatabaseCE
        {
            get { return tbDatabaseCE.Text; }
            set { tbDatabaseCE.Text = value; }
        }

        public bool FixData
        {
            get { return chkFixData.Checked; }
            set { chkFixData.Checked = value; }
        }

        public string Server
        {
            get { return tbServer.Text; }
            set { tbServer.Text = value; }
        }

        public string User
        {
            get { return tbUser.Text; }
            set { tbUser.Text = value; }
        }

        public bool WindowsLogon
        {
            // Changing this raises CheckedChanged, so the user and password boxes stay in step
            // with it.
            get { return chkWindowsLogon.Checked; }
            set { chkWindowsLogon.Checked = value; }
        }

        /// <summary>
        /// These flags only report checkbox state; several of those checkboxes, such as Teachers
        /// and Biometric, are hidden by the designer, so they read false unless something checks
        /// them.
        /// </summary>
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

        public bool MakePlans
        {
            get { return chkMakePlans.Checked; }
        }

        public bool Accords
        {
            get { return chkAccords.Checked; }
        }

        public bool Biometric
        {
            get { return chkBiometric.Checked; }
        }

        public bool Maturity
        {
            get { return chkMaturity.Checked; }
        }

        public bool MoneyAccount
        {
            get { return chkMonyAccount.Checked; }
        }

        public bool FixPhoneNumbers
        {
            get { return chkFixPhoneNumber.Checked; }
        }

        private void chkWindowsLogon_CheckedChanged(object sender, EventArgs e)
        {
            // Both boxes are enabled only when Windows logon is off; their text is kept, so User
            // and Password still return it.
            tbUser.Enabled = tbPassword.Enabled = !chkWindowsLogon.Checked;
        }

        public string PicturePath
        {
            get { return tbPicturePath.Text; }
            set { tbPicturePath.Text = value; }
        }

        public string DatabaseName
        {
            get { return tbDatabaseName.Text; }
            set { tbDatabaseName.Text = value; }
        }

        public bool UpgradeDatabase
        {
            get { return chkUpgrade.Checked; }
            set { chkUpgrade.Checked = value; }
        }
    }
}
