/*
 * Hosts wizard pages with a single Forward button that doubles as Finish. When HasFinish is on,
 * that button is enabled and its click goes to the page's Finish instead of Forward.
 * SelectDefaultButton relabels it Concluir with DialogResult.OK, but it runs only from
 * EnabledChanged, so the label changes only when some button's enabled state actually flips.
 * ShowPage swaps pages in, resizing the form to fit each one, and a page can cancel the next close
 * once through IsDontClose.
 */
namespace Caldazo.Wizard
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Caldazo.Wizard;

    /// <summary>Tipo contendo informações sobre o Wizard</summary>
	public class DlgSimpleWizard : System.Windows.Forms.Form, IWizardContext
	{
		#region Variáveis e Properties privadas
		private System.Windows.Forms.Panel pnlPage;
		private System.Windows.Forms.Panel pnlControls;
		private System.Windows.Forms.GroupBox grpSeparator2;
		private System.Windows.Forms.Button btnPrior;
		private System.Windows.Forms.Button btnForward;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// One-shot veto, consumed and reset by the next Closing event.
		/// </summary>
		private bool isDontClose = false;
		/// <summary>
		/// Finish mode is kept here because there is no separate Finish button; btnForward serves
		/// both roles.
		/// </summary>
		private bool hasFinish = false;
		public WizardPageControl currentPage = null;
		private System.Windows.Forms.PictureBox pictureApp;
		public Image PictureApp { get {return pictureApp.Image;} set {pictureApp.Image = value;} }
		#endregion

		#region Criação e Destruição
		public DlgSimpleWizard()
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
			base.Dispose ( disposing );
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
			this.pictureApp = new System.Windows.Forms.PictureBox();
			this.btnPrior = new System.Windows.Forms.Button();
			this.btnForward = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.grpSeparator2 = new System.Windows.Forms.GroupBox();
			this.pnlControls.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlPage
			// 
			this.pnlPage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlPage.Location = new System.Drawing.Point(0, 0);
			this.pnlPage.Name = "pnlPage";
			this.pnlPage.Size = new System.Drawing.Size(498, 284);
			this.pnlPage.TabIndex = 2;
			// 
			// pnlControls
			// 
			this.pnlControls.Controls.Add(this.pictureApp);
			this.pnlControls.Controls.Add(this.btnPrior);
			this.pnlControls.Controls.Add(this.btnForward);
			this.pnlControls.Controls.Add(this.btnCancel);
			this.pnlControls.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlControls.Location = new System.Drawing.Point(0, 287);
			this.pnlControls.Name = "pnlControls";
			this.pnlControls.Size = new System.Drawing.Size(498, 40);
			this.pnlControls.TabIndex = 3;
			// 
			// pictureApp
			// 
			this.pictureApp.Dock = System.Windows.Forms.DockStyle.Left;
			this.pictureApp.Location = new System.Drawing.Point(0, 0);
			this.pictureApp.Name = "pictureApp";
			this.pictureApp.Size = new System.Drawing.Size(184, 40);
			this.pictureApp.TabIndex = 3;
			this.pictureApp.TabStop = false;
			// 
			// btnPrior
			// 
			this.btnPrior.Location = new System.Drawing.Point(248, 8);
			this.btnPrior.Name = "btnPrior";
			this.btnPrior.TabIndex = 2;
			this.btnPrior.Text = "<< &Voltar";
			this.btnPrior.Click += new System.EventHandler(this.buttonPrior_Click);
			this.btnPrior.EnabledChanged += new System.EventHandler(this.NavButtons_EnabledChanged);
			// 
			// btnForward
			// 
			this.btnForward.Location = new System.Drawing.Point(323, 8);
			this.btnForward.Name = "btnForward";
			this.btnForward.TabIndex = 0;
			this.btnForward.Text = "&Avançar >>";
			this.btnForward.Click += new System.EventHandler(this.buttonForward_Click);
			this.btnForward.EnabledChanged += new System.EventHandler(this.NavButtons_EnabledChanged);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(416, 8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancelar";
			this.btnCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			this.btnCancel.EnabledChanged += new System.EventHandler(this.NavButtons_EnabledChanged);
			// 
			// grpSeparator2
			// 
			this.grpSeparator2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.grpSeparator2.Location = new System.Drawing.Point(0, 284);
			this.grpSeparator2.Name = "grpSeparator2";
			this.grpSeparator2.Size = new System.Drawing.Size(498, 3);
			this.grpSeparator2.TabIndex = 4;
			this.grpSeparator2.TabStop = false;
			// 
			// DlgSimpleWizard
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(498, 327);
			this.Controls.Add(this.pnlPage);
			this.Controls.Add(this.grpSeparator2);
			this.Controls.Add(this.pnlControls);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgSimpleWizard";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.DlgWizard_Closing);
			this.pnlControls.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region IWizardContext
		public void SetControlButtons( ControlButtons controlButtons )
		{
			// The chain assigns right to left, so HasFinish=false runs first and disables
			// btnForward before the rest are cleared. For example, Prior|Finish (9) ends with
			// btnForward enabled in Finish mode, Prior enabled and Cancel disabled.
			HasPrior = HasForward = HasCancel = HasFinish = false;
			if ( (controlButtons & ControlButtons.Finish) > 0 )
				HasFinish = true;
			if ( (controlButtons & ControlButtons.Prior) > 0 )
				HasPrior = true;
			if ( (controlButtons & ControlButtons.Forward) > 0 )
				HasForward = true;
			if ( (controlButtons & ControlButtons.Cancel) > 0 )
				HasCancel = true;
		}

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

		public bool HasFinish { get { return hasFinish; }
			set
			{
				hasFinish = value;
				// When value is false, !value is true, so turning Finish off always disables
				// btnForward, even if Forward was on.
				if ( hasFinish ) btnForward.Enabled = true;
				else if ( !HasForward || !value ) btnForward.Enabled = false;
			}
		}

		public void ShowPage( WizardPageControl page, bool isPrior )
		{
			// While this is null, every click handler's null check makes it a no-op until the new
			// page is fully installed.
			currentPage = null;
			page.Context = this;
			pnlPage.Select();
			pnlPage.SuspendLayout();
			pnlPage.Controls.Clear();
			// The form grows by the gap between the page and the panel: a 552x301 page in a
			// 498x284 panel adds 54 to the width and 17 to the height.
			Size offsetSize = new Size(
				page.Size.Width-pnlPage.ClientSize.Width,
				page.Size.Height-pnlPage.ClientSize.Height );
			this.Width += offsetSize.Width;
			this.Height += offsetSize.Height;
			page.Dock = DockStyle.Fill;
			pnlPage.Controls.Add(page);
			page.Select();
			pnlPage.ResumeLayout(true);
			// UpdateData is called only after the page is docked and laid out.
			page.UpdateData(isPrior);
			currentPage = page;
			// AcceptButton is set again only when a navigation button's Enabled value changes.
			AcceptButton = null;
		}

		public void CloseWizard() { Close(); }
		#endregion

		#region Funções privadas
		/// <summary>
		/// Priority is Forward, then Prior, then Cancel. When none is enabled, AcceptButton is left
		/// as it was.
		/// </summary>
		private void SelectDefaultButton()
		{
			if( btnForward.Enabled )
			{
				if( hasFinish ) {
					btnForward.Text = "Concluir";
					btnForward.DialogResult = DialogResult.OK;
					this.AcceptButton = btnForward;
				}
				else 
				{
					btnForward.Text = "&Avançar >>";
					btnForward.DialogResult = DialogResult.None;
					this.AcceptButton = btnForward;
				}
			}
			else if( btnPrior.Enabled ) this.AcceptButton = btnPrior;
			else if( btnCancel.Enabled ) this.AcceptButton = btnCancel;
		}
		#endregion

		#region Funções disparadas dos botões
		private void DlgWizard_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (isDontClose)
			{
				// Cancels this close only, and clears the flag so the next close goes through.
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
			// The same button calls Finish or Forward depending on the mode set through HasFinish.
			if ( hasFinish )
			{
				if ( currentPage != null ) currentPage.Finish();
			}
			else
			{
				if ( currentPage != null ) currentPage.Forward();
			}
		}

		private void NavButtons_EnabledChanged(object sender, System.EventArgs e)
		{
			SelectDefaultButton();
		}
		#endregion
	}
}
