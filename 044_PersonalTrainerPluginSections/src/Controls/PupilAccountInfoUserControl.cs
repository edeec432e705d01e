/*
 * Extends the person account panel with pupil fields: occupation, indication and its details,
 * accord with its discount, and a pass card. When built with a PupilInfoUserControl, it subscribes
 * to that control's ChangePupilSelected event. It then fills indication, occupation and indication
 * details from the chosen pupil and person. Id properties read the lookup boxes' selected values
 * and write back by loading a record's display text, and 0 clears the box. InitializeComponent
 * creates the accord, discount and pass card boxes and their labels hidden.
 */
using Caldazo.Academy.Lib.DataObjects;
using TalnoZa.Data.TextBox;

namespace PersonalTrainerPlugin.Sections.Controls
{
	using System;
    using System.Data;
	using System.Drawing;
	using System.Windows.Forms;

	using TalnoZa;
    using Caldazo.Academy.Lib.Sections.Controls;
    using Caldazo.Academy.FinancesPlugin.Sections.Inputs;
	
    using IWin32Window = System.Windows.Forms.IWin32Window;

	public class PupilAccountInfoUserControl : PersonAccountInfoUserControl
	{
		#region Fields

		private System.ComponentModel.IContainer components;
		protected DataHyperTextBox htbAccord;
		private Label label4;
		private Label label6;
		protected HyperTextBox htbDiscount;
		private Label label1;
		private LinkLabel lnkOccupation;
		protected DataHyperTextBox htbOccupation;
		private Label label2;
		protected DataHyperTextBox htbIndication;
		protected HyperTextBox htbObsIndication;
		private Label label3;
		protected HyperTextBox htbPassCard;
		private Label label7;

		#endregion

		#region Constructor

		public PupilAccountInfoUserControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Only this constructor links the panel to pupil selection. The parameterless one leaves
		/// it unlinked.
		/// </summary>
		public PupilAccountInfoUserControl(PupilInfoUserControl pupilInfoUserControl) : base(pupilInfoUserControl)
		{
			InitializeComponent();
			pupilInfoUserControl.ChangePupilSelected += pupilInfoUserControl_ChangePupilSelected;
		}

		private void pupilInfoUserControl_ChangePupilSelected(Pupil pupil, Person person)
		{
			// Each box receives both the shown description and the id as selected value, so
			// OccupationId can read the id back from SelectedValue.
			htbIndication.SetSelectedItem(new Indication(pupil.IndicationId).Description, pupil.IndicationId);
			htbOccupation.SetSelectedItem(new Occupation(pupil.OccupationId).Description, pupil.OccupationId);

			ObsIndication = person.ObsIndication;
		}

		#endregion

		#region Class Properties (Accord)

		public long AccordId
		{
			get
			{
				// Convert.ToInt64 turns a null selected value into 0, so an empty box reads as id
				// 0.
				return Convert.ToInt64(htbAccord.SelectedValue);
			}
			set
			{
                // 0 clears the box. Any other id loads the accord record and shows its name.
                htbAccord.Text = value == 0 ? string.Empty : new Accord(value, null).Name;
            }
		}

		#endregion

		#region Class Properties (Occupation)

        public long OccupationId
        {
			get
			{
			    return Convert.ToInt64(htbOccupation.SelectedValue);
			}
            set
            {
                htbOccupation.Text = value == 0 ? string.Empty : new Occupation(value).Description;
            }
		}

		#endregion

		#region Class Properties (Indication)

		public string Indication
		{
			get { return htbIndication.Text; }
			set	{ htbIndication.Text = value; }
		}

		public string ObsIndication
		{
			get { return htbObsIndication.Text; }
			set { htbObsIndication.Text = value; }
		}

		#endregion

		public string PassCard
		{
			get { return htbPassCard.Text; }
			set { htbPassCard.Text = value; }
		}

		/// <summary>
		/// Clears the base fields, then occupation, discount and accord. Indication, its details
		/// and the pass card keep their text.
		/// </summary>
		public void ClearFields()
		{
			base.ClearFields();
			htbOccupation.Clear();
			htbDiscount.Clear();
			htbAccord.Clear();
		}

		#region Events (Accord)

		private void htbAccord_ItemNotInCollection(object sender, EventArgs e)
		{
			htbAccord.Focus();
		}

		private void htbAccord_SelectionChanged(object sender, EventArgs e)
		{
			// The discount is cleared first, so deselecting the accord leaves it empty. With a
			// selection it shows the accord's discount followed by a percent sign, so 10 becomes
			// "10%".
			htbDiscount.Text = string.Empty;

			if (htbAccord.SelectedItem == null)
				return;
			
			htbDiscount.Text = string.Format("{0}%",
				new Accord(Convert.ToInt64(htbAccord.SelectedValue), null).Discount);
		}

		#endregion

		#region Component Designer generated code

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
			this.htbAccord = new DataHyperTextBox();
			this.label4 = new Label();
			this.label6 = new Label();
			this.htbDiscount = new HyperTextBox();
			this.label1 = new Label();
			this.lnkOccupation = new LinkLabel();
			this.htbOccupation = new DataHyperTextBox();
			this.label2 = new Label();
			this.htbIndication = new DataHyperTextBox();
			this.htbObsIndication = new HyperTextBox();
			this.label3 = new Label();
			this.htbPassCard = new HyperTextBox();
			this.label7 = new Label();
			this.SuspendLayout();
			// 
			// htbInitialDate
			// 
			this.htbInitialDate.ReadOnly = true;
			// 
			// lbPersonAccessControlMode
			// 
			this.lbPersonAccessControlMode.Location = new Point(17, 88);
			// 
			// ktbAccessControlMode
			// 
			this.ktbAccessControlMode.Location = new Point(20, 104);
			// 
			// htbAccord
			// 
			this.htbAccord.Blocked = false;
			this.htbAccord.CollectionBehavior = HyperTextBox.CollectionFillingBehavior.Complex;
			this.htbAccord.DataFieldText = "NAME";
			this.htbAccord.DataFieldValue = "ID";
			this.htbAccord.DataTable = "ACCORD";
			this.htbAccord.DontProcessValidating = false;
			this.htbAccord.DontValidate = false;
			this.htbAccord.IsDigits = false;
			this.htbAccord.IsDropDown = true;
			this.htbAccord.Limit = 20;
			this.htbAccord.Location = new Point(350, 104);
			this.htbAccord.MaxTextLength = int.MaxValue;
			this.htbAccord.Name = "htbAccord";
			this.htbAccord.SelectedItem = null;
			this.htbAccord.ShowPopDown = true;
			this.htbAccord.Size = new Size(148, 20);
			this.htbAccord.TabIndex = 2;
			this.htbAccord.Visible = false;
			this.htbAccord.SelectionChanged += new EventHandler(this.htbAccord_SelectionChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label4.Location = new Point(350, 88);
			this.label4.Name = "label4";
			this.label4.Size = new Size(52, 13);
			this.label4.TabIndex = 7;
			this.label4.Text = "Convênio";
			this.label4.Visible = false;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label6.Location = new Point(105, 10);
			this.label6.Name = "label6";
			this.label6.Size = new Size(50, 13);
			this.label6.TabIndex = 5;
			this.label6.Text = "Profissão";
			// 
			// htbDiscount
			// 
			this.htbDiscount.Blocked = false;
			this.htbDiscount.CollectionBehavior = HyperTextBox.CollectionFillingBehavior.Simple;
			this.htbDiscount.DontProcessValidating = false;
			this.htbDiscount.DontValidate = false;
			this.htbDiscount.IsDigits = false;
			this.htbDiscount.IsDropDown = false;
			this.htbDiscount.Location = new Point(504, 103);
			this.htbDiscount.MaxTextLength = int.MaxValue;
			this.htbDiscount.Name = "htbDiscount";
			this.htbDiscount.ReadOnly = true;
			this.htbDiscount.SelectedItem = null;
			this.htbDiscount.ShowPopDown = false;
			this.htbDiscount.Size = new Size(110, 20);
			this.htbDiscount.TabIndex = 3;
			this.htbDiscount.TabStop = false;
			this.htbDiscount.Visible = false;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new Point(501, 88);
			this.label1.Name = "label1";
			this.label1.Size = new Size(113, 13);
			this.label1.TabIndex = 8;
			this.label1.Text = "Desconto Conveniado";
			this.label1.Visible = false;
			// 
			// lnkOccupation
			// 
			this.lnkOccupation.AutoSize = true;
			this.lnkOccupation.Location = new Point(476, 10);
			this.lnkOccupation.Name = "lnkOccupation";
			this.lnkOccupation.Size = new Size(138, 13);
			this.lnkOccupation.TabIndex = 6;
			this.lnkOccupation.TabStop = true;
			this.lnkOccupation.Text = "Não encontrou a profissão?";
			// 
			// htbOccupation
			// 
			this.htbOccupation.Blocked = false;
			this.htbOccupation.CollectionBehavior = HyperTextBox.CollectionFillingBehavior.Complex;
			this.htbOccupation.DataFieldText = "DESCRIPTION";
			this.htbOccupation.DataFieldValue = "ID";
			this.htbOccupation.DataTable = "OCCUPATION";
			this.htbOccupation.DontProcessValidating = false;
			this.htbOccupation.DontValidate = false;
			this.htbOccupation.IsDigits = false;
			this.htbOccupation.IsDropDown = true;
			this.htbOccupation.Limit = 20;
			this.htbOccupation.Location = new Point(108, 26);
			this.htbOccupation.MaxTextLength = int.MaxValue;
			this.htbOccupation.Name = "htbOccupation";
			this.htbOccupation.SelectedItem = null;
			this.htbOccupation.ShowPopDown = true;
			this.htbOccupation.Size = new Size(506, 20);
			this.htbOccupation.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new Point(17, 49);
			this.label2.Name = "label2";
			this.label2.Size = new Size(134, 13);
			this.label2.TabIndex = 29;
			this.label2.Text = "Como conheceu a escola?";
			// 
			// htbIndication
			// 
			this.htbIndication.Blocked = false;
			this.htbIndication.CollectionBehavior = HyperTextBox.CollectionFillingBehavior.Complex;
			this.htbIndication.DataFieldText = "DESCRIPTION";
			this.htbIndication.DataFieldValue = "ID";
			this.htbIndication.DataTable = "INDICATION";
			this.htbIndication.DontProcessValidating = false;
			this.htbIndication.DontValidate = false;
			this.htbIndication.IsDigits = false;
			this.htbIndication.IsDropDown = false;
			this.htbIndication.Limit = 20;
			this.htbIndication.Location = new Point(20, 65);
			this.htbIndication.MaxTextLength = int.MaxValue;
			this.htbIndication.Name = "htbIndication";
			this.htbIndication.SelectedItem = null;
			this.htbIndication.ShowPopDown = true;
			this.htbIndication.Size = new Size(324, 20);
			this.htbIndication.TabIndex = 30;
			// 
			// htbObsIndication
			// 
			this.htbObsIndication.Blocked = false;
			this.htbObsIndication.CollectionBehavior = HyperTextBox.CollectionFillingBehavior.Simple;
			this.htbObsIndication.DontProcessValidating = false;
			this.htbObsIndication.DontValidate = false;
			this.htbObsIndication.IsDigits = false;
			this.htbObsIndication.IsDropDown = false;
			this.htbObsIndication.Location = new Point(350, 65);
			this.htbObsIndication.MaxTextLength = int.MaxValue;
			this.htbObsIndication.Name = "htbObsIndication";
			this.htbObsIndication.SelectedItem = null;
			this.htbObsIndication.ShowPopDown = false;
			this.htbObsIndication.Size = new Size(264, 20);
			this.htbObsIndication.TabIndex = 31;
			this.htbObsIndication.TabStop = false;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new Point(350, 49);
			this.label3.Name = "label3";
			this.label3.Size = new Size(52, 13);
			this.label3.TabIndex = 32;
			this.label3.Text = "Detalhes:";
			// 
			// htbPassCard
			// 
			this.htbPassCard.Blocked = false;
			this.htbPassCard.CollectionBehavior = HyperTextBox.CollectionFillingBehavior.Simple;
			this.htbPassCard.DontProcessValidating = false;
			this.htbPassCard.DontValidate = false;
			this.htbPassCard.IsDigits = false;
			this.htbPassCard.IsDropDown = false;
			this.htbPassCard.Location = new Point(183, 103);
			this.htbPassCard.MaxTextLength = int.MaxValue;
			this.htbPassCard.Name = "htbPassCard";
			this.htbPassCard.SelectedItem = null;
			this.htbPassCard.ShowPopDown = false;
			this.htbPassCard.Size = new Size(161, 20);
			this.htbPassCard.TabIndex = 33;
			this.htbPassCard.TabStop = false;
			this.htbPassCard.Visible = false;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label7.Location = new Point(180, 88);
			this.label7.Name = "label7";
			this.label7.Size = new Size(52, 13);
			this.label7.TabIndex = 34;
			this.label7.Text = "Convênio";
			this.label7.Visible = false;
			// 
			// PupilAccountInfoUserControl
			// 
			this.Controls.Add(this.label7);
			this.Controls.Add(this.htbPassCard);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.htbObsIndication);
			this.Controls.Add(this.htbIndication);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.htbOccupation);
			this.Controls.Add(this.lnkOccupation);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.htbDiscount);
			this.Controls.Add(this.htbAccord);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label6);
			this.Name = "PupilAccountInfoUserControl";
			this.Controls.SetChildIndex(this.lbPersonAccessControlMode, 0);
			this.Controls.SetChildIndex(this.ktbAccessControlMode, 0);
			this.Controls.SetChildIndex(this.htbInitialDate, 0);
			this.Controls.SetChildIndex(this.label6, 0);
			this.Controls.SetChildIndex(this.label4, 0);
			this.Controls.SetChildIndex(this.htbAccord, 0);
			this.Controls.SetChildIndex(this.htbDiscount, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.lnkOccupation, 0);
			this.Controls.SetChildIndex(this.htbOccupation, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.htbIndication, 0);
			this.Controls.SetChildIndex(this.htbObsIndication, 0);
			this.Controls.SetChildIndex(this.label3, 0);
			this.Controls.SetChildIndex(this.htbPassCard, 0);
			this.Controls.SetChildIndex(this.label7, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
    }
}
