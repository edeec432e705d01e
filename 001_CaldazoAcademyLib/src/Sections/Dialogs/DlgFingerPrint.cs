using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Patterns;

namespace Caldazo.Academy.Lib.Sections.Dialogs
{
	/// <summary>
	/// Digitais de uma pessoa. Trabalha sobre a tabela de PersonFingerPrint.SelectByPersonToGridView
	/// (colunas ID, FINGER, TEMPLATE_TYPE, TEMPLATE, REMOVED): uma digital capturada entra como linha
	/// nova (ID menor ou igual a zero), e a remoção marca REMOVED = 1 nas linhas já gravadas ou tira
	/// da tabela as linhas novas. Quem abriu o diálogo grava a tabela.
	/// </summary>
	public class DlgFingerPrint : Form
	{
		#region GetSet
		/// <summary>
		/// Setting the table rebuilds the list right away. Setting it to null empties the list.
		/// </summary>
		public DataTable Table
		{
			get { return _table; }
			set
			{
				_table = value;
				RefreshList();
			}
		}

		/// <summary>
		/// Digitais que ficam cadastradas (as não removidas).
		/// </summary>
		public int FingerPrintCounts
		{
			get
			{
				int count = 0;
				if (_table != null)
				{
					foreach (DataRow row in _table.Rows)
					{
						if (!IsRemoved(row))
							count++;
					}
				}
				return count;
			}
		}
		#endregion
		#region private members
		private DataTable _table;
		/// <summary>
		/// Ids for rows not yet saved count down from zero (-1, -2, ...). They never clash with
		/// saved ids, and removal treats ID &gt; 0 as saved.
		/// </summary>
		private long _newId;
		#endregion
		#region constructor
		public DlgFingerPrint()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			foreach (ConstantsListItem item in GetFingers())
				this.cmbFinger.Items.Add(item);
			if (this.cmbFinger.Items.Count > 0)
				this.cmbFinger.SelectedIndex = 0;
		}
		#endregion
		#region Methods
		private static IEnumerable<ConstantsListItem> GetFingers()
		{
			foreach (var nameValue in Constants.FingerPrintConst.GetNameValues())
				yield return new ConstantsListItem { Text = nameValue.Name, Value = Convert.ToInt16(nameValue.Value) };
		}

		private static bool IsRemoved(DataRow row)
		{
			// A null REMOVED counts as kept. Only the value 1 marks a row as removed.
			return row["REMOVED"] != DBNull.Value && Convert.ToInt16(row["REMOVED"]) == 1;
		}

		private void RefreshList()
		{
			this.lvFingers.BeginUpdate();
			this.lvFingers.Items.Clear();
			if (_table != null)
			{
				foreach (DataRow row in _table.Rows)
				{
					if (IsRemoved(row))
						continue;

					string finger = row["FINGER"] != DBNull.Value
						? Constants.FingerPrintConst.GetNameByValue(Convert.ToInt16(row["FINGER"]))
						: string.Empty;
					string templateType = row["TEMPLATE_TYPE"] != DBNull.Value
						? ((FingerPrint.EnumTemplateType)Convert.ToInt32(row["TEMPLATE_TYPE"])).ToString()
						: string.Empty;
					// The tag holds the table row itself, so removing an item acts on the row in
					// the table.
					var item = new ListViewItem(new[] { finger, templateType }) { Tag = row };
					this.lvFingers.Items.Add(item);
				}
			}
			this.lvFingers.EndUpdate();
			// Clearing the list drops the selection, so Remove stays disabled after each refresh
			// until something is selected again.
			this.btnRemove.Enabled = this.lvFingers.SelectedItems.Count > 0;
		}
		#endregion
		#region PaintEvents
		void OnPaint(object sender, PaintEventArgs e)
		{
			ControlPaint.DrawBorder3D(e.Graphics,
			                          new Rectangle(0, 0, this.pnlActionButtons.Width, this.pnlActionButtons.Height),
			                          Border3DStyle.Etched,
			                          Border3DSide.Top);
		}
		#endregion
		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
		#region control events
		void BtnCaptureClick(object sender, EventArgs e)
		{
			var manager = SingletonPattern<Devices>.Instance.Manager;
			if (manager == null)
			{
				MessageBox.Show(this, "Não há leitores biométricos cadastrados nesse computador", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// Without a table there is nowhere to put captured rows. It returns before the reader
			// is asked for a capture.
			if (_table == null)
			{
				return;
			}

			var selected = this.cmbFinger.SelectedItem as ConstantsListItem;
			List<FingerPrint> fingerPrints = manager.FingerPrintCaptute(0);
			if (fingerPrints == null || fingerPrints.Count == 0)
			{
				return;
			}

			// Each template the reader returns becomes its own row. The finger picked in the combo
			// wins, and the reader's finger is used only when nothing is picked.
			foreach (FingerPrint fingerPrint in fingerPrints)
			{
				DataRow row = _table.NewRow();
				// Pre-decrement: the first capture gets -1 and the next -2, so zero is never used.
				row["ID"] = --_newId;
				row["FINGER"] = selected != null ? selected.Value : fingerPrint.Finger;
				row["TEMPLATE_TYPE"] = (short)fingerPrint.TemplateType;
				row["TEMPLATE"] = fingerPrint.Template;
				row["REMOVED"] = 0;
				_table.Rows.Add(row);
			}
			RefreshList();
		}

		void BtnRemoveClick(object sender, EventArgs e)
		{
			if (this.lvFingers.SelectedItems.Count == 0)
			{
				return;
			}

			var row = (DataRow)this.lvFingers.SelectedItems[0].Tag;
			// Saved rows are only flagged, so the caller can delete them when it saves the table.
			// Rows never saved are simply dropped from the table.
			if (Convert.ToInt64(row["ID"]) > 0)
			{
				row["REMOVED"] = 1;
			}
			else
			{
				_table.Rows.Remove(row);
			}
			RefreshList();
		}

		void LvFingersSelectedIndexChanged(object sender, EventArgs e)
		{
			this.btnRemove.Enabled = this.lvFingers.SelectedItems.Count > 0;
		}
		#endregion
		#region Nested types
		private class ConstantsListItem
		{
			public string Text { get; set; }
			public short Value { get; set; }

			public override string ToString()
			{
				return Text;
			}
		}
		#endregion
		#region Windows Forms Designer generated code
		private IContainer components;
		private Panel pnlTitle;
		private Panel pnlActionButtons;
		private Label lblDescription;
		private Label lblTitle;
		private Label lblFinger;
		private ComboBox cmbFinger;
		private Button btnCapture;
		private Button btnRemove;
		private ListView lvFingers;
		private ColumnHeader colFinger;
		private ColumnHeader colTemplateType;
		private Button btOK;

		private void InitializeComponent()
		{
			this.pnlTitle = new Panel();
			this.lblDescription = new Label();
			this.lblTitle = new Label();
			this.pnlActionButtons = new Panel();
			this.btOK = new Button();
			this.lblFinger = new Label();
			this.cmbFinger = new ComboBox();
			this.btnCapture = new Button();
			this.btnRemove = new Button();
			this.lvFingers = new ListView();
			this.colFinger = new ColumnHeader();
			this.colTemplateType = new ColumnHeader();
			this.pnlTitle.SuspendLayout();
			this.pnlActionButtons.SuspendLayout();
			this.SuspendLayout();
			//
			// pnlTitle
			//
			this.pnlTitle.BackColor = Color.White;
			this.pnlTitle.Controls.Add(this.lblDescription);
			this.pnlTitle.Controls.Add(this.lblTitle);
			this.pnlTitle.Dock = DockStyle.Top;
			this.pnlTitle.Location = new Point(0, 0);
			this.pnlTitle.Name = "pnlTitle";
			this.pnlTitle.Size = new Size(384, 53);
			this.pnlTitle.TabIndex = 0;
			//
			// lblDescription
			//
			this.lblDescription.AutoSize = true;
			this.lblDescription.Location = new Point(12, 31);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new Size(300, 13);
			this.lblDescription.TabIndex = 0;
			this.lblDescription.Text = "Escolha o dedo e clique em Capturar para cadastrar a digital.";
			//
			// lblTitle
			//
			this.lblTitle.AutoSize = true;
			this.lblTitle.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.Location = new Point(12, 9);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new Size(50, 13);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Digitais";
			//
			// lblFinger
			//
			this.lblFinger.AutoSize = true;
			this.lblFinger.Location = new Point(12, 62);
			this.lblFinger.Name = "lblFinger";
			this.lblFinger.Size = new Size(30, 13);
			this.lblFinger.Text = "Dedo";
			//
			// cmbFinger
			//
			this.cmbFinger.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbFinger.Location = new Point(15, 78);
			this.cmbFinger.Name = "cmbFinger";
			this.cmbFinger.Size = new Size(180, 21);
			this.cmbFinger.TabIndex = 1;
			//
			// btnCapture
			//
			this.btnCapture.Location = new Point(201, 77);
			this.btnCapture.Name = "btnCapture";
			this.btnCapture.Size = new Size(80, 23);
			this.btnCapture.TabIndex = 2;
			this.btnCapture.Text = "&Capturar";
			this.btnCapture.UseVisualStyleBackColor = true;
			this.btnCapture.Click += new EventHandler(this.BtnCaptureClick);
			//
			// btnRemove
			//
			this.btnRemove.Enabled = false;
			this.btnRemove.Location = new Point(289, 77);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new Size(80, 23);
			this.btnRemove.TabIndex = 3;
			this.btnRemove.Text = "&Remover";
			this.btnRemove.UseVisualStyleBackColor = true;
			this.btnRemove.Click += new EventHandler(this.BtnRemoveClick);
			//
			// lvFingers
			//
			this.lvFingers.Columns.AddRange(new ColumnHeader[] { this.colFinger, this.colTemplateType });
			this.lvFingers.FullRowSelect = true;
			this.lvFingers.HideSelection = false;
			this.lvFingers.Location = new Point(15, 108);
			this.lvFingers.MultiSelect = false;
			this.lvFingers.Name = "lvFingers";
			this.lvFingers.Size = new Size(354, 150);
			this.lvFingers.TabIndex = 4;
			this.lvFingers.UseCompatibleStateImageBehavior = false;
			this.lvFingers.View = View.Details;
			this.lvFingers.SelectedIndexChanged += new EventHandler(this.LvFingersSelectedIndexChanged);
			//
			// colFinger
			//
			this.colFinger.Text = "Dedo";
			this.colFinger.Width = 180;
			//
			// colTemplateType
			//
			this.colTemplateType.Text = "Leitor";
			this.colTemplateType.Width = 150;
			//
			// pnlActionButtons
			//
			this.pnlActionButtons.Controls.Add(this.btOK);
			this.pnlActionButtons.Dock = DockStyle.Bottom;
			this.pnlActionButtons.Location = new Point(0, 268);
			this.pnlActionButtons.Name = "pnlActionButtons";
			this.pnlActionButtons.Size = new Size(384, 50);
			this.pnlActionButtons.TabIndex = 0;
			//
			// btOK
			//
			this.btOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btOK.DialogResult = DialogResult.OK;
			this.btOK.Location = new Point(294, 15);
			this.btOK.Name = "btOK";
			this.btOK.Size = new Size(75, 23);
			this.btOK.TabIndex = 5;
			this.btOK.Text = "&OK";
			this.btOK.UseVisualStyleBackColor = true;
			//
			// DlgFingerPrint
			//
			this.AcceptButton = this.btOK;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btOK;
			this.ClientSize = new Size(384, 318);
			this.Controls.Add(this.lvFingers);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.btnCapture);
			this.Controls.Add(this.cmbFinger);
			this.Controls.Add(this.lblFinger);
			this.Controls.Add(this.pnlTitle);
			this.Controls.Add(this.pnlActionButtons);
			this.Font = new Font("Tahoma", 8.25F);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgFingerPrint";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Digitais";
			this.Paint += new PaintEventHandler(this.OnPaint);
			this.pnlTitle.ResumeLayout(false);
			this.pnlTitle.PerformLayout();
			this.pnlActionButtons.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
