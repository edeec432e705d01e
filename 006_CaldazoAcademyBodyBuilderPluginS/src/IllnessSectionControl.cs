/*
 * Shows the anamnesis questions as a table section with a filter, an edit panel and a collapsible
 * sub-table of answers. Selecting a row passes that DataRow to both the edit control and the
 * answers sub-table, and clearing the selection detaches both. Refreshing a row re-reads it
 * through Illness, and removal deletes by id after the user confirms.
 */
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Inputs;
using TalnoZa;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections
{
    [PermissionRequired("Musculação\\Anamnese\\Visualizar Seção")]
    public class IllnessSectionControl : TableSectionControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageListIcon;
        private TalnoZa.MotionHiddenContainer mhcIllnessAnswer;
        private Filters.IllnessFilterControl mobjFilter = new Sections.Filters.IllnessFilterControl();
        private Inputs.IllnessInputControl mobjEditControl = new Inputs.IllnessInputControl();
        private SubSections.IllnessAnswerSubTableControl mobjIllnessAnswerControl = new SubSections.IllnessAnswerSubTableControl();

        public IllnessSectionControl()
        {
            InitializeComponent();

            // This is a separate instance from mobjEditControl, so this input and the edit panel
            // keep independent state.
            this.AddInput("Dados de Anamnese", new Inputs.IllnessInputControl());
            TabSelected = 0;
            FilterControl = mobjFilter;
            ConfigGridHeaders();

            mobjEditControl.InputRole = InputControl.InputRoles.Edit;
            // The role must be Edit before the control is sized and later assigned as EditControl
            // on row selection.
            AdjustEditBounds(mobjEditControl);

            mhcIllnessAnswer.InnerControl = mobjIllnessAnswerControl;
            RefreshTable();
        }

        private void ConfigGridHeaders()
        {
            AddColumnField("Question", "Pergunta", 609);
            SetImageIcon(this.imageListIcon);
        }

        protected override int OnTableUpdateRequest(int offset, int length, bool hasFilter)
        {
            // Offset and length are ignored, so the whole filtered result loads at once; without a
            // filter an empty string is passed.
            FillTable(Illness.SelectToGridView(hasFilter ? mobjFilter.FilterText : string.Empty), false);

            return -1;
        }

        public override void OnRowUpdateRequest(DataRow oldDataRow)
        {
            // Reloads the row through Illness, swaps it into the grid and gives the fresh row to
            // the edit control so it shows current values.
            var vobjDataRow = Illness.SelectRow(oldDataRow);
            UpdateRow(oldDataRow, vobjDataRow);
            mobjEditControl.InputDataRow = vobjDataRow;
        }

        protected override void OnRowSelectionChanged(DataRow dataRow)
        {
            // A null row means no selection.
            if (dataRow != null)
            {
                EditControl = mobjEditControl;
                EditControl.InputDataRow = dataRow;
                mobjIllnessAnswerControl.Row = dataRow;
            }
            else
            {
                mobjIllnessAnswerControl.Row = null;
                EditControl = null;
            }
        }

        protected override bool OnRowRemoved(DataRow dataRow)
        {
            // A null row or any answer other than Yes returns false without deleting.
            if (dataRow != null && MessageBox.Show(this, string.Format("Você deseja remover o dado de anamnese '{0}'?",
                dataRow["question"]), "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                new Illness(Convert.ToInt64(dataRow["id"])).Delete();
                return true;
            }

            return false;
        }

        protected override void Dispose(bool disposing)
        {
            // Components is created in InitializeComponent, so it is null only if disposal happens
            // before that runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IllnessSectionControl));
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.mhcIllnessAnswer = new TalnoZa.MotionHiddenContainer();
            this.pnlInputsArea.SuspendLayout();
            this.pnlUserArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // hdHeader
            // 
            this.hdHeader.Description = "Nesta seção você pode visualizar, inserir, alterar ou remover os dados de anamne" +
    "se.";
            this.hdHeader.Image = global::Caldazo.Academy.BodyBuilderPlugin.Properties.Resources.illness_48;
            this.hdHeader.Title = "Dados de anamnese";
            // 
            // mhcFilter
            // 
            this.mhcFilter.Location = new System.Drawing.Point(0, 133);
            // 
            // dlvTable
            // 
            this.dlvTable.Location = new System.Drawing.Point(0, 180);
            this.dlvTable.Size = new System.Drawing.Size(465, 206);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(0, 154);
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.mhcIllnessAnswer);
            this.pnlUserArea.Controls.SetChildIndex(this.pnlInputsArea, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcInsert, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcEdit, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcIllnessAnswer, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcFilter, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.panel2, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.dlvTable, 0);
            // 
            // imageListIcon
            // 
            this.imageListIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon.ImageStream")));
            this.imageListIcon.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcon.Images.SetKeyName(0, "");
            // 
            // mhcIllnessAnswer
            // 
            this.mhcIllnessAnswer.Caption = "Respostas";
            this.mhcIllnessAnswer.Dock = System.Windows.Forms.DockStyle.Top;
            this.mhcIllnessAnswer.Expanded = false;
            this.mhcIllnessAnswer.InnerControl = null;
            this.mhcIllnessAnswer.Location = new System.Drawing.Point(0, 113);
            this.mhcIllnessAnswer.Name = "mhcIllnessAnswer";
            this.mhcIllnessAnswer.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.mhcIllnessAnswer.Size = new System.Drawing.Size(465, 20);
            this.mhcIllnessAnswer.TabIndex = 9;
            // 
            // IllnessSectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Image = global::Caldazo.Academy.BodyBuilderPlugin.Properties.Resources.illness_32;
            this.Name = "IllnessSectionControl";
            this.pnlInputsArea.ResumeLayout(false);
            this.pnlUserArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
