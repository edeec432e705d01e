using System.Windows.Forms;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Providers.CqsTurnstile
{
    /// <summary>A CQS serial turnstile's settings: port, answer and access times and the display's messages.</summary>
    public class ConfigForm : ProviderConfigDialog
    {
        private readonly ComboBox _port;
        private readonly NumericUpDown _answerTime;
        private readonly NumericUpDown _accessTime;
        private readonly TextBox _messageAccessGranted;
        private readonly TextBox _messageAccessDenied;

        public ConfigForm()
        {
            Text = "Configuração da Catraca CQS";
            _port = AddSerialPort("Porta serial:");
            _answerTime = AddNumber("Tempo de resposta (ms):", 0, 10000);
            _accessTime = AddNumber("Tempo de acesso (s):", 0, 600);
            _messageAccessGranted = AddText("Mensagem de acesso liberado:");
            _messageAccessDenied = AddText("Mensagem de acesso negado:");
        }

        public string Port { get { return _port.Text; } set { _port.Text = value; } }
        public int AnswerTime { get { return (int)_answerTime.Value; } set { _answerTime.Value = value; } }
        public int AccessTime { get { return (int)_accessTime.Value; } set { _accessTime.Value = value; } }
        public string MessageAccessGranted { get { return _messageAccessGranted.Text; } set { _messageAccessGranted.Text = value; } }
        public string MessageAccessDenied { get { return _messageAccessDenied.Text; } set { _messageAccessDenied.Text = value; } }
    }
}
