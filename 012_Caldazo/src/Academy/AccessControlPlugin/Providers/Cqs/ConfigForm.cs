using Caldazo.Academy.EquipmentIntegrationPlugin.Providers;

namespace Caldazo.Academy.AccessControlPlugin.Providers.Cqs
{
    /// <summary>The CQS (TCA.dll) turnstile's port: CommPort is the port's index, 0 for COM1.</summary>
    public class ConfigForm : ProviderConfigDialog
    {
        private readonly System.Windows.Forms.NumericUpDown _port;

        public ConfigForm()
        {
            Text = "Configuração da Catraca CQS";
            _port = AddNumber("Porta COM:", 1, 255);
        }

        public int CommPort
        {
            get { return (int)_port.Value - 1; }
            set { _port.Value = System.Math.Max(value + 1, 1); }
        }
    }
}
