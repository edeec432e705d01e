using System.Windows.Forms;
using TalnoZa.ComboBox;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Providers.GenericPrinter
{
    /// <summary>The generic printer's settings: its port, whether it takes formatting, the left margin and the paper cut.</summary>
    public class ConfigGenericPrinter : ProviderConfigDialog
    {
        private readonly ComboBox _port;
        private readonly CheckBox _formatting;
        private readonly NumericUpDown _leftMargin;
        private readonly CheckBox _autoCut;

        public ConfigGenericPrinter()
        {
            Text = "Configuração da Impressora Genérica";
            _port = AddSerialPort("Porta:");
            _formatting = AddCheck("Usar formatação:");
            _leftMargin = AddNumber("Margem esquerda:", 0, 40);
            _autoCut = AddCheck("Corte automático:");
        }

        public string PrintPort { get { return _port.Text; } set { _port.Text = value; } }
        public string PrinterFormatting { get { return _formatting.Checked ? "true" : "false"; } set { _formatting.Checked = value != null && value.ToLower() == "true"; } }
        public int LeftMargin { get { return (int)_leftMargin.Value; } set { _leftMargin.Value = value; } }
        public bool AutoCut { get { return _autoCut.Checked; } set { _autoCut.Checked = value; } }
    }
}
