/*
 * Offers a mail configuration with no editable values: StringConfig keeps whatever text it is
 * given and returns it unchanged, and DaysToExpireAssessment is never assigned, so it always reads
 * 0.
 */
using System.ComponentModel;


namespace Caldazo.Academy.Lib.Controls.AutomaticMail
{
    public partial class PhysicalAssesmentNeverMailControl : SpecificAutomaticControl
    {
        private int _daysToExpireAssessment;

        public PhysicalAssesmentNeverMailControl()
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
        /// Parses nothing; only the setter's assignment to the base _stringConfig has any effect.
        /// </summary>
        private void DecomposeStringConfig(string stringConfig)
        {
        }

        private string GetStringConfig()
        {
            return _stringConfig;
        }
        #endregion
    }
}
