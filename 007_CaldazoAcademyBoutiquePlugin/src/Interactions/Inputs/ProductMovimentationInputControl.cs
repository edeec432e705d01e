using Caldazo.Academy.BoutiquePlugin.Interactions.Editors;
using Caldazo.Academy.BoutiquePlugin.Interactions.Items;
using Caldazo.Academy.BoutiquePlugin.Models;
using Caldazo.Interaction.Lib.Interaction.Queues;

namespace Caldazo.Academy.BoutiquePlugin.Interactions.Inputs
{
    /// <summary>
    /// Folha de lançamentos de produtos: um item por produto movimentado
    /// (MovimentationsModel.ProductMovimentation), editado por ProductMovimentationEditor.
    /// </summary>
    public class ProductMovimentationInputControl : PaperInteractionQueue
    {
        private System.ComponentModel.IContainer components;

        public ProductMovimentationInputControl()
        {
            InitializeComponent();
        }

        protected override void ConfigItems()
        {
            // The only kind of line on the sheet is one product entry, edited with
            // ProductMovimentationEditor.
            AddItem<ProductMovimentationEditor, ProductMovimentationItem>("ProductMovimentation");
        }

        /// <summary>
        /// Only null gets the blank entry; an empty array goes to the base unchanged.
        /// </summary>
        public override void LoadModels(object[] models = null)
        {
            // Sem modelos, a folha começa com um lançamento em branco.
            if (models != null) base.LoadModels(models);
            else LoadModel(new MovimentationsModel());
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
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
