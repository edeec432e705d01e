using System.Windows.Forms;
using Caldazo.Academy.EquipmentIntegrationPlugin.Providers;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.EquipmentContainer.Providers.Garvedex
{
    /// <summary>The Garvedex Primme Access turnstile's settings.</summary>
    public class PrimmeConfigForm : ProviderConfigDialog
    {
        private readonly TextBox _ip;
        private readonly NumericUpDown _port;
        private readonly TextBox _academyName;
        private readonly NumericUpDown _openTime;
        private readonly NumericUpDown _freeDirection;

        public PrimmeConfigForm()
        {
            Text = "Configuração da Catraca Primme Access";
            _ip = AddText("IP:");
            _port = AddNumber("Porta:", 0, 65535);
            _academyName = AddText("Nome da academia:");
            _openTime = AddNumber("Tempo de liberação (s):", 0, 255);
            _freeDirection = AddNumber("Sentido livre:", 0, 255);
        }

        public string Ip { get { return _ip.Text; } set { _ip.Text = value; } }
        public int Port { get { return (int)_port.Value; } set { _port.Value = value; } }
        public string AcademyName { get { return _academyName.Text; } set { _academyName.Text = value; } }
        public int OpenTime { get { return (int)_openTime.Value; } set { _openTime.Value = value; } }
        public int FreeDirection { get { return (int)_freeDirection.Value; } set { _freeDirection.Value = value; } }
    }
}
