/*
 * Sets the plan section's header, icons and a collapsed product-details container docked at the
 * top of the user area. Each SetChildIndex call moves one child to index 0, which leaves the table
 * at index 0 and the inputs area at index 6. WinForms docks from the highest index down, so this
 * order fixes where the product container stacks among the inherited panels.
 */
namespace Caldazo.Academy.FinancesPlugin.Sections
{
    partial class SchemeFidelitySectionControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ImageList imageListIcon;
        /// <summary>
        /// Starts with no inner control; the section constructor fills it with the product
        /// subtable.
        /// </summary>
        private TalnoZa.MotionHiddenContainer mhcSchemeProducts;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SchemeFidelitySectionControl));
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.mhcSchemeProducts = new TalnoZa.MotionHiddenContainer();
            this.pnlInputsArea.SuspendLayout();
            this.pnlUserArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // hdHeader
            // 
            this.hdHeader.Description = "Nesta seção você pode visualizar, inserir, alterar ou remover os planos  oferecid" +
                "os  em sua academia.";
            this.hdHeader.Image = global::Caldazo.Academy.FinancesPlugin.Properties.Resources.plan_48;
            this.hdHeader.Title = "Fidelidade dos Planos";
            // 
            // mhcSchemeProducts
            // 
            this.mhcSchemeProducts.Caption = "Detalhes dos Produtos";
            this.mhcSchemeProducts.Dock = System.Windows.Forms.DockStyle.Top;
            this.mhcSchemeProducts.Expanded = false;
            this.mhcSchemeProducts.InnerControl = null;
            this.mhcSchemeProducts.Location = new System.Drawing.Point(0, 113);
            this.mhcSchemeProducts.Name = "mhcScheme";
            this.mhcSchemeProducts.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.mhcSchemeProducts.Size = new System.Drawing.Size(868, 20);
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.AutoScrollMinSize = new System.Drawing.Size(465, 420);
            this.pnlUserArea.Controls.Add(this.mhcSchemeProducts);
            this.pnlUserArea.Size = new System.Drawing.Size(885, 386);
            this.pnlUserArea.Controls.SetChildIndex(this.pnlInputsArea, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcInsert, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcEdit, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcSchemeProducts, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcFilter, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.panel2, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.dlvTable, 0);
            // 
            // imageListIcon
            // 
            this.imageListIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon.ImageStream")));
            this.imageListIcon.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcon.Images.SetKeyName(0, "plan-16.png");
            // 
            // SchemeFidelitySectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Image = global::Caldazo.Academy.FinancesPlugin.Properties.Resources.plan_32;
            this.Name = "SchemeFidelitySectionControl";
            this.pnlInputsArea.ResumeLayout(false);
            this.pnlUserArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
