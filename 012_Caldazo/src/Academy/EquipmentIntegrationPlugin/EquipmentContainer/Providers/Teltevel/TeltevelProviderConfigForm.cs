using System.Windows.Forms;
using Caldazo.Academy.EquipmentIntegrationPlugin.Providers;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.EquipmentContainer.Providers.Teltevel
{
    /// <summary>The Teltevel biometric turnstile's settings.</summary>
    public class TeltevelProviderConfigForm : ProviderConfigDialog
    {
        private readonly TextBox _ip;
        private readonly TextBox _academyName;
        private readonly NumericUpDown _openTime;
        private readonly NumericUpDown _sincTime;
        private readonly NumericUpDown _tipoAcionamento;
        private readonly NumericUpDown _sentidoGiro;

        public TeltevelProviderConfigForm()
        {
            Text = "Configuração da Catraca Teltevel";
            _ip = AddText("IP do relógio:");
            _academyName = AddText("Nome da academia:");
            _openTime = AddNumber("Tempo de liberação (s):", 0, 255);
            _sincTime = AddNumber("Sincronizar digitais a cada (min):", 0, 1440);
            _tipoAcionamento = AddNumber("Tipo de acionamento:", 0, 255);
            _sentidoGiro = AddNumber("Sentido de giro:", 0, 255);
        }

        public string Ip { get { return _ip.Text; } set { _ip.Text = value; } }
        public string AcademyName { get { return _academyName.Text; } set { _academyName.Text = value; } }
        public int OpenTime { get { return (int)_openTime.Value; } set { _openTime.Value = value; } }
        public int SincTime { get { return (int)_sincTime.Value; } set { _sincTime.Value = value; } }
        public int TipoAcionamento { get { return (int)_tipoAcionamento.Value; } set { _tipoAcionamento.Value = value; } }
        public int SentidoGiro { get { return (int)_sentidoGiro.Value; } set { _sentidoGiro.Value = value; } }
    }
}
