/*
 * Installs the service as JalleVex under the LocalService account with automatic start, and after
 * the install commits uses WMI to turn on desktop interaction for it.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;
using System.Management;

namespace JalleVex
{
	[RunInstaller(true)]
	public class ProjectInstaller : Installer
	{
        private IContainer? components;
        private ServiceProcessInstaller serviceProcessInstaller1;
        private ServiceInstaller serviceMainInstaller;

        public ProjectInstaller()
		{
			InitializeComponent();
		}

		private void serviceMainInstaller_Committed(object sender, InstallEventArgs e)
		{
			ConnectionOptions options = new ConnectionOptions();
			options.Impersonation = ImpersonationLevel.Impersonate;
			ManagementScope mScope = new ManagementScope("root\\CIMV2", options);
			mScope.Connect();
			// The service name is quoted into the WMI path, so it must equal the name set in
			// InitializeComponent.
			ManagementObject tempService = new ManagementObject("Win32_Service.Name='" + serviceMainInstaller.ServiceName + "'");
			ManagementBaseObject inParams = tempService.GetMethodParameters("Change");
			inParams["DesktopInteract"] = true;
			ManagementBaseObject outParams = tempService.InvokeMethod("Change", inParams, null);
			// Win32_Service.Change reports failure as a nonzero ReturnValue rather than an
			// exception. The code is only logged, so the install still completes.
			uint returnValue = System.Convert.ToUInt32(outParams["ReturnValue"]);
			if (returnValue != 0)
			{
				Context?.LogMessage("Não foi possível permitir a interação com a área de trabalho no serviço '" + serviceMainInstaller.ServiceName + "' (código " + returnValue + "); serviços interativos exigem a conta LocalSystem.");
			}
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
			this.serviceProcessInstaller1 = new System.ServiceProcess.ServiceProcessInstaller();
			this.serviceMainInstaller = new System.ServiceProcess.ServiceInstaller();
			// serviceProcessInstaller1
			this.serviceProcessInstaller1.Account = System.ServiceProcess.ServiceAccount.LocalService;
			this.serviceProcessInstaller1.Password = null;
			this.serviceProcessInstaller1.Username = null;
			// serviceMainInstaller
			this.serviceMainInstaller.ServiceName = "JalleVex";
			this.serviceMainInstaller.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
			this.serviceMainInstaller.Committed += new System.Configuration.Install.InstallEventHandler(this.serviceMainInstaller_Committed);

			this.Installers.AddRange(new System.Configuration.Install.Installer[] {
		this.serviceProcessInstaller1,
		this.serviceMainInstaller});
		}
	}
}
