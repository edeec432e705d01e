using System;
using System.Data;
using Caldazo.Academy.BodyBuilderPlugin.Util;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.SubSections;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.SubSections
{
    /// <summary>
    /// The exercises of the pre-elaborated training selected in the owning section (Row), training
    /// by training, coloured per training as in the workout sheet. They are changed in the sheet
    /// dialog ("Inserir ou Alterar Exercícios do Treino"), so the list offers no insert, change or
    /// remove of its own.
    /// </summary>
    public class RelExerciseTrainingSubTableControl : SubTableControl
    {
        private readonly TrainingColors _colors = new TrainingColors();
        private System.ComponentModel.IContainer components;

        public RelExerciseTrainingSubTableControl()
        {
            InitializeComponent();

            AddColumn("TRAINING_NAME", "Treino", null, 60);
            AddColumn("EXERCISE_ORDER", "Ordem", null, 50);
            AddColumn("EXERCISE_NAME", "Exercício", null, 220);
            AddColumn("GROUP_NAME", "Grupo", null, 120);
            AddColumn("EXERCISE_REPEAT", "Séries", null, 100);
            AddColumn("EXERCISE_LOAD", "Cargas", null, 100);
            AddColumn("EQUIPMENT_NAME", "Equipamento", null, 120);

            IsInsertVisible = false;
            IsChangeVisible = false;
            IsRemoveVisible = false;
        }

        protected override void OnRefreshTableRequest(string filter, DataRow row)
        {
            if (row != null)
            {
                _colors.Reset();
                FillTable(Fiche.SelectToGridView(filter, Convert.ToInt64(row["ID"]), -1));
            }
        }

        protected override void OnItemFill(System.Windows.Forms.ListViewItem item, DataRow row)
        {
            item.ForeColor = _colors.GetColor(row["TRAINING_NAME"].ToString());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
