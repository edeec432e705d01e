/*
 * Hosts wizard pages with separate Cancelar, Voltar, Avançar and Finalizar buttons, each sending
 * its click to the matching method of the current page. ShowPage binds the page's Context to this
 * form, resizes the form so the page fits, docks the page and calls UpdateData. Finalizar carries
 * DialogResult.OK and Cancelar carries DialogResult.Cancel, so in a modal dialog those clicks also
 * close the form, unless a page sets IsDontClose first.
 */
namespace Caldazo.Wizard
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

    /// <summary>Tipo contendo informações sobre o DlgWizard</summary>
	public class DlgWizard : System.Windows.Forms.Form, IWizardContext
	{
		#region Variáveis e Properties privadas
		private System.Windows.Forms.Panel pnlPage;
		private System.Windows.Forms.Panel pnlControls;
		private System.Windows.Forms.GroupBox grpSeparator2;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnFinish;
		private System.Windows.Forms.Button btnPrior;
		private System.Windows.Forms.Button btnForward;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// One-shot veto, consumed and reset by the next Closing event.
		/// </summary>
		private bool isDontClose = false;
		public WizardPageControl currentPage = null;
		#endregion

		#region Criação e Destruição
		public DlgWizard()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Funções geradas pelo Designer
		/// <summary>
		/// Método necessário para suporte do Designer - não modifique 
		/// o conteúdo deste método com o editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlPage = new System.Windows.Forms.Panel();
			this.pnlControls = new System.Windows.Forms.Panel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnPrior = new System.Windows.Forms.Button();
			this.btnForward = new System.Windows.Forms.Button();
			this.btnFinish = new System.Windows.Forms.Button();
			this.grpSeparator2 = new System.Windows.Forms.GroupBox();
			this.pnlControls.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlPage
			// 
			this.pnlPage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlPage.Location = new System.Drawing.Point(0, 0);
			this.pnlPage.Name = "pnlPage";
			this.pnlPage.Size = new System.Drawing.Size(552, 300);
			this.pnlPage.TabIndex = 2;
			// 
			// pnlControls
			// 
			this.pnlControls.Controls.Add(this.btnCancel);
			this.pnlControls.Controls.Add(this.btnPrior);
			this.pnlControls.Controls.Add(this.btnForward);
			this.pnlControls.Controls.Add(this.btnFinish);
			this.pnlControls.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlControls.Location = new System.Drawing.Point(0, 303);
			this.pnlControls.Name = "pnlControls";
			this.pnlControls.Size = new System.Drawing.Size(552, 40);
			this.pnlControls.TabIndex = 3;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(168, 8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(88, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "&Cancelar";
			this.btnCancel.EnabledChanged += new System.EventHandler(this.NavButtons_EnabledChanged);
			this.btnCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// btnPrior
			// 
			this.btnPrior.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPrior.Location = new System.Drawing.Point(264, 8);
			this.btnPrior.Name = "btnPrior";
			this.btnPrior.Size = new System.Drawing.Size(88, 23);
			this.btnPrior.TabIndex = 2;
			this.btnPrior.Text = "&Voltar";
			this.btnPrior.EnabledChanged += new System.EventHandler(this.NavButtons_EnabledChanged);
			this.btnPrior.Click += new System.EventHandler(this.buttonPrior_Click);
			// 
			// btnForward
			// 
			this.btnForward.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnForward.Location = new System.Drawing.Point(360, 8);
			this.btnForward.Name = "btnForward";
			this.btnForward.Size = new System.Drawing.Size(88, 23);
			this.btnForward.TabIndex = 0;
			this.btnForward.Text = "&Avançar >>";
			this.btnForward.EnabledChanged += new System.EventHandler(this.NavButtons_EnabledChanged);
			this.btnForward.Click += new System.EventHandler(this.buttonForward_Click);
			// 
			// btnFinish
			// 
			this.btnFinish.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnFinish.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnFinish.Location = new System.Drawing.Point(456, 8);
			this.btnFinish.Name = "btnFinish";
			this.btnFinish.Size = new System.Drawing.Size(88, 23);
			this.btnFinish.TabIndex = 1;
			this.btnFinish.Text = "&Finalizar";
			this.btnFinish.EnabledChanged += new System.EventHandler(this.NavButtons_EnabledChanged);
			this.btnFinish.Click += new System.EventHandler(this.buttonFinish_Click);
			// 
			// grpSeparator2
			// 
			this.grpSeparator2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.grpSeparator2.Location = new System.Drawing.Point(0, 300);
			this.grpSeparator2.Name = "grpSeparator2";
			this.grpSeparator2.Size = new System.Drawing.Size(552, 3);
			this.grpSeparator2.TabIndex = 4;
			this.grpSeparator2.TabStop = false;
			// 
			// DlgWizard
			// 
			this.AcceptButton = this.btnFinish;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(552, 343);
			this.Controls.Add(this.pnlPage);
			this.Controls.Add(this.grpSeparator2);
			this.Controls.Add(this.pnlControls);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgWizard";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.DlgWizard_Closing);
			this.pnlControls.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region IWizardContext
		public bool IsDontClose { set { isDontClose = value; } }

		public bool HasPrior { get { return btnPrior.Enabled; }
			set { btnPrior.Enabled = value; }
		}

		public bool HasForward { get { return btnForward.Enabled; }
			set { btnForward.Enabled = value; }
		}

		public bool HasCancel { get { return btnCancel.Enabled; }
			set { btnCancel.Enabled = value; }
		}

		public bool HasFinish { get { return btnFinish.Enabled; }
			set { btnFinish.Enabled = value; }
		}

		public void SetControlButtons( ControlButtons controlButtons )
		{
			// All four are cleared first, so only the flags that are passed end up enabled; for
			// example, Prior|Cancel (5) leaves Avançar and Finalizar disabled.
			HasPrior = HasForward = HasCancel = HasFinish = false;
			if ( (controlButtons & ControlButtons.Prior) > 0 )
				HasPrior = true;
			if ( (controlButtons & ControlButtons.Forward) > 0 )
				HasForward = true;
			if ( (controlButtons & ControlButtons.Cancel) > 0 )
				HasCancel = true;
			if ( (controlButtons & ControlButtons.Finish) > 0 )
				HasFinish = true;
		}

		public void ShowPage( WizardPageControl page, bool isPrior )
		{
			currentPage = null;
			page.Context = this;
			pnlPage.Select();
			pnlPage.SuspendLayout();
			pnlPage.Controls.Clear();
			// For example, a 552x301 page in a 552x300 panel makes the form one pixel taller and
			// leaves its width unchanged.
			Size offsetSize = new Size(
				page.Size.Width-pnlPage.ClientSize.Width,
				page.Size.Height-pnlPage.ClientSize.Height );
			this.Width += offsetSize.Width;
			this.Height += offsetSize.Height;
			page.Dock = DockStyle.Fill;
			pnlPage.Controls.Add(page);
			page.Select();
			pnlPage.ResumeLayout(true);
			page.UpdateData(isPrior);
			currentPage = page;
			// Finalizar becomes the default again only when an EnabledChanged event fires.
			AcceptButton = null;
		}

		public void CloseWizard() { Close(); }
		#endregion

		#region Funções privadas
		/// <summary>
		/// Only Finalizar is ever made the AcceptButton; the other branches return without changing
		/// it.
		/// </summary>
		private void SelectDefaultButton()
		{
			if( btnFinish.Enabled ) AcceptButton = btnFinish;
			else if( btnForward.Enabled ) return;
			else if( btnPrior.Enabled ) return;
			else if( btnCancel.Enabled ) return;
		}
		#endregion

		#region Funções disparadas dos botões
		private void DlgWizard_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancels this close only, and clears the flag so the next close goes through.
			if (isDontClose)
			{
				e.Cancel = true;
				isDontClose = false;
			}
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			if ( currentPage != null ) currentPage.Cancel();
		}

		private void buttonPrior_Click(object sender, System.EventArgs e)
		{
			if ( currentPage != null ) currentPage.Prior();
		}

		private void buttonForward_Click(object sender, System.EventArgs e)
		{
			if ( currentPage != null ) currentPage.Forward();
		}

		private void buttonFinish_Click(object sender, System.EventArgs e)
		{
			if ( currentPage != null ) currentPage.Finish();
		}

		private void NavButtons_EnabledChanged(object sender, System.EventArgs e)
		{
			SelectDefaultButton();
		}
		#endregion

	}
}
