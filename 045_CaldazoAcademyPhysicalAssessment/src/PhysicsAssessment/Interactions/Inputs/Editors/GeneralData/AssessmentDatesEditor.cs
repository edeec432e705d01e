/*
 * Edits the assessment date and the reassessment date of an AssessmentDatesModel through two
 * masked text boxes placed side by side in the shared editor frame. The constructor creates the
 * controls, runs an empty InitialLoad and then binds each box to its model property. On load each
 * date is written as day, month and four-digit year, which fills the 00/00/0000 mask exactly. On
 * save the box text is turned back into a DateTime with DataConvert.ToDateTime. No validation rule
 * is registered, so any text the mask accepts reaches the converter.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.GeneralData;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.Shared;
using Caldazo.Interaction.Lib.Interaction.Editors.Bind;
using TalnoZa.KurupiText;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.GeneralData
{
	public class AssessmentDatesEditor : GeneralPhysicalEditor
	{
		#region [ Properties ]

		private IContainer components;
		private TableLayoutPanel tableLayoutPanel1;
		private Label label1;
		private KurupiTextBox ktbNextAssessmentDate;
		private KurupiTextBox ktbAssessmentDate;
		private Label label2;

		#endregion

		#region [ Constructor ]

		public AssessmentDatesEditor()
		{
			InitializeComponent();
			InitialLoad();
			InitializeBinder();
		}

		#endregion

		#region [ Methods ]

		#region [ Binder ]

		private void InitializeBinder()
		{
			BindHelper<AssessmentDatesModel> binder = CreateBinder<AssessmentDatesModel>();

			binder.Bind(ktbNextAssessmentDate)
				.OnLoad(
					(box, model) =>
					{
						// A two-digit day and month plus a four-digit year give ten characters,
						// matching the mask set on the box.
						box.Text = model.NextAssessmentDate.ToString("dd/MM/yyyy");
					})
				.OnSave(
					(box, model) =>
					{
						model.NextAssessmentDate = DataConvert.ToDateTime(box.Text);
					});
			binder.Bind(ktbAssessmentDate)
				.OnLoad(
					(box, model) =>
					{
						box.Text = model.AssessmentDate.ToString("dd/MM/yyyy");
					})
				.OnSave(
					(box, model) =>
					{
						model.AssessmentDate = DataConvert.ToDateTime(box.Text);
					});
		}

		#endregion

		#region Overrides of GeneralPhysicalEditor

		/// <summary>
		/// Método chamado pelo Interation Engine quando a interação é fechada
		/// Utilizar para sobrescrita (sem necessitar de base.OnCleanup();)
		/// </summary>
		protected override void OnCleanup()
		{
			ktbNextAssessmentDate.ClearSelection();
		}

		#endregion

		#region [ Inicialização Componentes ]

		/// <summary>
		/// Inicialização dos componentes GUI
		/// </summary>
		protected void InitialLoad()
		{
		}

		#endregion

		#endregion

		#region [ Designer ]

		/// <summary>
		/// Releases the designer container only on an explicit dispose, then passes the call to the
		/// base editor.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			tableLayoutPanel1 = new TableLayoutPanel();
			ktbAssessmentDate = new KurupiTextBox();
			ktbNextAssessmentDate = new KurupiTextBox();
			label1 = new Label();
			label2 = new Label();
			pnlInternalContent.SuspendLayout();
			tableLayoutPanel1.SuspendLayout();
			SuspendLayout();
			// 
			// pnlInternalContent
			// 
			pnlInternalContent.Controls.Add(tableLayoutPanel1);
			pnlInternalContent.Size = new Size(902, 50);
			// 
			// tableLayoutPanel1
			// 
			tableLayoutPanel1.ColumnCount = 3;
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanel1.Controls.Add(ktbAssessmentDate, 0, 1);
			tableLayoutPanel1.Controls.Add(ktbNextAssessmentDate, 1, 1);
			tableLayoutPanel1.Controls.Add(label1, 0, 0);
			tableLayoutPanel1.Controls.Add(label2, 1, 0);
			tableLayoutPanel1.Dock = DockStyle.Top;
			tableLayoutPanel1.Location = new Point(0, 0);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.Padding = new Padding(9, 4, 4, 4);
			tableLayoutPanel1.RowCount = 2;
			tableLayoutPanel1.RowStyles.Add(new RowStyle());
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanel1.Size = new Size(902, 48);
			tableLayoutPanel1.TabIndex = 1;
			// 
			// ktbAssessmentDate
			// 
			ktbAssessmentDate.Blocked = false;
			ktbAssessmentDate.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Simple;
			ktbAssessmentDate.Dock = DockStyle.Fill;
			ktbAssessmentDate.DontProcessValidating = false;
			ktbAssessmentDate.DontValidate = false;
			ktbAssessmentDate.InputType = KurupiTextBox.InputTypes.String;
			ktbAssessmentDate.IsDigits = false;
			ktbAssessmentDate.IsDropDown = false;
			ktbAssessmentDate.IsFloat = false;
			ktbAssessmentDate.Location = new Point(12, 20);
			ktbAssessmentDate.Mask = "00/00/0000";
			ktbAssessmentDate.MaxTextLength = int.MaxValue;
			ktbAssessmentDate.Name = "ktbAssessmentDate";
			ktbAssessmentDate.PopupTimeout = 1000;
			ktbAssessmentDate.SelectedItem = null;
			ktbAssessmentDate.ShowPopDown = true;
			ktbAssessmentDate.ShowPopupOnEnter = true;
			ktbAssessmentDate.Size = new Size(94, 21);
			ktbAssessmentDate.TabIndex = 0;
			ktbAssessmentDate.UseItemsAsHeader = false;
			// 
			// ktbNextAssessmentDate
			// 
			ktbNextAssessmentDate.Blocked = false;
			ktbNextAssessmentDate.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Simple;
			ktbNextAssessmentDate.Dock = DockStyle.Fill;
			ktbNextAssessmentDate.DontProcessValidating = false;
			ktbNextAssessmentDate.DontValidate = false;
			ktbNextAssessmentDate.InputType = KurupiTextBox.InputTypes.String;
			ktbNextAssessmentDate.IsDigits = false;
			ktbNextAssessmentDate.IsDropDown = false;
			ktbNextAssessmentDate.IsFloat = false;
			ktbNextAssessmentDate.Location = new Point(112, 20);
			ktbNextAssessmentDate.Mask = "00/00/0000";
			ktbNextAssessmentDate.MaxTextLength = int.MaxValue;
			ktbNextAssessmentDate.Name = "ktbNextAssessmentDate";
			ktbNextAssessmentDate.PopupTimeout = 1000;
			ktbNextAssessmentDate.SelectedItem = null;
			ktbNextAssessmentDate.ShowPopDown = true;
			ktbNextAssessmentDate.ShowPopupOnEnter = true;
			ktbNextAssessmentDate.Size = new Size(94, 21);
			ktbNextAssessmentDate.TabIndex = 1;
			ktbNextAssessmentDate.UseItemsAsHeader = false;
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new Point(12, 4);
			label1.Name = "label1";
			label1.Size = new Size(53, 13);
			label1.TabIndex = 1;
			label1.Text = "Avaliação";
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new Point(112, 4);
			label2.Name = "label2";
			label2.Size = new Size(65, 13);
			label2.TabIndex = 3;
			label2.Text = "Reavaliação";
			// 
			// AssessmentDatesEditor
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			Name = "AssessmentDatesEditor";
			Size = new Size(904, 117);
			pnlInternalContent.ResumeLayout(false);
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			ResumeLayout(false);
		}

		#endregion
	}
}
