/*
 * Lets the user enter the objective text of an ObjectiveModel in one text box whose suggestion
 * list comes from stored Goal records. During construction, InitialLoad queries Goal through
 * SelectWhere and adds one item per record, with the record's Name as the text and its Id as the
 * tag. The binding only moves the box's Text to and from model.Objective. The suggestions help
 * with typing, but the saved value is the text and not the selected record's Id.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.GeneralData;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.Shared;
using Caldazo.Interaction.Lib.Interaction.Editors.Bind;
using TalnoZa.KurupiText;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.GeneralData
{
	public class ObjectiveEditor : GeneralPhysicalEditor
	{
		#region [ Properties ]

		private IContainer components;
		private TableLayoutPanel tableLayoutPanel2;
		private Label label6;
		private KurupiTextBox ktbObjective;

		#endregion

		#region [ Constructor ]

		public ObjectiveEditor()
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
			BindHelper<ObjectiveModel> binder = CreateBinder<ObjectiveModel>();

			binder.Bind(ktbObjective)
				.OnLoad(
					(box, model) =>
					{
                        box.Text = model.Objective;
					})
				.OnSave(
					(box, model) =>
					{
					    model.Objective = box.Text;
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
			ktbObjective.ClearSelection();
		}

		#endregion

		#region [ Inicialização Componentes ]

		/// <summary>
		/// Inicialização dos componentes GUI
		/// </summary>
		protected void InitialLoad()
		{
            // Runs from the constructor, so every editor instance repeats this query, and the list
            // is filled before any load.
            Goal.SelectWhere("name", string.Empty, 0, 1000).ForEach(item => ktbObjective.Items.Add(new KurupiTextItem(item.Name, item.Id)));
		}

		#endregion

		#endregion

		#region [ Designer ]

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
			tableLayoutPanel2 = new TableLayoutPanel();
			label6 = new Label();
			ktbObjective = new KurupiTextBox();
			pnlInternalContent.SuspendLayout();
			tableLayoutPanel2.SuspendLayout();
			SuspendLayout();
			// 
			// pnlInternalContent
			// 
			pnlInternalContent.Controls.Add(tableLayoutPanel2);
			pnlInternalContent.Size = new Size(902, 50);
			// 
			// tableLayoutPanel2
			// 
			tableLayoutPanel2.ColumnCount = 1;
			tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanel2.Controls.Add(label6, 0, 0);
			tableLayoutPanel2.Controls.Add(ktbObjective, 0, 1);
			tableLayoutPanel2.Dock = DockStyle.Bottom;
			tableLayoutPanel2.Location = new Point(0, 2);
			tableLayoutPanel2.Name = "tableLayoutPanel2";
			tableLayoutPanel2.Padding = new Padding(9, 4, 4, 4);
			tableLayoutPanel2.RowCount = 1;
			tableLayoutPanel2.RowStyles.Add(new RowStyle());
			tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			tableLayoutPanel2.Size = new Size(902, 48);
			tableLayoutPanel2.TabIndex = 5;
			// 
			// label6
			// 
			label6.AutoSize = true;
			label6.Location = new Point(12, 4);
			label6.Name = "label6";
			label6.Size = new Size(48, 13);
			label6.TabIndex = 1;
			label6.Text = "Objetivo";
			// 
			// ktbObjective
			// 
			ktbObjective.Blocked = false;
			ktbObjective.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Simple;
			ktbObjective.Dock = DockStyle.Fill;
			ktbObjective.DontProcessValidating = false;
			ktbObjective.DontValidate = false;
			ktbObjective.InputType = KurupiTextBox.InputTypes.String;
			ktbObjective.IsDigits = false;
			ktbObjective.IsDropDown = false;
			ktbObjective.IsFloat = false;
			ktbObjective.Location = new Point(12, 20);
			ktbObjective.MaxTextLength = int.MaxValue;
			ktbObjective.Name = "ktbObjective";
			ktbObjective.PopupTimeout = 1000;
			ktbObjective.SelectedItem = null;
			ktbObjective.ShowPopDown = true;
			ktbObjective.ShowPopupOnEnter = true;
			ktbObjective.Size = new Size(883, 21);
			ktbObjective.TabIndex = 11;
			ktbObjective.UseItemsAsHeader = false;
			// 
			// ObjectiveEditor
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			Name = "ObjectiveEditor";
			Size = new Size(904, 117);
			pnlInternalContent.ResumeLayout(false);
			tableLayoutPanel2.ResumeLayout(false);
			tableLayoutPanel2.PerformLayout();
			ResumeLayout(false);
		}

		#endregion
    }
}
