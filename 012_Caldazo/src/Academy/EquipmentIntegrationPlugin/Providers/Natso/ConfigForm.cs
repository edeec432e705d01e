using System.Windows.Forms;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Providers.Natso
{
    /// <summary>The Natso turnstile's settings: serial port, answer and access times.</summary>
    public class ConfigForm : ProviderConfigDialog
    {
        private readonly ComboBox _port;
        private readonly NumericUpDown _answerTime;
        private readonly NumericUpDown _accessTime;

        public ConfigForm()
        {
            Text = "Configuração da Catraca Natso";
            _port = AddSerialPort("Porta serial:");
            _answerTime = AddNumber("Tempo de resposta (ms):", 0, 10000);
            _accessTime = AddNumber("Tempo de acesso (s):", 0, 600);
        }

        public string Port { get { return _port.Text; } set { _port.Text = value; } }
        public int AnswerTime { get { return (int)_answerTime.Value; } set { _answerTime.Value = value; } }
        public int AccessTime { get { return (int)_accessTime.Value; } set { _accessTime.Value = value; } }
    }
}
