/*
 * Loads, edits and saves an imported physical assessment whose content is one attached file.
 * LoadFields reads the stored record by the input row's id and fills both date boxes, the
 * evaluator box and Data. On confirm, both dates are checked; then Edit goes to PermissionUpdate
 * and Insert to PermissionInsert. Each of those hands a compiled call to Update or Insert to the
 * permission manager. Both save paths write Data as the file and PupilId as given, which is 0 if
 * it was never assigned.
 */
using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using TalnoZa.KurupiText;
using Bridevan.Biblioteca.DatabaseLib.Util;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using System.Linq.Expressions;
using System.IO;

namespace Caldazo.Academy.Lib.Sections.Inputs
{
    public partial class ImportedAssessmentInputControl : Caldazo.Academy.Lib.Sections.Inputs.InputControl
    {
        /// <summary>
        /// Set only by LoadFields; Insert declares a local with the same name, so this field is
        /// left alone there.
        /// </summary>
        Caldazo.Academy.Lib.DataObjects.PhysicalAssessment _physicalAssessment;

        public ImportedAssessmentInputControl()
        {
            InitializeComponent();
        }

        protected override void LoadFields()
        {
            base.LoadFields();

            _physicalAssessment = new Caldazo.Academy.Lib.DataObjects.PhysicalAssessment(
                Convert.ToInt64(InputDataRow["id"]));

            // Both dates are written as dd/MM/yyyy to fit the 00/00/0000 mask on the boxes.
            ktbDate.Text = _physicalAssessment.PhysicalAssessmentDate.ToString("dd/MM/yyyy");
            ktbNextDate.Text = _physicalAssessment.NextDate.ToString("dd/MM/yyyy");
            // The employee id is used to find the person, so the evaluator box shows the person's
            // name but holds the employee id as its value.
            DataObjects.Employee _employee = new DataObjects.Employee(_physicalAssessment.EmployeeId, null);
            DataObjects.Person _person = DataObjects.Person.GetFromEmployeeId(_employee.Id);
            ktbEmployee.SetSelectedItem(_person.Name, _employee.Id);
            // Data starts as the stored bytes, so an edit saved without attaching a new file
            // writes the same file back.
            this.Data = _physicalAssessment.PhysicalAssessmentData;

        }

        private bool ValidateFields()
        {
            HideMessage();

            // Checking stops at the first empty date, so only one message shows at a time; the
            // evaluator box is not checked here.
            if (ErrorOnTextEmpty(ktbDate, true, true, "É necessário preencher o campo Data."))
                return false;

            if (ErrorOnTextEmpty(ktbNextDate, true, true, "É necessário preencher o campo Reavaliação."))
                return false;


            return true;
        }

        protected override void OnConfirmClicked()
        {
            //validade fields
            if (ValidateFields())
                switch (InputRole)
                {
                    // Any role other than Edit or Insert does nothing after validation.
                    case Sections.Inputs.InputControl.InputRoles.Edit: PermissionUpdate(); break;
                    case Sections.Inputs.InputControl.InputRoles.Insert: PermissionInsert(); break;
                }
        }

        /// <summary>
        /// Perform a permission check and if allowed call Insert method
        /// </summary>
        public virtual void PermissionInsert()
        {
            // GetMethod looks up the public parameterless Insert by name; if it is renamed, the
            // lookup returns null and building the call fails.
            SingletonPattern<PermissionManager>.Instance.Evaluate(
                Expression.Lambda<Action>(Expression.Call(
                Expression.Constant(this, typeof(ImportedAssessmentInputControl)),
                typeof(ImportedAssessmentInputControl).GetMethod("Insert", new Type[] { }))));
        }

        /// <summary>
        /// Perform a permission check and if allowed call Update method
        /// </summary>
        public virtual void PermissionUpdate()
        {
            SingletonPattern<PermissionManager>.Instance.Evaluate(
                Expression.Lambda<Action>(Expression.Call(
                Expression.Constant(this, typeof(ImportedAssessmentInputControl)),
                typeof(ImportedAssessmentInputControl).GetMethod("Update", new Type[] { }))));
        }

        [PermissionRequired("Avaliação Física\\Alunos\\Avaliação\\Inserir")]
        public virtual void Insert()
        {
            // Type 2 and version 1 are fixed on every save from this control, in Update as well.
            Caldazo.Academy.Lib.DataObjects.PhysicalAssessment _physicalAssessment = new Caldazo.Academy.Lib.DataObjects.PhysicalAssessment()
            {
                PupilId = this.PupilId,
                PhysicalAssessmentDate = DataConvert.ToDateTime(ktbDate.Text),
                NextDate = DataConvert.ToDateTime(ktbNextDate.Text),
                EmployeeId = DataConvert.ToInt64(ktbEmployee.SelectedValue),
                PhysicalAssessmentType = 2,
                PhysicalAssessmentVersion = 1,
                PhysicalAssessmentData = Data
            };

            _physicalAssessment.Insert();
            RefreshTable();
            // Resets the dates and Data; the evaluator keeps its last value, so the next
            // Insert stores no file unless another is attached.
            ClearFields();
            HideMessage();
        }

        public byte[] Data { get; set; }


        [PermissionRequired("Avaliação Física\\Alunos\\Avaliação\\Alterar")]
        public virtual void Update()
        {
            // Loads the row's record by its ID, overwrites every edited field and saves it;
            // afterwards only this row is refreshed, not the whole table.
            new Caldazo.Academy.Lib.DataObjects.PhysicalAssessment(
                DataConvert.ToInt64(InputDataRow["ID"]))
            {
                PupilId = this.PupilId,
                PhysicalAssessmentDate = DataConvert.ToDateTime(ktbDate.Text),
                NextDate = DataConvert.ToDateTime(ktbNextDate.Text),
                EmployeeId = DataConvert.ToInt64(ktbEmployee.SelectedValue),
                PhysicalAssessmentType = 2,
                PhysicalAssessmentVersion = 1,
                PhysicalAssessmentData = Data
            }.Update();

            RefreshRow(InputDataRow);
            HideMessage();
            ktbDate.Focus();
        }

        /// <summary>
        /// Clear input fields
        /// </summary>
        public void ClearFields()
        {
            ktbDate.Text = DateTime.Now.ToString("dd/MM/yyyy");
            // AddMonths keeps the day when it can and otherwise uses the last day of the target
            // month.
            ktbNextDate.Text = DateTime.Now.AddMonths(3).ToString("dd/MM/yyyy");
            Data = null;


        }

        public long PupilId { get; set; }


        private void btnFileAttach_Click(object sender, EventArgs e)
        {
            // The dialog is disposed when the block ends; on Cancel, Data keeps its previous
            // bytes.
            using (OpenFileDialog arqSelecionado = new OpenFileDialog())
            {
                arqSelecionado.Title = "Selecione o Arquivo ...";
                arqSelecionado.Filter = "Arquivos PDF|*.pdf";

                //Processa o evento
                if (arqSelecionado.ShowDialog() == DialogResult.OK)
                {
                    // The whole file is read into memory and replaces any earlier attachment;
                    // nothing is saved until confirm.
                    Data = File.ReadAllBytes(arqSelecionado.FileName);
                }
            }
        }
    }
}
