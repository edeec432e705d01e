using System.Windows.Forms;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Providers.SimpleVehicleGate
{
    /// <summary>The vehicle gate's serial port.</summary>
    public class ConfigForm : ProviderConfigDialog
    {
        private readonly ComboBox _port;

        public ConfigForm()
        {
            Text = "Configuração da Cancela";
            _port = AddSerialPort("Porta serial:");
        }

        public string Port { get { return _port.Text; } set { _port.Text = value; } }
    }
}
