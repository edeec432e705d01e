using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Caldazo.Academy.BoutiquePlugin.Interactions.Inputs;
using Caldazo.Academy.BoutiquePlugin.Models;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Interaction.Lib.Containers;
using TalnoZa.Patterns;

namespace Caldazo.Academy.BoutiquePlugin.Sections.Dialogs
{
    /// <summary>
    /// Lançamento de movimentações de estoque: cada lançamento da folha (produto e quantidade,
    /// negativa para saída) soma a quantidade ao estoque do produto e grava o histórico, tudo numa
    /// só transação, em nome do funcionário autenticado. Fecha com OK quando algo foi lançado.
    /// </summary>
    public class DlgProductMovimentations : Form
    {
        private Panel pnlHeader;
        private Label lbTitle;
        private Label lbTitleDescription;
        private InteractionQueueContainer queueContainer;
        private ProductMovimentationInputControl _movimentations;

        public DlgProductMovimentations()
        {
            InitializeComponent();

            _movimentations = new ProductMovimentationInputControl();
            queueContainer.InteractionQueue = _movimentations;
            // Confirm posts the entries and Cancel closes, both from the sheet's own buttons.
            _movimentations.Confirm += OnConfirm;
            _movimentations.Cancel += OnCancel;
        }

        /// <summary>
        /// Lançamentos preenchidos, não removidos e com quantidade diferente de zero.
        /// </summary>
        private ProductMovimentationModel[] Movimentations
        {
            get
            {
                // The model is rebuilt from the sheet on every read, so it reflects the entries as
                // they are at confirm time.
                var model = _movimentations.BuildModel<MovimentationsModel>();
                return (model.ProductMovimentation ?? new ProductMovimentationModel[0])
                    .Where(m => m != null && !m.IsDeleted && m.ProductId > 0 && m.Quantity != 0)
                    .ToArray();
            }
        }

        private void OnConfirm(object sender, EventArgs e)
        {
            // Só os lançamentos confirmados no editor (Enter) entram.
            var movimentations = Movimentations;
            // With nothing to post the dialog warns and stays open.
            if (movimentations.Length == 0)
            {
                MessageBox.Show(this, "Nenhum produto foi lançado.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            var connection = IntelliConnection.GetFreeConnection();
            // All entries share one transaction: if any AddQuantity throws, everything is rolled
            // back and no stock changes.
            var transaction = connection.Connection.BeginTransaction();
            try
            {
                // Every entry is posted in the name of the same employee, read once.
                var employeeId = SingletonPattern<LastAuthenticatedPerson>.Instance.EmployeeId;
                foreach (var movimentation in movimentations)
                {
                    Product.AddQuantity(movimentation.ProductId, movimentation.Quantity, 0, employeeId, transaction);
                }
                transaction.Commit();
            }
            catch (Exception)
            {
                transaction.Rollback();
                MessageBox.Show(this, "Não foi possível lançar as movimentações.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returning here leaves the dialog open for another try; the finally block still
                // frees the connection.
                return;
            }
            finally
            {
                connection.Free();
            }

            // Reached only after the commit, so OK means every entry was posted.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void OnCancel(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lbTitleDescription = new System.Windows.Forms.Label();
            this.lbTitle = new System.Windows.Forms.Label();
            this.queueContainer = new Caldazo.Interaction.Lib.Containers.InteractionQueueContainer();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.White;
            this.pnlHeader.Controls.Add(this.lbTitleDescription);
            this.pnlHeader.Controls.Add(this.lbTitle);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(700, 56);
            this.pnlHeader.TabIndex = 0;
            // 
            // lbTitle
            // 
            this.lbTitle.AutoSize = true;
            this.lbTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTitle.Location = new System.Drawing.Point(24, 9);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(160, 13);
            this.lbTitle.TabIndex = 0;
            this.lbTitle.Text = "Movimentações de Produtos";
            // 
            // lbTitleDescription
            // 
            this.lbTitleDescription.Location = new System.Drawing.Point(24, 26);
            this.lbTitleDescription.Name = "lbTitleDescription";
            this.lbTitleDescription.Size = new System.Drawing.Size(640, 18);
            this.lbTitleDescription.TabIndex = 1;
            this.lbTitleDescription.Text = "Lance as entradas (quantidade positiva) e saídas (quantidade negativa) de produtos do estoque.";
            // 
            // queueContainer
            // 
            this.queueContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.queueContainer.Location = new System.Drawing.Point(0, 56);
            this.queueContainer.Name = "queueContainer";
            this.queueContainer.Size = new System.Drawing.Size(700, 444);
            this.queueContainer.TabIndex = 1;
            // 
            // DlgProductMovimentations
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 500);
            this.Controls.Add(this.queueContainer);
            this.Controls.Add(this.pnlHeader);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimizeBox = false;
            this.Name = "DlgProductMovimentations";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Lançar movimentações";
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
