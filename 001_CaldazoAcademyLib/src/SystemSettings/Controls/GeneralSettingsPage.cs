/*
 * Loads the academy's general record and the application options into the page's controls, checks
 * them, and writes them back. The constructor first builds the controls and adds the fixed
 * drop-down items. It then reads the current values from the shared AppRegistry instance and from
 * the AcademyInfo record with key 1. FlushInformation converts the same texts without catching
 * errors, so it depends on ValidateFields having passed first. Leaving the zip code box queues a
 * lookup whose result may fill in the address, city and state boxes.
 */
using ControlsLib.Video;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.License;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.SystemSettings.Dialogs;
using TalnoZa;
using TalnoZa.Asynchronous;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System;
using System.Windows.Forms;

namespace Caldazo.Academy.Lib.SystemSettings.Controls
{
    [SettingsPage("Geral", "Configurações Gerais", 0)]
    public partial class GeneralSettingsPage : SettingsPageUserControl
    {
        #region Constructor

        public GeneralSettingsPage()
        {
            InitializeComponent();

            // InitializeComponent must run first because every later step uses the controls it
            // creates. The drop-down items are added before InitialLoad sets the texts.
            InitializeHyperTextBoxes();

            InitialLoad();

            InitializeLicensePrmissions();
        }

        private void InitializeLicensePrmissions()
        {
            // The box starts read-only. Double-clicking it runs the license check in
            // htbReserveEnroll_DoubleClick, which shows a message when the module permission is
            // missing.
            htbReserveEnroll.ReadOnly = true;
        }

        private void InitializeHyperTextBoxes()
        {
            // Offers 30 and 60 as choices. Validation and saving parse the box's Text rather than
            // the item value, so a typed number such as 45 is taken as well.
            htbInactivationThreshold.Items.Add(new HyperTextItem("30", 30));
            htbInactivationThreshold.Items.Add(new HyperTextItem("60", 60));
        }
        #endregion

        #region Methods

        #region Validation

        public override bool ValidateFields()
        {
            try
            {
                // The parsed values are thrown away. The calls only check that each text parses as
                // the type FlushInformation uses, and an exception of any kind fails validation.
                // For example, "45" passes and "abc" fails.
                Convert.ToInt32(htbInactivationThreshold.Text);
                // Convert.ToInt32 throws OverflowException for text beyond the int range, such as
                // "3000000000". An empty box throws FormatException. Both end in the catch below.
                Convert.ToInt32(htbReserveEnroll.Text);
                Convert.ToInt64(tbInitialPupilCode.Text);
                Convert.ToInt64(tbInitialEmployeeCode.Text);
                Convert.ToInt64(tbInitialVisitorCode.Text);
                Convert.ToInt64(tbExcessVacancies.Text);
            }
            catch (Exception)
            {
                return false;
            }

            // The academy name is the only general field that must be filled; the other boxes may
            // be left empty.
            if (string.IsNullOrEmpty(htbAcademyName.Text))
            {
                return false;
            }

            return true;
        }
        #endregion

        #region Save

        public override void FlushInformation()
        {
            // This runs without a try block. ValidateFields checks that the numeric boxes read
            // with Convert here hold numbers, so these conversions do not throw after validation.
            SingletonPattern<AppRegistry>.Instance.InactivationThreshold = Convert.ToInt32(htbInactivationThreshold.Text);
            // This box is read with DataConvert and a 0 argument instead of Convert. It is not
            // among the texts ValidateFields parses.
            SingletonPattern<AppRegistry>.Instance.ExpirationLooseClassThreshold = DataConvert.ToInt32(htbExpirationLooseClassThreshold.Text, 0);
            SingletonPattern<AppRegistry>.Instance.ReserveEnroll = Convert.ToInt32(htbReserveEnroll.Text);
            SingletonPattern<AppRegistry>.Instance.InitialPupilCode = Convert.ToInt64(tbInitialPupilCode.Text);
            SingletonPattern<AppRegistry>.Instance.InitialEmployeeCode = Convert.ToInt64(tbInitialEmployeeCode.Text);
            SingletonPattern<AppRegistry>.Instance.InitialVisitorCode = Convert.ToInt64(tbInitialVisitorCode.Text);
            SingletonPattern<AppRegistry>.Instance.ExcessVacancies = Convert.ToInt64(tbExcessVacancies.Text);
            SingletonPattern<AppRegistry>.Instance.IdentifyWhoRegisterPersons = chkIdentifyWhoRegisterPersons.Checked;
            SingletonPattern<AppRegistry>.Instance.AutomaticPromoters = chkAutomaticPromoters.Checked;
            SingletonPattern<AppRegistry>.Instance.MandatoryPupilPicture = chkMandatoryPupilPicture.Checked;
            SingletonPattern<AppRegistry>.Instance.HiddenSundayInPupilSchedule = chkHiddenSundayPupilSchedule.Checked;
            SingletonPattern<AppRegistry>.Instance.DontUpdate = chkDontUpdate.Checked;

            // Every registry property is assigned before the academy record is written, so an
            // exception from Update leaves them already changed on the shared instance.
            UpdateAcademyInfo();
        }

        private void UpdateAcademyInfo()
        {
            // Uses key 1, the same record LoadGeneralFields reads. The initializer replaces all
            // ten fields with the box texts, empty ones included.
            AcademyInfo academyInfo = new AcademyInfo(1)
            {
                Name = htbAcademyName.Text,
                Cnpj = htbCnpj.Text,
                Address = htbAddress.Text,
                Phone = htbPhone.Text,
                City = htbCity.Text,
                State = htbState.Text,
                Site = htbAcademyHomePage.Text,
                StateRegister = htbStateRegister.Text,
                CityRegister = htbCityRegister.Text,
                ZipCode = htbZipCode.Text
            };

            academyInfo.Update();
        }
        #endregion

        #region Load
        protected void InitialLoad()
        {
            LoadGeneralFields();
            LoadOtherFields();
        }

        private void LoadOtherFields()
        {
            chkHiddenSundayPupilSchedule.Checked = SingletonPattern<AppRegistry>.Instance.HiddenSundayInPupilSchedule;
            // Invariant formatting writes plain digits with no grouping, so 1500 becomes "1500",
            // which ValidateFields parses back unchanged.
            htbInactivationThreshold.Text = SingletonPattern<AppRegistry>.Instance.InactivationThreshold.ToString(System.Globalization.CultureInfo.InvariantCulture);
            htbExpirationLooseClassThreshold.Text = SingletonPattern<AppRegistry>.Instance.ExpirationLooseClassThreshold.ToString(System.Globalization.CultureInfo.InvariantCulture);
            htbReserveEnroll.Text = SingletonPattern<AppRegistry>.Instance.ReserveEnroll.ToString(System.Globalization.CultureInfo.InvariantCulture);
            tbInitialPupilCode.Text = SingletonPattern<AppRegistry>.Instance.InitialPupilCode.ToString(System.Globalization.CultureInfo.InvariantCulture);
            tbInitialEmployeeCode.Text = SingletonPattern<AppRegistry>.Instance.InitialEmployeeCode.ToString(System.Globalization.CultureInfo.InvariantCulture);
            tbInitialVisitorCode.Text = SingletonPattern<AppRegistry>.Instance.InitialVisitorCode.ToString(System.Globalization.CultureInfo.InvariantCulture);
            tbExcessVacancies.Text = SingletonPattern<AppRegistry>.Instance.ExcessVacancies.ToString(System.Globalization.CultureInfo.InvariantCulture);
            chkIdentifyWhoRegisterPersons.Checked = SingletonPattern<AppRegistry>.Instance.IdentifyWhoRegisterPersons;
            chkAutomaticPromoters.Checked = SingletonPattern<AppRegistry>.Instance.AutomaticPromoters;
            chkMandatoryPupilPicture.Checked = SingletonPattern<AppRegistry>.Instance.MandatoryPupilPicture;
            chkDontUpdate.Checked = SingletonPattern<AppRegistry>.Instance.DontUpdate;
        }

        private void LoadGeneralFields()
        {
            // The state list is filled before htbState.Text is set. Items are appended without
            // clearing the list, so a second call would show each code twice.
            FillStates();
            AcademyInfo academyInfo = new AcademyInfo(1);

            // A null or empty value becomes string.Empty. CityRegister and StateRegister below are
            // assigned as they come.
            htbAcademyName.Text = !string.IsNullOrEmpty(academyInfo.Name) ? academyInfo.Name : string.Empty;
            htbCnpj.Text = !string.IsNullOrEmpty(academyInfo.Cnpj) ? academyInfo.Cnpj : string.Empty;
            htbAddress.Text = !string.IsNullOrEmpty(academyInfo.Address) ? academyInfo.Address : string.Empty;
            htbPhone.Text = !string.IsNullOrEmpty(academyInfo.Phone) ? academyInfo.Phone : string.Empty;
            htbCity.Text = !string.IsNullOrEmpty(academyInfo.City) ? academyInfo.City : string.Empty;
            htbState.Text = !string.IsNullOrEmpty(academyInfo.State) ? academyInfo.State : string.Empty;
            htbZipCode.Text = DataConvert.ToString(academyInfo.ZipCode, "");
            htbAcademyHomePage.Text = !string.IsNullOrEmpty(academyInfo.Site) ? academyInfo.Site : string.Empty;
            htbCityRegister.Text = academyInfo.CityRegister;
            htbStateRegister.Text = academyInfo.StateRegister;
        }

        protected void FillStates()
        {
            // Adds 26 two-letter codes, in this fixed order, as the drop-down entries of htbState;
            // the zip lookup may also write its own code into the same box.
            htbState.Items.Add(new HyperTextItem("AL"));
            htbState.Items.Add(new HyperTextItem("AM"));
            htbState.Items.Add(new HyperTextItem("AP"));
            htbState.Items.Add(new HyperTextItem("BA"));
            htbState.Items.Add(new HyperTextItem("CE"));
            htbState.Items.Add(new HyperTextItem("DF"));
            htbState.Items.Add(new HyperTextItem("ES"));
            htbState.Items.Add(new HyperTextItem("GO"));
            htbState.Items.Add(new HyperTextItem("MA"));
            htbState.Items.Add(new HyperTextItem("MG"));
            htbState.Items.Add(new HyperTextItem("MS"));
            htbState.Items.Add(new HyperTextItem("MT"));
            htbState.Items.Add(new HyperTextItem("PA"));
            htbState.Items.Add(new HyperTextItem("PB"));
            htbState.Items.Add(new HyperTextItem("PE"));
            htbState.Items.Add(new HyperTextItem("PI"));
            htbState.Items.Add(new HyperTextItem("PR"));
            htbState.Items.Add(new HyperTextItem("RJ"));
            htbState.Items.Add(new HyperTextItem("RN"));
            htbState.Items.Add(new HyperTextItem("RS"));
            htbState.Items.Add(new HyperTextItem("RO"));
            htbState.Items.Add(new HyperTextItem("RR"));
            htbState.Items.Add(new HyperTextItem("SC"));
            htbState.Items.Add(new HyperTextItem("SE"));
            htbState.Items.Add(new HyperTextItem("SP"));
            htbState.Items.Add(new HyperTextItem("TO"));
        }
        #endregion

        #region IU Events

        private void htbReserveEnroll_DoubleClick(object sender, EventArgs e)
        {
            // The permission is checked against two module names joined by a semicolon. On failure
            // the handler only shows a message and leaves the box as it is.
            LicenseManager licenseManager = SingletonPattern<LicenseManager>.Instance;
            if (!licenseManager.VerifyModulePermission("SECRETARIA2;SECRETARIA3"))
            {
                licenseManager.ShowMessage(LicenseManager.EnumMessages.WithoutLicenseToChange);
            }
        }

        private void chkPupilAutoTasks_Click(object sender, EventArgs e)
        {
            // Runs the same license check and message as htbReserveEnroll_DoubleClick.
            LicenseManager licenseManager = SingletonPattern<LicenseManager>.Instance;
            if (!licenseManager.VerifyModulePermission("SECRETARIA2;SECRETARIA3"))
            {
                licenseManager.ShowMessage(LicenseManager.EnumMessages.WithoutLicenseToChange);
            }
        }
        #endregion

        private void htbZipCode_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Validating never sets e.Cancel, so focus moves on at once. The first delegate runs
            // the lookup on the zip text as it stands now and returns the finder, which is handed
            // as obj to the second delegate.
            SingletonPattern<AsynchronousActionManager>.Instance.Add(delegate
            {
                var zipCodeFinder = new ControlsLib.ZipCode.ZipCodeFinder() 
                {
                    ZipCode = htbZipCode.Text
                };

                zipCodeFinder.LoadByZipCode();

                return zipCodeFinder;
            }, delegate(Object obj)
            {
                if (obj != null)
                {
                    var zipCodeFinder = obj as ControlsLib.ZipCode.ZipCodeFinder;
                    // Each box is overwritten only when the lookup returned a non-empty string, so
                    // a partial result keeps what the user entered in the other boxes.
                    if (zipCodeFinder.Address != string.Empty)
                    {
                        htbAddress.Text = zipCodeFinder.Address;
                    }
                    if (zipCodeFinder.City != string.Empty)
                    {
                        htbCity.Text = zipCodeFinder.City;
                    }
                    if (zipCodeFinder.Uf != string.Empty)
                    {
                        htbState.Text = zipCodeFinder.Uf;
                    }
                }
            });
        }

        #endregion

        private void btnContracts_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog once the modal ShowDialog call returns.
            using (var dlgContracts = new DlgContracts())
            {
                dlgContracts.ShowDialog();
            }
        }
    }
}
