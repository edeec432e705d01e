using System.Windows.Forms;
using Caldazo.Academy.EquipmentIntegrationPlugin.Providers;
using TalnoZa.ComboBox;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.EquipmentContainer.Providers.Garvedex
{
    /// <summary>The Garvedex 7x turnstile's settings: the clock's number, how it is reached (TCP or serial) and its behaviour.</summary>
    public class ProviderConfigForm : ProviderConfigDialog
    {
        private readonly NumericUpDown _relogio;
        private readonly ComboBox _communicationType;
        private readonly TextBox _ip;
        private readonly NumericUpDown _port;
        private readonly ComboBox _serialPort;
        private readonly NumericUpDown _speed;
        private readonly TextBox _academyName;
        private readonly NumericUpDown _openTime;
        private readonly NumericUpDown _freeDirection;
        private readonly CheckBox _autoFixRemove;
        private readonly CheckBox _autoFixRecover;
        private readonly CheckBox _firmwareOld;

        public ProviderConfigForm()
        {
            Text = "Configuração da Catraca Garvedex";
            _relogio = AddNumber("Número do relógio:", 0, 255);
            _communicationType = AddChoice("Comunicação:",
                                           new ComboBoxItem("Serial", GarvedexTurnstileProviderBase.EnumComType.Serial),
                                           new ComboBoxItem("TCP/IP", GarvedexTurnstileProviderBase.EnumComType.Tcp));
            _ip = AddText("IP:");
            _port = AddNumber("Porta:", 0, 65535);
            _serialPort = AddSerialPort("Porta serial:");
            _speed = AddNumber("Velocidade:", 0, 115200);
            _academyName = AddText("Nome da academia:");
            _openTime = AddNumber("Tempo de liberação (s):", 0, 255);
            _freeDirection = AddNumber("Sentido livre:", 0, 255);
            _autoFixRemove = AddCheck("Remover digitais excedentes:");
            _autoFixRecover = AddCheck("Recuperar digitais ausentes:");
            _firmwareOld = AddCheck("Firmware antigo:");
        }

        public byte Relogio { get { return (byte)_relogio.Value; } set { _relogio.Value = value; } }
        public GarvedexTurnstileProviderBase.EnumComType CommunicationType
        {
            get { return (GarvedexTurnstileProviderBase.EnumComType)(ChoiceValue(_communicationType) ?? GarvedexTurnstileProviderBase.EnumComType.Tcp); }
            set { SelectChoice(_communicationType, value); }
        }
        public string Ip { get { return _ip.Text; } set { _ip.Text = value; } }
        public int Port { get { return (int)_port.Value; } set { _port.Value = value; } }
        public string SerialPort { get { return _serialPort.Text; } set { _serialPort.Text = value; } }
        public int Speed { get { return (int)_speed.Value; } set { _speed.Value = value; } }
        public string AcademyName { get { return _academyName.Text; } set { _academyName.Text = value; } }
        public int OpenTime { get { return (int)_openTime.Value; } set { _openTime.Value = value; } }
        public int FreeDirection { get { return (int)_freeDirection.Value; } set { _freeDirection.Value = value; } }
        public bool AutoFixRemoveFingerPrints { get { return _autoFixRemove.Checked; } set { _autoFixRemove.Checked = value; } }
        public bool AutoFixRecoverFingerPrints { get { return _autoFixRecover.Checked; } set { _autoFixRecover.Checked = value; } }
        public bool FirwareOld { get { return _firmwareOld.Checked; } set { _firmwareOld.Checked = value; } }
    }
}
