/*
 * Dialog where the user picks a new physical assessment or a reassessment and, for a reassessment,
 * which sections to copy from the last one; callers read the choices through the read-only
 * properties. The two radio buttons decide whether the copy options can be edited. The
 * anthropometry checkbox and its four sub-options keep each other in sync in both directions.
 */
using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Sections;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment
{
    public partial class SelectAssessmentType : Form
    {
        public SelectAssessmentType()
        {
            InitializeComponent();
            // Needed once at startup so the copy group begins disabled, because the new-assessment
            // option starts checked.
            UpdateButtons();
        }

        #region Properties

        public bool GeneralData
        { get { return chkGeneralData.Checked; } }
               
        public bool Anamenese
        { get { return chkAnamenese.Checked; } }
                
        /// <summary>
        /// Checked is also true in the Indeterminate state, so this reports true when only some
        /// sub-options are selected.
        /// </summary>
        public bool Anthropometrics
        { get { return chkAnthropometrics.Checked; } }

        public bool PosturalAnalisys
        { get { return chkPosturalAssessment.Checked; } }

        public bool Cardiorespiratory
        { get { return chkCardiorespiratory.Checked; } }

        /// <summary>
        /// Any state in which the new-assessment option is unchecked counts as Renew.
        /// </summary>
        public EnumPhysicalAssessmentType AssessmentType
        { get { return rdNewAssessment.Checked ? EnumPhysicalAssessmentType.Owner : EnumPhysicalAssessmentType.Renew; } }

        public bool Imc
        { get { return chkMass.Checked; } }

        public bool Circunferences
        { get { return chkCircunferences.Checked; } }

        public bool Bones
        { get { return chkBones.Checked; } }

        public bool Skinfolds
        { get { return chkFat.Checked; } }        
        #endregion

        private void SelectAssessmentType_Load(object sender, EventArgs e)
        {

        }

        private void pnlControlArea_Paint(object sender, PaintEventArgs e)
        {

        }

        private void rdNewAssessment_CheckedChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void UpdateButtons()
        {            
            // Disabling the group keeps the checkbox values, and the properties still return them.
            groupBoxRenew.Enabled = !rdNewAssessment.Checked;            
        }

        private void rdRenewAssessment_CheckedChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        /// <summary>
        /// Shared by all four sub-options; for example, bones and mass checked with the others
        /// clear gives Indeterminate.
        /// </summary>
        private void chkAnthropometricSub_CheckStateChanged(object sender, EventArgs e)
        {
            if (chkBones.Checked && chkMass.Checked && chkCircunferences.Checked && chkFat.Checked)
                chkAnthropometrics.CheckState = CheckState.Checked;
            else if (chkBones.Checked || chkMass.Checked || chkCircunferences.Checked || chkFat.Checked)
                chkAnthropometrics.CheckState = CheckState.Indeterminate;
            else
                chkAnthropometrics.CheckState = CheckState.Unchecked;
        }

        /// <summary>
        /// Indeterminate leaves the sub-options alone. Each assignment re-enters the sub handler,
        /// which may briefly make the parent Indeterminate, but the last assignment restores this
        /// state.
        /// </summary>
        private void chkAnthropometrics_CheckStateChanged(object sender, EventArgs e)
        {
            if (chkAnthropometrics.CheckState == CheckState.Checked)
                chkBones.Checked = chkMass.Checked = chkCircunferences.Checked = chkFat.Checked = true;
            else if (chkAnthropometrics.CheckState == CheckState.Unchecked)
                chkBones.Checked = chkMass.Checked = chkCircunferences.Checked = chkFat.Checked = false;
        }        
    }
}
