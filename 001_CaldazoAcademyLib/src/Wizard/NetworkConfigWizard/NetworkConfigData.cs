using System.Windows.Forms;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Wizard;

namespace Caldazo.Academy.Lib.Wizard.NetworkConfigWizard
{
    /// <summary>
    /// Shared state of the network configuration wizard: the pages pass it along, the machine page
    /// fills ServerAddress, and Finish on the test page writes it to this machine's settings.
    /// </summary>
    public class NetworkConfigData
    {
        public WelcomePage WelcomePage { get; set; }
        public MachineSelectionPage MachineSelectionPage { get; set; }
        public NetworkTestPage TestPage { get; set; }

        /// <summary>
        /// Address of the computer that hosts the database.
        /// </summary>
        public string ServerAddress { get; set; }

        /// <summary>
        /// Grava o endereço do servidor do banco de dados nas configurações desta máquina.
        /// </summary>
        public void FlushInformation()
        {
            AppRegistry.Instance.DatabaseServerAddress = ServerAddress;
        }

        public DialogResult ShowWizard()
        {
            using (var wizard = new DlgWizard())
            {
                wizard.Text = "Assistente de Configuração de Rede";

                var page = new WelcomePage();
                page.NetworkConfigData = this;
                WelcomePage = page;

                wizard.ShowPage(page, false);

                return wizard.ShowDialog();
            }
        }
    }
}
