using System.Windows.Forms;
using Caldazo.Academy.EquipmentIntegrationPlugin.Providers;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.EquipmentContainer.Providers.BrileDex
{
    /// <summary>The BrileDex turnstile and face reader's settings.</summary>
    public class BrileDexProviderConfigForm : ProviderConfigDialog
    {
        private readonly TextBox _turnstileIp;
        private readonly TextBox _faceReaderIp;
        private readonly NumericUpDown _port;
        private readonly ComboBox _operationMode;
        private readonly ComboBox _openDirection;
        private readonly ComboBox _gateway;
        private readonly ComboBox _openTurnstileOption;

        public BrileDexProviderConfigForm(long providerId)
        {
            ProviderId = providerId;
            Text = "Configuração da Catraca BrileDex";
            _turnstileIp = AddText("IP da catraca:");
            _faceReaderIp = AddText("IP do leitor facial:");
            _port = AddNumber("Porta do leitor facial:", 0, 65535);
            _operationMode = AddChoice("Modo de operação:", EnumChoices<EnumOperationMode>());
            _openDirection = AddChoice("Sentido de liberação:", EnumChoices<EnumOpenDirection>());
            _gateway = AddChoice("Sentido de entrada:", EnumChoices<EnumGateway>());
            _openTurnstileOption = AddChoice("Liberação da catraca:", EnumChoices<EnumOpenTurnstileOption>());
        }

        /// <summary>The turnstile being configured.</summary>
        public long ProviderId { get; private set; }

        public string TurnstileIp { get { return _turnstileIp.Text; } set { _turnstileIp.Text = value; } }
        public string FaceReaderIp { get { return _faceReaderIp.Text; } set { _faceReaderIp.Text = value; } }
        public int Port { get { return (int)_port.Value; } set { _port.Value = value; } }
        public EnumOperationMode OperationMode { get { return (EnumOperationMode)(ChoiceValue(_operationMode) ?? default(EnumOperationMode)); } set { SelectChoice(_operationMode, value); } }
        public EnumOpenDirection OpenDirection { get { return (EnumOpenDirection)(ChoiceValue(_openDirection) ?? default(EnumOpenDirection)); } set { SelectChoice(_openDirection, value); } }
        public EnumGateway GateWay { get { return (EnumGateway)(ChoiceValue(_gateway) ?? default(EnumGateway)); } set { SelectChoice(_gateway, value); } }
        public EnumOpenTurnstileOption OpenTurnstileOption { get { return (EnumOpenTurnstileOption)(ChoiceValue(_openTurnstileOption) ?? default(EnumOpenTurnstileOption)); } set { SelectChoice(_openTurnstileOption, value); } }
    }
}
