/*
 * Base class for wizard pages: the host assigns Context in ShowPage, calls UpdateData, and sends
 * navigation clicks to Prior, Forward, Cancel and Finish. Prior, Forward and Cancel throw unless a
 * subclass overrides them, while UpdateData and Finish default to doing nothing.
 */
namespace Caldazo.Wizard
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	public class WizardPageControl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components = null;

		#region Variáveis e Properties privadas
		/// <summary>
		/// Protected so that subclasses call the host directly; it stays null until ShowPage
		/// assigns it.
		/// </summary>
		protected IWizardContext context;
		public IWizardContext Context { get { return context; } set { context = value; } }
		#endregion

		public WizardPageControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region Funções geradas pelo Designer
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

		private void InitializeComponent()
		{
			this.Name = "WizardPageControl";
			this.Size = new System.Drawing.Size(552, 301);

		}
		#endregion

		#region Funções disparadas dos botões
		public virtual void UpdateData( bool isPrior ) {}

		public virtual void Prior()
		{
			throw new NotImplementedException("Função virtual Prior não implementada");
		}

		public virtual void Forward()
		{
			throw new NotImplementedException("Função virtual Forward não implementada");
		}

		public virtual void Cancel()
		{
			throw new NotImplementedException("Função virtual Cancel não implementada");
		}

		public virtual void Finish() {}
		#endregion
	}
}
