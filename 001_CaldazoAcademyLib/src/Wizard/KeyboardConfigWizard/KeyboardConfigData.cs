using System.Windows.Forms;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Wizard;

namespace Caldazo.Academy.Lib.Wizard.KeyboardConfigWizard
{
    /// <summary>
    /// Shared state of the keyboard configuration wizard: which device is the numeric keypad the
    /// pupils type their code on (its keys are kept from the other windows) and which is the
    /// conventional keyboard. Finish writes the keypad to this machine's settings.
    /// </summary>
    public class KeyboardConfigData
    {
        public WelcomePage WelcomePage { get; set; }
        public KeyboardKeyPage NumericKeyboardPage { get; set; }
        public KeyboardKeyPage ConventionalKeyboardPage { get; set; }
        public SuccessPage SuccessPage { get; set; }

        public string NumericKeyboardDeviceName { get; set; }
        public string ConventionalKeyboardDeviceName { get; set; }
        public string NumericKeyboardKeyPressedName { get; set; }
        public string ConventionalKeyboardKeyPressedName { get; set; }

        /// <summary>
        /// Both keyboards were identified and they are different devices.
        /// </summary>
        public bool IsConfigurationOk()
        {
            return !string.IsNullOrEmpty(NumericKeyboardDeviceName) &&
                   !string.IsNullOrEmpty(ConventionalKeyboardDeviceName) &&
                   NumericKeyboardDeviceName != ConventionalKeyboardDeviceName;
        }

        /// <summary>
        /// Grava o teclado numérico nas configurações desta máquina.
        /// </summary>
        public void FlushInformation()
        {
            AppRegistry.Instance.NumericKeyboardDeviceName = NumericKeyboardDeviceName;
        }

        public DialogResult ShowWizard()
        {
            using (var wizard = new DlgWizard())
            {
                wizard.Text = "Assistente de Configuração de Teclados";

                var page = new WelcomePage();
                page.KeyboardConfigData = this;
                WelcomePage = page;

                wizard.ShowPage(page, false);

                return wizard.ShowDialog();
            }
        }
    }
}
