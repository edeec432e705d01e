/*
 * Loads the physical-assessment options from the shared AppRegistry singleton into this page's
 * controls when the page is constructed, and writes them back when FlushInformation is called. The
 * constructor fills the muscle-calculation box with the enum's items before InitialLoad runs,
 * because InitialLoad selects an item by its text and needs that list to be filled already.
 * ValidateFields accepts any input, so the only checks are the positive-value tests in
 * FlushInformation.
 */
#region

using System;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.RegistryData;
using TalnoZa.KurupiText;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.Util;

#endregion

namespace Caldazo.Academy.Lib.SystemSettings.Controls {
    [SettingsPage("Configurações de Avaliação Física", "Avaliação Física", 10)]
    public partial class PhysicalAssessmentSettingsPage : SettingsPageUserControl {
        #region Constructors and Destructors

        public PhysicalAssessmentSettingsPage() {
            InitializeComponent();
            InitializeHyperTextBoxes();
            InitialLoad();
        }

        #endregion

        #region HyperTextBoxes

        private void InitializeHyperTextBoxes() {
            ktbPhysicalAssessmentCalcMuscleMethod.FillWithEnum<EnumMuscleCalcMethod>();
        }

        #endregion

        public override bool ValidateFields() {
            return true;
        }

        public override void FlushInformation() {
            SingletonPattern<AppRegistry>.Instance.PhysicalAssessmentAllwaysQuestionType = chkPhysicalAssessmentAllwaysQuestionType.Checked;
            SingletonPattern<AppRegistry>.Instance.ShowSomatotype = chkShowSomatotype.Checked;
            SingletonPattern<AppRegistry>.Instance.PhysicalAssessmentTricepsItemAllwaysVisible = chkAllwaysTricepsItem.Checked;
            SingletonPattern<AppRegistry>.Instance.PhysicalAssessmentAbdominalItemAllwaysVisible = chkAllwaysAbdominalItem.Checked;
            // The selected enum item is stored as its integer value, with 0 passed as the
            // conversion default.
            SingletonPattern<AppRegistry>.Instance.PhysicalAssessmentCalcMuscleMethod = DataConvert.ToInt32(ktbPhysicalAssessmentCalcMuscleMethod.SelectedItem, 0);

            // Test for default data
            var expirationMonths = DataConvert.ToInt32(htbDefaultExpiringMonths.Text, 0);

            // A zero or negative result leaves the stored value untouched, so clearing the box
            // keeps the previous months. Text that converts to the default 0 does the same. For
            // example, "000" keeps the old value, while "012" stores 12.
            if (expirationMonths > 0)
                SingletonPattern<AppRegistry>.Instance.PhysicalAssesmentDefaultExpirationMonths = expirationMonths;

            var alertMonths = DataConvert.ToInt32(htbAlertMonths.Text, 0);

            if (alertMonths > 0)
                SingletonPattern<AppRegistry>.Instance.PhysicalAssesmentAlertMonths = alertMonths;
        }

        protected void InitialLoad() {
            chkAllwaysTricepsItem.Checked = SingletonPattern<AppRegistry>.Instance.PhysicalAssessmentTricepsItemAllwaysVisible;
            chkAllwaysAbdominalItem.Checked = SingletonPattern<AppRegistry>.Instance.PhysicalAssessmentAbdominalItemAllwaysVisible;
            chkPhysicalAssessmentAllwaysQuestionType.Checked = SingletonPattern<AppRegistry>.Instance.PhysicalAssessmentAllwaysQuestionType;
            chkShowSomatotype.Checked = SingletonPattern<AppRegistry>.Instance.ShowSomatotype;
            // The stored integer is cast back to EnumMuscleCalcMethod, and its description is used
            // to find the matching entry among the items added by InitializeHyperTextBoxes.
            ktbPhysicalAssessmentCalcMuscleMethod.SelectItemByText(((EnumMuscleCalcMethod)SingletonPattern<AppRegistry>.Instance.PhysicalAssessmentCalcMuscleMethod).GetDescription());
            htbAlertMonths.Text = SingletonPattern<AppRegistry>.Instance.PhysicalAssesmentAlertMonths.ToString();
            htbDefaultExpiringMonths.Text = SingletonPattern<AppRegistry>.Instance.PhysicalAssesmentDefaultExpirationMonths.ToString();
        }
    }
}
