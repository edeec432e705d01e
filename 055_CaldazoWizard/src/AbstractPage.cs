/*
 * Shows a read-only multi-line text box, a picture in a white strip on the left, a title and a
 * subtitle as one wizard page. It relies on ShowPage having set context before the Load event
 * fires. On Load it enables Cancel, Finish and Prior and disables Forward, so it acts as a last
 * step. Prior returns to whatever page the caller stored in PriorPage, while Forward, Cancel and
 * Finish do nothing here.
 */
namespace Caldazo.Wizard
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

    /// <summary>
    /// Summary description for AbstractPage.
    /// </summary>
    public class AbstractPage : WizardPageControl
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.TextBox textAbstract;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.PictureBox pictureAbstract;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Label labelSub;

		#region Form data
		/// <summary>
		/// Page to go back to; while it stays null, Prior does nothing.
		/// </summary>
		private WizardPageControl priorPage = null;
		public WizardPageControl PriorPage { set { priorPage = value; } get { return priorPage; } }

		public object Abstract {
			get { return textAbstract.Text; } 
			// The value must not be null, because ToString is called on it; any object is shown as
			// its string form.
			set { textAbstract.Text = value.ToString(); }
		}

		public Image Picture
		{
			get { return pictureAbstract.Image; }
			set { pictureAbstract.Image = value; }
		}

		public string Title {
			get { return labelTitle.Text; }
			set { labelTitle.Text = value; }
		}

		public string SubTitle {
			get { return labelSub.Text; }
			set { labelSub.Text = value; }
		}
		#endregion

		#region Start
		public AbstractPage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		#endregion

		#region Destrutor
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Funções geradas pelo Designer
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.textAbstract = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.pictureAbstract = new System.Windows.Forms.PictureBox();
			this.labelTitle = new System.Windows.Forms.Label();
			this.labelSub = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// textAbstract
			// 
			this.textAbstract.BackColor = System.Drawing.SystemColors.Control;
			this.textAbstract.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.textAbstract.Location = new System.Drawing.Point(160, 96);
			this.textAbstract.Multiline = true;
			this.textAbstract.Name = "textAbstract";
			this.textAbstract.ReadOnly = true;
			this.textAbstract.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textAbstract.Size = new System.Drawing.Size(376, 184);
			this.textAbstract.TabIndex = 0;
			this.textAbstract.Text = "";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Controls.Add(this.pictureAbstract);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(144, 301);
			this.panel1.TabIndex = 1;
			// 
			// pictureAbstract
			// 
			this.pictureAbstract.Location = new System.Drawing.Point(12, 16);
			this.pictureAbstract.Name = "pictureAbstract";
			this.pictureAbstract.Size = new System.Drawing.Size(124, 232);
			this.pictureAbstract.TabIndex = 5;
			this.pictureAbstract.TabStop = false;
			// 
			// labelTitle
			// 
			this.labelTitle.AutoSize = true;
			this.labelTitle.Font = new System.Drawing.Font("Franklin Gothic Medium", 13.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelTitle.Location = new System.Drawing.Point(160, 16);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(0, 24);
			this.labelTitle.TabIndex = 2;
			// 
			// labelSub
			// 
			this.labelSub.Location = new System.Drawing.Point(160, 56);
			this.labelSub.Name = "labelSub";
			this.labelSub.Size = new System.Drawing.Size(376, 32);
			this.labelSub.TabIndex = 3;
			// 
			// AbstractPage
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.labelSub);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.textAbstract);
			this.Controls.Add(this.panel1);
			this.Name = "AbstractPage";
			this.Load += new System.EventHandler(this.AbstractPage_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Funções disparadas dos botões
		public override void Prior()
		{
			// Without a stored page the click has no effect and the wizard stays on this page.
			if (priorPage != null)
			{
				context.ShowPage(priorPage, false);
			}
		}

		public override void Forward()
		{
		}

		public override void Cancel()
		{
		}

		public override void Finish()
		{
		}
		#endregion
		
		#region Form events
		private void AbstractPage_Load(object sender, System.EventArgs e)
		{
			// Runs once, when the control first loads, and overrides the flags that the previous
			// page left on the host.
			context.HasCancel = true;
			context.HasFinish = true;
			context.HasForward = false;
			context.HasPrior = true;
		}
		#endregion
    }
}
