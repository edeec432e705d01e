/*
 * Hosts a set of input controls behind a tab strip, showing the one whose tab is selected in a
 * panel below it. AddInput stores each control in a tab item's Tag. Selecting a tab fires
 * tabExInputs_SelectedIndexChanged, which reads that Tag and calls ShowInput. ShowInput swaps the
 * control into pnlInput, resizes the container to the tab strip plus that control, and passes it
 * the current SectionOwner.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Util;
using TalnoZa;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections
{
	public class InputContainer : UserControl
	{
		/// <summary>
		/// Owner handed to each input control as it is shown, so setting SectionOwner later does
		/// not reach a control already on screen.
		/// </summary>
		TableSectionControl mobjSectionOwner = null;
		#region Builder Attributes

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel pnlInput;
		
		
		#endregion

		protected TabExControl tabExInputs;

		#region Constructors

		public InputContainer()
		{
			InitializeComponent();
		}

		#endregion

		#region Builder Methods

		public void AddInput(string title, string subtitle, InputControl inputCtrl)
		{
			// Height only ever grows here. With the designer's 38-pixel tab strip and a 152-pixel
			// input, the container becomes at least 190 pixels tall.
			int iHeight = this.tabExInputs.Height + inputCtrl.Height;

			if (this.Height < iHeight)
				this.Height = iHeight;


			TabExItem item = new TabExItem(title, subtitle);
			// The control travels in the tab's Tag; the selection handler casts it back to
			// InputControl.
			item.Tag = inputCtrl;

			this.tabExInputs.Items.Add(item);	
		}

		void inputCtrl_MessageBoxVisibleChanged(object sender, System.EventArgs e)
		{
			// BeginInvoke queues the resize on the UI thread, so it runs after the current event
			// finishes and not inside it.
			this.BeginInvoke(new System.EventHandler(Blebs), new Object[] { sender, e });
		}

		void Blebs(object state, System.EventArgs e)
		{
			// Recomputes the height from the control currently shown. Unlike AddInput, this can
			// also shrink the container.
			this.Height = mobjShowCtrl.Height + this.tabExInputs.Height;
		}

		public void RemoveInput(InputControl inputCtrl)
		{
		
		}

		/// <summary>
		/// Last control passed to ShowInput, or null after the panel was cleared.
		/// </summary>
		InputControl mobjShowCtrl;

		public void ShowInput(InputControl inputCtrl)
		{
			pnlInput.Select();
			pnlInput.SuspendLayout();
			// Only one input sits in the panel at a time, so the previous one is removed before
			// the new one is added.
			pnlInput.Controls.Clear();

			if (inputCtrl != null)
			{
				// This assignment can shrink the container as well as grow it.
				this.Height = this.tabExInputs.Height + inputCtrl.Height;

				pnlInput.Controls.Add(inputCtrl);
				inputCtrl.Select();

				inputCtrl.Dock = DockStyle.Fill;
				inputCtrl.Select();
				inputCtrl.SectionOwner = mobjSectionOwner;
			}
			mobjShowCtrl = inputCtrl;

			pnlInput.ResumeLayout();
		}

		#endregion

		#region Properties

		public TableSectionControl SectionOwner
		{
			set
			{
				this.mobjSectionOwner = value;
			}
			get
			{
				return this.mobjSectionOwner;
			}
		}

		public int TabSelected
		{
			get
			{
				return this.tabExInputs.SelectedIndex;
			}

			set
			{
				this.tabExInputs.SelectedIndex = value;
			}
		}
		#endregion

		#region Events

		private void tabExInputs_SelectedIndexChanged(object sender, System.EventArgs e)
		{

			// An index of -1 means no tab is selected, so the panel is emptied.
			if (this.tabExInputs.SelectedIndex != -1)
			{
				InputControl inpCont = (InputControl)this.tabExInputs.Items[this.tabExInputs.SelectedIndex].Tag;
				ShowInput(inpCont);
			}
			else
			{
				ShowInput(null);
			}

		}

		#endregion
		#region Methods

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlInput = new System.Windows.Forms.Panel();
			this.tabExInputs = new TalnoZa.TabExControl();
			this.SuspendLayout();
			// 
			// pnlInput
			// 
			this.pnlInput.BackColor = System.Drawing.SystemColors.Control;
			this.pnlInput.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlInput.Location = new System.Drawing.Point(0, 38);
			this.pnlInput.Name = "pnlInput";
			this.pnlInput.Size = new System.Drawing.Size(523, 96);
			this.pnlInput.TabIndex = 4;
			// 
			// tabExInputs
			// 
			this.tabExInputs.BackColor = System.Drawing.Color.White;
			this.tabExInputs.Dock = System.Windows.Forms.DockStyle.Top;
			this.tabExInputs.Location = new System.Drawing.Point(0, 0);
			this.tabExInputs.Name = "tabExInputs";
			this.tabExInputs.SelectedIndex = -1;
			this.tabExInputs.Size = new System.Drawing.Size(523, 38);
			this.tabExInputs.TabIndex = 3;
			this.tabExInputs.SelectedIndexChanged += new System.EventHandler(this.tabExInputs_SelectedIndexChanged);
			// 
			// InputContainer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.pnlInput);
			this.Controls.Add(this.tabExInputs);
			this.Name = "InputContainer";
			this.Size = new System.Drawing.Size(523, 134);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
