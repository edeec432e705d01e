/*
 * Lists a personal trainer's access tickets in a details list and lets the user insert or edit
 * them through a modal input dialog. Setting PersonalTrainerId looks up the trainer's person id
 * and reloads the list. Both toolbar handlers reload the list after their dialog closes, so the
 * grid shows whatever the dialog saved. The constructor registers the two columns after
 * InitializeComponent has created the list.
 */
#region

using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.Inputs;
using TalnoZa.ListView;

#endregion

namespace Caldazo.Academy.PersonalTrainerPlugin.Sections.Controls
{
#pragma warning disable 162
	public class PersonalTrainerAccessTicketCtrl : UserControl
	{
		#region Fields

		private long _personalTrainerId;
		/// <summary>
		/// Person id taken from the trainer. While it stays 0, RefreshList loads nothing.
		/// </summary>
		private long _personId;

		private System.ComponentModel.IContainer components;
		private Panel pnlListView;
		private DataListView dlvTable;
		private ToolStrip toolStrip1;
		private ToolStripButton tsNew;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton tsbEditAccessTicket;

		#endregion

		#region Constructor

		public PersonalTrainerAccessTicketCtrl()
		{
			InitializeComponent();
			_personalTrainerId = 0;
			_personId = 0;
			
			// This must run after InitializeComponent, because dlvTable does not exist before it.
			// A null format selects the AddColumnField overload without a format.
			AddColumn("TICKET_DATE", "Data", 120, null);
			AddColumn("TURNSTILE_PROVIDER_NAME", "Catraca", 120, null);
		}

		#endregion

		#region Class Properties

		public long PersonalTrainerId
		{
			get { return _personalTrainerId; }
			set
			{
				_personalTrainerId = value;
		
				// In design mode only the id is stored. The person lookup and the list reload
				// happen only at runtime.
				if (!DesignMode)
				{
					_personId = new PersonalTrainer(value).PersonId;
					RefreshList();
				}
			}
		}

		public TableSectionControl SectionOnwer { get; set; }

		#endregion

		#region Class Methods

		public void AddColumn(string fieldName, string alias, int width, string format)
		{
			// A non-null format uses the overload that also takes left alignment. Otherwise only
			// the field, alias and width are passed.
			if (format != null) dlvTable.AddColumnField(fieldName, alias, format, width, HorizontalAlignment.Left);
			else dlvTable.AddColumnField(fieldName, alias, width);
		}

		private void RefreshList()
		{
			// Nothing loads while _personId is 0 or negative, for example before PersonalTrainerId
			// has been set. A successful load replaces the whole data source.
			if (!DesignMode)
				if (_personId > 0)
					dlvTable.DataSource = AccessTicket.SelectPersonalTrainer(_personId, -1, -1, -1, -1);
		}

		#endregion

		#region Events Methods

		private void OnLoad(object sender, EventArgs e)
		{
		}
		private void OnInsertAccessTicketClick(object sender, EventArgs e)
		{
			using (DlgFastInputControlContainer dlg = new DlgFastInputControlContainer())
			{
				dlg.Text = @"Inserir Presença para Personal Trainer...";
				dlg.Description = @"Os campos em negrito são de preenchimento obrigatório.";
				// The person is looked up again from the trainer id instead of reusing _personId.
				Person person = Person.GetFromPersonalTrainerId(PersonalTrainerId);
				dlg.InnerControl = new AccessTicketInputControl { PersonId = person.Id };
				dlg.ShowDialog(this);
				// The list reloads whether the dialog was confirmed or cancelled, because the
				// result of ShowDialog is not checked.
				RefreshList();
			}
		}

		private void OnEditAccessTicketClick(object sender, EventArgs e)
		{
			using (DlgFastInputControlContainer dlg = new DlgFastInputControlContainer())
			{
				dlg.Text = @"Atualizar Presença para Personal Trainer...";
                dlg.Description = @"Os campos em negrito são de preenchimento obrigatório.";
				// When nothing is selected, a warning is shown and the method returns inside the
				// using block, which still disposes the unused dialog.
				DataRow row = GetSelectedRow();
		
				if (row == null)
				{
					MessageBox.Show("Não há nenhum registro selecionado para edição", "Atenção",
						MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}

				Person person = Person.GetFromPersonalTrainerId(PersonalTrainerId);
				// Unlike the insert path, the input control gets the Edit role and the selected
				// row as well as the person id.
				dlg.InnerControl = new AccessTicketInputControl
									{
										InputRole = InputControl.InputRoles.Edit,
										PersonId = person.Id,
										InputDataRow = row
									};
				dlg.ShowDialog(this);
				RefreshList();
			}
		}

		#endregion

		#region Class Methods


		private DataRow GetSelectedRow()
		{
			// MultiSelect is false, so only the first selected item counts. Its Tag is cast to
			// DataRow, and the cast fails if the Tag holds anything else.
			if (dlvTable.SelectedItems.Count > 0) return (DataRow) dlvTable.SelectedItems[0].Tag;
			return null;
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
			this.pnlListView = new Panel();
			this.dlvTable = new DataListView();
			this.toolStrip1 = new ToolStrip();
			this.tsNew = new ToolStripButton();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.tsbEditAccessTicket = new ToolStripButton();
			this.pnlListView.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlListView
			// 
			this.pnlListView.Controls.Add(this.dlvTable);
			this.pnlListView.Controls.Add(this.toolStrip1);
			this.pnlListView.Dock = DockStyle.Fill;
			this.pnlListView.Location = new Point(0, 0);
			this.pnlListView.Name = "pnlListView";
			this.pnlListView.Size = new Size(450, 449);
			this.pnlListView.TabIndex = 0;
			// 
			// dlvTable
			// 
			this.dlvTable.BorderStyle = BorderStyle.None;
			this.dlvTable.DataSource = null;
			this.dlvTable.Dock = DockStyle.Fill;
			this.dlvTable.FullRowSelect = true;
			this.dlvTable.Location = new Point(0, 25);
			this.dlvTable.MultiSelect = false;
			this.dlvTable.Name = "dlvTable";
			this.dlvTable.SelectFirstRowOnFill = true;
			this.dlvTable.Size = new Size(450, 424);
			this.dlvTable.TabIndex = 0;
			this.dlvTable.UseCompatibleStateImageBehavior = false;
			this.dlvTable.View = View.Details;
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new ToolStripItem[] {
				this.tsNew,
				this.toolStripSeparator1,
				this.tsbEditAccessTicket});
			this.toolStrip1.Location = new Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new Size(450, 25);
			this.toolStrip1.TabIndex = 2;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// tsNew
			// 
			this.tsNew.ImageTransparentColor = Color.Magenta;
			this.tsNew.Name = "tsNew";
			this.tsNew.Size = new Size(43, 22);
			this.tsNew.Text = "Inserir";
			this.tsNew.Click += new EventHandler(this.OnInsertAccessTicketClick);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new Size(6, 25);
			// 
			// tsbEditAccessTicket
			// 
			this.tsbEditAccessTicket.ImageTransparentColor = Color.Magenta;
			this.tsbEditAccessTicket.Name = "tsbEditAccessTicket";
			this.tsbEditAccessTicket.Size = new Size(46, 22);
			this.tsbEditAccessTicket.Text = "Alterar";
			this.tsbEditAccessTicket.Click += new EventHandler(this.OnEditAccessTicketClick);
			// 
			// PersonalTrainerAccessTicketCtrl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.pnlListView);
			this.Font = new Font("Tahoma", 8.25F);
			this.Name = "PupilAccessTicketCtrl";
			this.Size = new Size(450, 449);
			this.Load += new EventHandler(this.OnLoad);
			this.pnlListView.ResumeLayout(false);
			this.pnlListView.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
#pragma warning restore 162
}
