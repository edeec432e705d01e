/*
 * Sub-table of one pupil's physical assessments. Each refresh stores the pupil id from the given
 * row and loads the list asynchronously through PhysicalAssessment.SelectToGridViewPupil.
 * Assessments of types 1 or 3 are created, edited and printed through DlgPhysicalAssessment and
 * DlgPhysicalAssessmentReport. Other types are edited in ImportedAssessmentInputControl and
 * printed by writing their stored bytes to a temporary PDF. Changes are shown by calling
 * RefreshTable after each dialog.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections.SubSections;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment;
using Caldazo.Academy.Lib.DataObjects;
using System.Data;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System.Diagnostics;
using Caldazo.Academy.Lib.Util;
using System.IO;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Sections.Dialogs;
using System.Linq.Expressions;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using TalnoZa.Patterns;
using ElleFen.Assessments;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.Sections.SubSections
{
    public partial class AssessmentSubTableControl : SubTableControl
    {
        /// <summary>
        /// Zero until a pupil row has been loaded; insert and edit do nothing while it is zero.
        /// </summary>
        private long _pupilId = 0;
        /// <summary>
        /// Created on first use and reused for later inserts and edits.
        /// </summary>
        private DlgPhysicalAssessment _dlgPhysicalAssessment = null;

        public AssessmentSubTableControl()
        {
            InitializeComponent();

            this.AddColumn("ID", "Código", null, 70);
            this.AddColumn("PHYSICAL_ASSESSMENT_DATE", "Data da Avaliação", "{0:dd/MM/yyyy}", 120);

            this.AddColumn("NEXT_DATE", "Próxima Avaliação", "{0:dd/MM/yyyy}", 120);
            this.AddColumn("EMPLOYEE_NAME", "Avaliador", "", 300);
            this.AddColumn("PHYSICAL_ASSESSMENT_TYPE", "Tipo", "", 100);

            var printButton = new ToolStripButton("Imprimir", Properties.Resources.report_32);
            this.InsertToolItem(2, printButton);
            printButton.Click += TsbButtonPrintAssessmentClick;

            var importButton = new ToolStripButton("Importar");
            this.InsertToolItem(3, importButton);
            importButton.Click += TsbButtonImportAssessmentClick;

            var compareButton = new ToolStripButton("Comparar Avaliações");
            this.InsertToolItem(4, compareButton);
            compareButton.Click += TsbButtonCompareAssessmentClick;

            // Each RemoveAt shifts the later items down, so these four calls remove the items that
            // sat at indexes 6 through 9, counting the three buttons inserted above.
            tsSubTable.Items.RemoveAt(6);
            tsSubTable.Items.RemoveAt(6);
            tsSubTable.Items.RemoveAt(6);
            tsSubTable.Items.RemoveAt(6);
        }


        private void TsbButtonCompareAssessmentClick(object sender, EventArgs e)
        {
            // The pupil id is read from the current Row rather than from _pupilId.
            var compareReport = new CompareAssessmentsDlg() { PupilId = DataConvert.ToInt64(Row["id"], 0) };
            compareReport.Show();
        }

        private void TsbButtonImportAssessmentClick(object sender, EventArgs e)
        {
                using (DlgFastInputControlContainer dlg = new DlgFastInputControlContainer())
                {
                    dlg.Text = "Importar uma avaliação física...";
                    dlg.Description = "Os campos em negrito são de preenchimento obrigatório.";

                    var import = new ImportedAssessmentInputControl()
                    {
                        InputRole = InputControl.InputRoles.Insert,
                        PupilId = _pupilId
                    };
                    dlg.InnerControl = import;
                    dlg.ShowDialog(this);
                }

                // Reloads the list after the dialog closes, whatever the user chose.
                this.RefreshTable();
        }

        private void TsbButtonPrintAssessmentClick(object sender, EventArgs e)
        {
            var selectedRow = this.GetSelectedRow();

            if (selectedRow != null)
            {
                var assess = new Lib.DataObjects.PhysicalAssessment(DataConvert.ToInt64(selectedRow["ID"], 0));

                // Types 1 and 3 have a report dialog; every other type stores a document as bytes.
                if (assess.PhysicalAssessmentType.Equals(1) || assess.PhysicalAssessmentType.Equals(3))
                {
                    DlgPhysicalAssessmentReport rep = new DlgPhysicalAssessmentReport(Convert.ToInt64(selectedRow["ID"]));
                    rep.ShowDialog();
                }
                else
                {
                    TempFile file = new TempFile();

                    // The ".pdf" suffix is added so that Process.Start opens the file with the
                    // program registered for PDFs.
                    File.WriteAllBytes(file.Filename + ".pdf", assess.PhysicalAssessmentData);

                    Process.Start(file.Filename + ".pdf");
                }

            }
        }

        protected override void OnRefreshTableRequest(string filter, System.Data.DataRow row)
        {
            if (row != null)
            {
                // With a null row nothing is reloaded, and _pupilId keeps its previous value.
                _pupilId = Convert.ToInt64(row["ID"]);
                this.OnAsyncRefreshTableRequest(filter, row);
            }
        }

        

        protected override object AsyncLoadData(AsyncFillTableObject sysncObject)
        {    
            // Uses the ID from the row carried by the async request, not the _pupilId field.
            return PhysicalAssessment.SelectToGridViewPupil(sysncObject.Filter, Convert.ToInt64(sysncObject.Row["ID"]));           
        }

        protected override void OnInsertRecord()
        {
            if (_pupilId != 0)
            {
                if (_dlgPhysicalAssessment == null)
                    _dlgPhysicalAssessment = new DlgPhysicalAssessment();

                _dlgPhysicalAssessment.PupilId = Convert.ToInt64(_pupilId);
                // An id of 0 opens the dialog for a new assessment.
                _dlgPhysicalAssessment.PhysicalAssessmentId = 0;

                _dlgPhysicalAssessment.ShowPhysicalAssessment();

                this.RefreshTable();
            }
        }

        protected override void OnChangeRecord(System.Data.DataRow row)
        {
            // Works on the grid's selected row; the row parameter is not used.
            var dataRow = this.GetSelectedRow();

            if (dataRow != null && _pupilId != 0)
            {
                var assess = new Lib.DataObjects.PhysicalAssessment(DataConvert.ToInt64(dataRow["ID"], 0));

                if (assess.PhysicalAssessmentType.Equals(1) || assess.PhysicalAssessmentType.Equals(3))
                {
                    if (_dlgPhysicalAssessment == null)
                        _dlgPhysicalAssessment = new DlgPhysicalAssessment();

                    _dlgPhysicalAssessment.PupilId = Convert.ToInt64(_pupilId);
                    _dlgPhysicalAssessment.PhysicalAssessmentId = Convert.ToInt64(dataRow["ID"]);

                    _dlgPhysicalAssessment.ShowPhysicalAssessment();

                    this.RefreshTable();
                }

                else
                {
                    using (DlgFastInputControlContainer dlg = new DlgFastInputControlContainer())
                    {
                        dlg.Text = "Importar uma avaliação física...";
                        dlg.Description = "Os campos em negrito são de preenchimento obrigatório.";

                        // Edit together with Insert lets the imported-assessment form change the
                        // existing row.
                        var import = new ImportedAssessmentInputControl()
                        {
                            InputRole = InputControl.InputRoles.Edit | InputControl.InputRoles.Insert,
                            InputDataRow = dataRow,
                            PupilId = _pupilId
                        };
                        dlg.InnerControl = import;
                        dlg.ShowDialog(this);
                    }
                } 
            }
        }

        protected override System.Data.DataRow[] OnRemoveRecord(System.Data.DataRow[] rows)
        {
            var dataRow = this.GetSelectedRow();

            if (dataRow != null)
            {
                if (MessageBox.Show(this, "Deseja remover a avaliação física selecionada do aluno?", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    var assess = new Lib.DataObjects.PhysicalAssessment(Convert.ToInt64(dataRow["ID"]));
                    assess.Delete();
                    this.RefreshTable();
                }
            }

            // The removal shows up through RefreshTable; the returned array is always empty,
            // whether or not anything was deleted.
            return new DataRow[] {};
        }


        protected override void OnItemFill(ListViewItem item, DataRow row)
        {
            short type = DataConvert.ToInt16(row["Physical_Assessment_Type"], 0);

            // A type of 0, including a null read as 0, keeps the raw cell text; positive types
            // show their enum description.
            if (type > 0)
            {
                item.SubItems["PHYSICAL_ASSESSMENT_TYPE"].Text = ((Lib.EnumsUtil.EnumPhysicalAssessmentType)type).GetDescription();                
            }
        }
    }
}
