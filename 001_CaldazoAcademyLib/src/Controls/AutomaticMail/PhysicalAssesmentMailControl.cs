/*
 * Edits a single mail setting, the number of days before a physical assessment expires, and
 * exchanges it through StringConfig as the text "DaysToExpireAssessment=N;", parsing that text
 * into the field and text box on set and rebuilding it from the text box on get.
 */
using Bridevan.Biblioteca.DatabaseLib.Util;
using System;
using System.ComponentModel;


namespace Caldazo.Academy.Lib.Controls.AutomaticMail
{
    public partial class PhysicalAssesmentMailControl : SpecificAutomaticControl
    {
        private int _daysToExpireAssessment;

        public PhysicalAssesmentMailControl()
        {
            InitializeComponent();

            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
            }
        }

        #region Properties
        public override string StringConfig
        {
            get { return GetStringConfig(); }
            // Parsing runs before the raw text is kept in the base _stringConfig, which
            // GetStringConfig falls back to while the text box is empty.
            set
            {
                DecomposeStringConfig(value);
                _stringConfig = value;
            }
        }

        public int DaysToExpireAssessment
        {
            get { return _daysToExpireAssessment; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Only the part before the first ';' is read, and its key is not checked:
        /// "DaysToExpireAssessment=15;" sets 15 and shows "15", a part without '=' changes nothing,
        /// and non-numeric text gives 0. A null string throws on Split.
        /// </summary>
        private void DecomposeStringConfig(string stringConfig)
        {
            string[] config = stringConfig.Split(';');
            string[] dataReportString = config[0].Split('=');

            if (dataReportString.Length > 1)
            {
                _daysToExpireAssessment = DataConvert.ToInt32(config[0].Split('=')[1], 0);

                if (ObjectExtensions.IsNotNull(htbDaysToExpire))
                {
                    htbDaysToExpire.Text = _daysToExpireAssessment.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// The text is rebuilt from the box, so edits show up here but not in
        /// DaysToExpireAssessment; a box holding "abc" yields "DaysToExpireAssessment=0;".
        /// </summary>
        private string GetStringConfig()
        {
            if (htbDaysToExpire.Text != "")
            {
                _stringConfig = "DaysToExpireAssessment=" + DataConvert.ToInt16(htbDaysToExpire.Text.Trim(), 0) + ";";
            }

            return _stringConfig;
        }
        #endregion
    }
}
