/*
 * A dialog that lists turnstile providers by name and returns the id of the one the user picks.
 * The caller sets ProvidersList before showing the dialog and reads SelectedProviderId after it
 * closes with OK. Closing with OK and no selection shows an error and keeps the dialog open. A
 * double-click in the list also confirms.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TalnoZa.ComboBox;
using TalnoZa;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Sections.Dialogs
{
	public class DlgSelectTurnstileProvider : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel pnlControlArea;

		private TalnoZa.Messages.MessageControl msgControl;
		private System.Windows.Forms.Panel pnlInfo;
		private Caldazo.Academy.Lib.Sections.HeaderControl hdHeader;
		private System.Windows.Forms.Panel pnlButtons;
		private System.Windows.Forms.Button btCancel;
		private System.Windows.Forms.Button btOK;
		private System.Windows.Forms.Timer tmrToolTip;
		private System.Windows.Forms.ListBox listBoxProvidersName;

		public DlgSelectTurnstileProvider()
		{
			InitializeComponent();
		}

		
		/// <summary>
		/// Write-only. It clears the list, then builds one Turnstile per id to get its
		/// ProviderName, keeping the id as the item's Id. A null list throws at ForEach.
		/// </summary>
		public	List<long> ProvidersList
		{
			set 
			{ 
				listBoxProvidersName.Items.Clear(); 
				value.ForEach(
					(x) =>
					{
                        ComboBoxItem item = new ComboBoxItem(new Lib.DataObjects.Turnstile(x).ProviderName,x);
						 listBoxProvidersName.Items.Add(item);
					});
			}
		}

		/// <summary>
		/// With no selection the cast gives null and reading Id throws, so read this only after an
		/// OK result. The FormClosing check guarantees a selection in that case.
		/// </summary>
		public long SelectedProviderId
		{
			get
			{
				return Convert.ToInt64(
					((ComboBoxItem) listBoxProvidersName.SelectedItem).Id);
			}

		}
		#region Events Handles
		
		/// <summary>
		/// Only closes with an OK result are checked. Cancel or the window's close button always
		/// closes.
		/// </summary>
		void DlgSelectProvider_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (DialogResult == DialogResult.OK)
			{
				if(this.listBoxProvidersName.SelectedItem == null )
				{
					ShowErrorMessage("Selecione um dos controles de acesso");
					e.Cancel = true;
				}
			}
		}
		
		
		void ShowErrorMessage(string message)
		{
			// msgControl starts with Visible = false in InitializeComponent, so Show is what makes
			// the message appear.
			this.msgControl.Hide();
			this.msgControl.Message = message;
			this.msgControl.Show();
		}
		
		#endregion

		/// <summary>
		/// Setting DialogResult closes a modal dialog through FormClosing. A double-click with
		/// nothing selected is still rejected there.
		/// </summary>
		private void listBoxProvidersName_DoubleClick(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}
		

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
			this.components = new System.ComponentModel.Container();
    		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgSelectTurnstileProvider));
			this.pnlControlArea = new System.Windows.Forms.Panel();
			this.listBoxProvidersName = new System.Windows.Forms.ListBox();
			this.msgControl = new TalnoZa.Messages.MessageControl();
			this.pnlInfo = new System.Windows.Forms.Panel();
			this.hdHeader = new Caldazo.Academy.Lib.Sections.HeaderControl();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.btCancel = new System.Windows.Forms.Button();
			this.btOK = new System.Windows.Forms.Button();
			this.tmrToolTip = new System.Windows.Forms.Timer(this.components);
			this.pnlControlArea.SuspendLayout();
			this.pnlInfo.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlControlArea
			// 
			this.pnlControlArea.Controls.Add(this.listBoxProvidersName);
			this.pnlControlArea.Controls.Add(this.msgControl);
			this.pnlControlArea.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlControlArea.Location = new System.Drawing.Point(0, 71);
			this.pnlControlArea.Name = "pnlControlArea";
			this.pnlControlArea.Size = new System.Drawing.Size(284, 153);
			this.pnlControlArea.TabIndex = 4;
			// 
			// listBoxProvidersName
			// 
			this.listBoxProvidersName.FormattingEnabled = true;
			this.listBoxProvidersName.Location = new System.Drawing.Point(12, 17);
			this.listBoxProvidersName.Name = "listBoxProvidersName";
			this.listBoxProvidersName.Size = new System.Drawing.Size(260, 95);
			this.listBoxProvidersName.TabIndex = 3;
			this.listBoxProvidersName.DoubleClick += new System.EventHandler(this.listBoxProvidersName_DoubleClick);
			
			// 
			// msgControl
			// 
			this.msgControl.BackColor = System.Drawing.Color.Transparent;
			this.msgControl.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.msgControl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.msgControl.Location = new System.Drawing.Point(0, 127);
			this.msgControl.Message = "";
			this.msgControl.MsgImage = ((System.Drawing.Image)(resources.GetObject("msgControl.MsgImage")));
			this.msgControl.Name = "msgControl";
			this.msgControl.Size = new System.Drawing.Size(284, 26);
			this.msgControl.TabIndex = 2;
			this.msgControl.Visible = false;
			
			// 
			// pnlInfo
			// 
			this.pnlInfo.BackColor = System.Drawing.Color.White;
			this.pnlInfo.Controls.Add(this.hdHeader);
			this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlInfo.Location = new System.Drawing.Point(0, 0);
			this.pnlInfo.Name = "pnlInfo";
			this.pnlInfo.Size = new System.Drawing.Size(284, 71);
			this.pnlInfo.TabIndex = 3;
			// 
			// hdHeader
			// 
			this.hdHeader.BackColor = System.Drawing.Color.Transparent;
			this.hdHeader.Description = "Selecione para liberar.";
			this.hdHeader.Dock = System.Windows.Forms.DockStyle.Fill;
			this.hdHeader.Image = ((System.Drawing.Image)(resources.GetObject("hdHeader.Image")));
			this.hdHeader.Location = new System.Drawing.Point(0, 0);
			this.hdHeader.Name = "hdHeader";
			this.hdHeader.Size = new System.Drawing.Size(284, 71);
			this.hdHeader.TabIndex = 0;
			this.hdHeader.Title = "Acesso";
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.btCancel);
			this.pnlButtons.Controls.Add(this.btOK);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Location = new System.Drawing.Point(0, 224);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(284, 38);
			this.pnlButtons.TabIndex = 5;
			// 
			// btCancel
			// 
			this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.Location = new System.Drawing.Point(204, 6);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(75, 23);
			this.btCancel.TabIndex = 1;
			this.btCancel.Text = "&Cancelar";
			this.btCancel.UseVisualStyleBackColor = true;
			
			// 
			// btOK
			// 
			this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btOK.Location = new System.Drawing.Point(123, 6);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(75, 23);
			this.btOK.TabIndex = 0;
			this.btOK.Text = "&OK";
			this.btOK.UseVisualStyleBackColor = true;
			
			// 
			// tmrToolTip
			// 
			this.tmrToolTip.Interval = 1500;
			// 
			// DlgSelectProvider
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 262);
			this.Controls.Add(this.pnlControlArea);
			this.Controls.Add(this.pnlInfo);
			this.Controls.Add(this.pnlButtons);
			this.Name = "DlgSelectProvider";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Seleção de controle de acesso";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgSelectProvider_FormClosing);
			this.pnlControlArea.ResumeLayout(false);
			this.pnlInfo.ResumeLayout(false);
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
