using System.Data;
using Caldazo.Academy.FinancesPlugin.Sections.Inputs;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.Inputs;

namespace Caldazo.Academy.FinancesPlugin.Sections.Dialogs
{
    /// <summary>
    /// "Novo aluno": the pupil data input in a dialog. The saved pupil is added to the section
    /// that opened it, and the dialog closes with OK.
    /// </summary>
    public class DlgPupilInsert : DlgFastInputControlContainer, ITableSection
    {
        /// <summary>
        /// The section may be null; then only this dialog's own handling runs.
        /// </summary>
        private readonly ITableSection _section;
        private readonly PupilDataInputControl _pupilDataInputControl;

        public DlgPupilInsert(ITableSection section)
        {
            _section = section;

            Text = "Inserir um novo Aluno...";
            Description = "Informe os dados nos campos abaixo para cadastrar um novo Aluno.";

            _pupilDataInputControl = new PupilDataInputControl
            {
                InputRole = InputControl.InputRoles.Insert
            };
            InnerControl = _pupilDataInputControl;
            // The input gets this dialog as its owner. The ITableSection members below pass its
            // calls on to the section as well.
            _pupilDataInputControl.DialogOwner = this;
        }

        /// <summary>
        /// The pupil saved in this dialog; null when it was cancelled.
        /// </summary>
        public Lib.DataObjects.Pupil InsertedPupil
        {
            get { return _pupilDataInputControl.InsertedPupil; }
        }

        #region ITableSection

        /// <summary>
        /// These members hide the base ones with new. Calls through ITableSection reach them, while
        /// calls through a base-typed reference skip the section.
        /// </summary>
        public new void AddNewRow(DataRow row)
        {
            if (_section != null)
            {
                _section.AddNewRow(row);
            }
            // The section is updated first, then the dialog itself.
            base.AddNewRow(row);
        }

        public new void AddNewRow(long id)
        {
            if (_section != null)
            {
                _section.AddNewRow(id);
            }
            base.AddNewRow(id);
        }

        public new void RefreshTable()
        {
            if (_section != null)
            {
                _section.RefreshTable();
            }
            base.RefreshTable();
        }

        public new void RefreshRow(DataRow objDataRow)
        {
            if (_section != null)
            {
                _section.RefreshRow(objDataRow);
            }
            base.RefreshRow(objDataRow);
        }

        /// <summary>
        /// Left empty on purpose: this dialog has no sub-sections to refresh.
        /// </summary>
        public new void RefreshSubSections()
        {
        }

        #endregion
    }
}
