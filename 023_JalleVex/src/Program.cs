/*
 * Entry point: interactively, --install or --uninstall registers or removes this assembly as a
 * Windows service, and anything else does nothing. Under the service control manager it hosts
 * MainService.
 */
using System;
using System.Configuration.Install;
using System.Reflection;
using System.ServiceProcess;

namespace JalleVex
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            ServiceBase[] ServicesToRun = new ServiceBase[] { new MainService() };

            if (Environment.UserInteractive)
            {
                // Arguments are joined without separators, so only a single argument equal to a
                // switch matches.
                switch (string.Concat(args))
                {
                    case "--install":
                        ManagedInstallerClass.InstallHelper(new[] { Assembly.GetExecutingAssembly().Location });
                        break;

                    case "--uninstall":
                        ManagedInstallerClass.InstallHelper(new[] { "/u", Assembly.GetExecutingAssembly().Location });
                        break;

                    default:
                        break;
                }
            }
            else
            {
                ServiceBase.Run(ServicesToRun);
            }
        }
    }
}
