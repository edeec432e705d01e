/*
 * Presents one pick box for the blood pressure category of a BloodPressureModel inside the shared
 * GeneralPhysicalEditor frame. The constructor builds the controls, fills the box with the
 * BloodPressure enum values and then registers the load and save binding. The box must exist and
 * be filled before the binding uses it. Loading selects the item whose text equals the enum's
 * description. Saving reads the enum back from the chosen item's Tag and keeps the box text as the
 * description.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.IndexCoronary;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.Shared;
using Caldazo.Interaction.Lib.Interaction.Editors.Bind;
using TalnoZa.KurupiText;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.AnamnesisGroup.IndexCoronary
{
	public class BloodPressureEditor : GeneralPhysicalEditor
	{
		#region [ Properties ]

		private IContainer components;
		private TableLayoutPanel tableLayoutPanel3;
		private Label label7;
		private KurupiTextBox ktbBloodPressure;

		#endregion

		#region [ Constructor ]

		public BloodPressureEditor()
		{
			InitializeComponent();
			InitialLoad();
			// Runs last because the binding callbacks use ktbBloodPressure, which
			// InitializeComponent creates, and select among the items InitialLoad adds.
			InitializeBinder();
		}

		#endregion

		#region [ Methods ]

		#region [ Binder ]

		private void InitializeBinder()
		{
			BindHelper<BloodPressureModel> binder = CreateBinder<BloodPressureModel>();

			binder.Bind(ktbBloodPressure)
				.OnLoad(
					(box, model) =>
					{
						box.SelectItemByText(model.BloodPressure.GetDescription());
					})
				.OnSave(
					(box, model) =>
					{
						// The cast assumes the selected item's Tag holds a BloodPressure value;
						// the Validate rule below rejects input with no selected item.
						model.BloodPressure = (BloodPressure)box.SelectedItem.Tag;
						model.Description = box.Text;
					})
				.Validate(box => box.SelectedItem != null, "Selecione uma pressão arterial!");
		}

		#endregion

        #region Overrides of GeneralPhysicalEditor

        /// <summary>
        /// Método chamado pelo Interation Engine quando a interação é fechada
        /// Utilizar para sobrescrita (sem necessitar de base.OnCleanup();)
        /// </summary>
        protected override void OnCleanup()
		{
			ktbBloodPressure.ClearSelection();
		}

		#endregion

		#region [ Inicialização Componentes ]

		/// <summary>
		/// Inicialização dos componentes GUI
		/// </summary>
		protected void InitialLoad()
		{
			ktbBloodPressure.FillWithEnum<BloodPressure>(null);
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
			tableLayoutPanel3 = new TableLayoutPanel();
			ktbBloodPressure = new KurupiTextBox();
			label7 = new Label();
			pnlInternalContent.SuspendLayout();
			tableLayoutPanel3.SuspendLayout();
			SuspendLayout();
			// 
			// pnlInternalContent
			// 
			pnlInternalContent.Controls.Add(tableLayoutPanel3);
			pnlInternalContent.Size = new Size(843, 49);
			// 
			// lblMessage
			// 
			lblMessage.Size = new Size(524, 31);
			// 
			// tableLayoutPanel3
			// 
			tableLayoutPanel3.ColumnCount = 1;
			tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			tableLayoutPanel3.Controls.Add(ktbBloodPressure, 0, 1);
			tableLayoutPanel3.Controls.Add(label7, 0, 0);
			tableLayoutPanel3.Dock = DockStyle.Bottom;
			tableLayoutPanel3.Location = new Point(0, 1);
			tableLayoutPanel3.Name = "tableLayoutPanel3";
			tableLayoutPanel3.Padding = new Padding(9, 4, 4, 4);
			tableLayoutPanel3.RowCount = 2;
			tableLayoutPanel3.RowStyles.Add(new RowStyle());
			tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanel3.Size = new Size(843, 48);
			tableLayoutPanel3.TabIndex = 6;
			// 
			// ktbBloodPressure
			// 
			ktbBloodPressure.Blocked = false;
			ktbBloodPressure.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Simple;
			ktbBloodPressure.Dock = DockStyle.Fill;
			ktbBloodPressure.DontProcessValidating = false;
			ktbBloodPressure.DontValidate = false;
			ktbBloodPressure.InputType = KurupiTextBox.InputTypes.String;
			ktbBloodPressure.IsDigits = false;
			ktbBloodPressure.IsDropDown = false;
			ktbBloodPressure.IsFloat = false;
			ktbBloodPressure.Location = new Point(12, 20);
			ktbBloodPressure.MaxTextLength = int.MaxValue;
			ktbBloodPressure.Name = "ktbBloodPressure";
			ktbBloodPressure.PopupTimeout = 1000;
			ktbBloodPressure.SelectedItem = null;
			ktbBloodPressure.ShowPopDown = true;
			ktbBloodPressure.ShowPopupOnEnter = true;
			ktbBloodPressure.Size = new Size(824, 21);
			ktbBloodPressure.TabIndex = 6;
			ktbBloodPressure.UseItemsAsHeader = false;
			// 
			// label7
			// 
			label7.AutoSize = true;
			label7.Location = new Point(12, 4);
			label7.Name = "label7";
			label7.Size = new Size(83, 13);
			label7.TabIndex = 1;
			label7.Text = "Pressão Arterial";
			// 
			// BloodPressureEditor
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			Name = "BloodPressureEditor";
			Size = new Size(845, 116);
			pnlInternalContent.ResumeLayout(false);
			tableLayoutPanel3.ResumeLayout(false);
			tableLayoutPanel3.PerformLayout();
			ResumeLayout(false);
		}

		#endregion
	}
}
