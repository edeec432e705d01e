using System;
using System.ComponentModel;
using System.Data;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.SubSections;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Sections.SubSections
{
    /// <summary>
    /// Tabela de Parâmetros da Catraca ?
    /// </summary>
    public class TurnstileParameterSubTableControl : SubTableControl
    {
        

        #region Private Fields

        private IContainer components;

        #endregion
        #region Public Constructor

        /// <summary>
        /// Construtor padrão para o controle/tabela ?
        /// </summary>
        public TurnstileParameterSubTableControl()
        {
            // Construtor gerado pelo form
            InitializeComponent();

            // Adiciona as colunas
            AddColumn("NAME", "Nome", null, 300);
            AddColumn("VAL", "Valor", null, 309);
        }
             


        #endregion

        #region Protected Overridden SubTableControl Methods

        /// <summary>
        /// Solicita a atualização dos dados da tabela ?
        /// </summary>
        protected override void OnRefreshTableRequest(string filter, DataRow row)
        {
            // Without a parent row the table is not refilled and keeps its previous contents.
            if (row != null)
            {
                // Lists only the parameters of the turnstile whose ID is in the parent row,
                // narrowed by the filter text.
                FillTable(TurnstileParameter.SelectToGridView(filter, Convert.ToInt64(row["ID"])));
            }
        }

        #endregion

        #region Interface Impl.System.IDisposable
        /// <summary>
        /// Dispose() chama este método no interesse de um objeto para liberar seus recursos. Processar ?
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        #region Component Designer
        /// <summary>
        /// Método exigido pelo designer
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TurnstileParameterSubTableControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.IsInsertVisible = false;
            this.IsRemoveVisible = false;
            this.Name = "TurnstileParameterSubTableControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// The table is read-only: the insert and remove buttons are hidden in InitializeComponent,
        /// and insert and change do nothing.
        /// </summary>
        protected override void OnInsertRecord()
        {
            
        }

        protected override void OnChangeRecord(DataRow row)
        {
            
        }


        #endregion

        /// <summary>
        /// An empty array means no row is removed.
        /// </summary>
        protected override DataRow[] OnRemoveRecord(DataRow[] rows)
        {
            return new DataRow[0];
        }

    }
}
