using System;
using System.Windows.Forms;
using System.ComponentModel;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.CardiorespiratoryGroup.TestingEfforts;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.Shared;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.TestingEfforts
{
  public class SeatHeightEditor : GeneralPhysicalEditor
  {
    /// <summary>
    /// Variável de designer necessária.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.Label label1;
    private TalnoZa.KurupiText.KurupiTextBox ktbSeatHeight;

    public SeatHeightEditor()
    {
      InitializeComponent();
      InitializeBinder();
    }

    private void InitializeBinder()
    {
      var binder = this.CreateBinder<StressTestModel>();

      binder.Bind(this.ktbSeatHeight)
          .OnLoad((box, model) => box.Text = Convert.ToString(model.SeatHeight))
          .OnSave((box, model) => model.SeatHeight = Convert.ToDecimal(box.Text))
          .Validate(box => { decimal value; return decimal.TryParse(box.Text, out value); }, "Digite a altura do banco (cm)!");
    }

    protected override void OnCleanup()
    {
      this.ktbSeatHeight.ClearSelection();
    }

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
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.label1 = new System.Windows.Forms.Label();
      this.ktbSeatHeight = new TalnoZa.KurupiText.KurupiTextBox();
      this.pnlInternalContent.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnlInternalContent
      // 
      this.pnlInternalContent.Controls.Add(this.tableLayoutPanel1);
      this.pnlInternalContent.Size = new System.Drawing.Size(902, 48);
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.ColumnCount = 1;
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.ktbSeatHeight, 0, 1);
      this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(9, 4, 4, 4);
      this.tableLayoutPanel1.RowCount = 2;
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel1.Size = new System.Drawing.Size(902, 48);
      this.tableLayoutPanel1.TabIndex = 3;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(12, 4);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(154, 13);
      this.label1.TabIndex = 1;
      this.label1.Text = "Qual é a altura do banco (cm)?";
      // 
      // ktbSeatHeight
      // 
      this.ktbSeatHeight.Blocked = false;
      this.ktbSeatHeight.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
      this.ktbSeatHeight.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ktbSeatHeight.DontProcessValidating = false;
      this.ktbSeatHeight.DontValidate = false;
      this.ktbSeatHeight.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
      this.ktbSeatHeight.IsDigits = false;
      this.ktbSeatHeight.IsDropDown = false;
      this.ktbSeatHeight.IsFloat = false;
      this.ktbSeatHeight.Location = new System.Drawing.Point(12, 20);
      this.ktbSeatHeight.MaxTextLength = 2147483647;
      this.ktbSeatHeight.Name = "ktbSeatHeight";
      this.ktbSeatHeight.SelectedItem = null;
      this.ktbSeatHeight.ShowPopDown = true;
      this.ktbSeatHeight.Size = new System.Drawing.Size(883, 21);
      this.ktbSeatHeight.TabIndex = 0;
      // 
      // SeatHeightEditor
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.Name = "SeatHeightEditor";
      this.Size = new System.Drawing.Size(904, 115);
      this.pnlInternalContent.ResumeLayout(false);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion
  }
}
