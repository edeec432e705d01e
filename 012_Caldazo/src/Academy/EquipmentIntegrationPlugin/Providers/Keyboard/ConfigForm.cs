using System.Windows.Forms;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Providers.Keyboard
{
    /// <summary>The keypad's device name, as the keyboard hook names the device that sent a key.</summary>
    public class ConfigForm : ProviderConfigDialog
    {
        private readonly TextBox _keyboardName;

        public ConfigForm()
        {
            Text = "Configuração do Teclado";
            _keyboardName = AddText("Nome do dispositivo:");
        }

        public string KeyboardName { get { return _keyboardName.Text; } set { _keyboardName.Text = value; } }
    }
}
