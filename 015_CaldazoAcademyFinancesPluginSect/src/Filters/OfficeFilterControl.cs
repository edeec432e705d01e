/*
 * Search box that narrows a section's records. Clicking the Filtrar button, or releasing Return
 * inside the box, asks the owning section to refresh its table, and FilterText hands back the
 * box's text without surrounding spaces.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections.Filters;

namespace Caldazo.Academy.FinancesPlugin.Sections.Filters {
	public class OfficeFilterControl : FilterControl {
		#region Construtor / Destrutor
		public OfficeFilterControl() {
			InitializeComponent();

			base.AddControlTip(btSearch, "F3 - Filtrar");
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region SelectAll()
		/// <summary>
		/// Only moves focus here; the text gets selected because entering the box runs
		/// htbSearch_Enter.
		/// </summary>
		public override void SelectAll() {
			htbSearch.Focus();
		}
		#endregion

		#region FilterText
		public override string FilterText {
			get {
				return this.htbSearch.Text.Trim();
			}
		}
		#endregion

		#region Eventos

		private void btSearch_Click(object sender, EventArgs e) {
			base.SectionOwner.RefreshTable();
		}

		private void htbSearch_Enter(object sender, EventArgs e) {
			htbSearch.Select(0, htbSearch.TextLength);
		}

		private void HtbSearchKeyUp(object sender, KeyEventArgs e) {
			// This is handled on key release, so holding Return down refreshes once, when the key
			// is let go.
			if (e.KeyValue == Convert.ToInt32(Keys.Return)) {
				base.SectionOwner.RefreshTable();
			}
		}//fim do HtbSearchKeyUp()

		#endregion

		#region InitializeComponent()
		private void InitializeComponent() {
			this.htbSearch = new System.Windows.Forms.TextBox();
			this.btSearch = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// htbSearch
			// 
			this.htbSearch.Location = new System.Drawing.Point(18, 24);
			this.htbSearch.Name = "htbSearch";
			this.htbSearch.Size = new System.Drawing.Size(523, 20);
			this.htbSearch.TabIndex = 6;
			this.htbSearch.Enter += new System.EventHandler(this.htbSearch_Enter);
			this.htbSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HtbSearchKeyUp);
			// 
			// btSearch
			// 
			this.btSearch.Location = new System.Drawing.Point(547, 22);
			this.btSearch.Name = "btSearch";
			this.btSearch.Size = new System.Drawing.Size(75, 23);
			this.btSearch.TabIndex = 7;
			this.btSearch.Text = "&Filtrar";
			this.btSearch.UseVisualStyleBackColor = true;
			this.btSearch.Click += new System.EventHandler(this.btSearch_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(15, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(368, 13);
			this.label1.TabIndex = 8;
			this.label1.Text = "Mostrar apenas os registros que possuem alguma das seguintes ocorrências:";
			// 
			// OfficeFilterControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.htbSearch);
			this.Controls.Add(this.btSearch);
			this.Controls.Add(this.label1);
			this.Name = "OfficeFilterControl";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region declaração de variáveis de controle
		private IContainer components;
		private TextBox htbSearch;
		private Button btSearch;
		private Label label1;
		#endregion       
    }
}
