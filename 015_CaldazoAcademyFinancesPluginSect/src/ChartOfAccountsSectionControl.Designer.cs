using System.ComponentModel;
using System.Windows.Forms;
using Caldazo.Academy.FinancesPlugin.Properties;
using Caldazo.Academy.Lib.Sections;

namespace Caldazo.Academy.FinancesPlugin.Sections
{
    partial class ChartOfAccountsSectionControl
    {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private IContainer components;
        private ImageList imageListIcon;

        /// <summary> 
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Designer de Componentes

        /// <summary> 
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartOfAccountsSectionControl));
            imageListIcon = new System.Windows.Forms.ImageList(components);
            pnlInputsArea.SuspendLayout();
            pnlUserArea.SuspendLayout();
            SuspendLayout();
            //
            // hdHeader
            //
            hdHeader.Description = "Nesta seção você pode visualizar, inserir, alterar ou remover os planos de contas.";
            hdHeader.Image = Resources.chartofaccounts_48;
            hdHeader.Title = "Planos de Contas";
            //
            // imageListIcon
            //
            imageListIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon.ImageStream")));
            imageListIcon.TransparentColor = System.Drawing.Color.Transparent;
            imageListIcon.Images.SetKeyName(0, "goal-16.png");
            //
            // ChartOfAccountsSectionControl
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            Image = Resources.chartofaccounts_321;
            Name = "ChartOfAccountsSectionControl";
            pnlInputsArea.ResumeLayout(false);
            pnlUserArea.ResumeLayout(false);
            ResumeLayout(false);
        }


        #endregion
    }
}
