using System.Windows.Forms;
using Caldazo.Academy.EquipmentIntegrationPlugin.Providers;
using NITGEN.SDK.NBioBSP;
using TalnoZa.ComboBox;

namespace Caldazo.Academy.Nitgen.QuaraTia
{
    /// <summary>
    /// The Nitgen reader's settings: image qualities, security level (1 to 9) and which reader of
    /// this machine to use (255 lets the SDK choose); the reader is chosen only on its own station.
    /// </summary>
    public class ConfigForm : ProviderConfigDialog
    {
        private readonly NumericUpDown _enrollImageQuality;
        private readonly NumericUpDown _identifyImageQuality;
        private readonly NumericUpDown _verifyImageQuality;
        private readonly NumericUpDown _securityLevel;
        private readonly ComboBox _identifier;

        public ConfigForm()
        {
            Text = "Configuração do Leitor Nitgen";
            _enrollImageQuality = AddNumber("Qualidade no cadastro:", 0, 100);
            _identifyImageQuality = AddNumber("Qualidade na identificação:", 0, 100);
            _verifyImageQuality = AddNumber("Qualidade na verificação:", 0, 100);
            _securityLevel = AddNumber("Nível de segurança:", 1, 9);

            // 255 comes first, so it is the default and the value Identifier returns when nothing
            // is chosen.
            var readers = new System.Collections.Generic.List<ComboBoxItem> { new ComboBoxItem("Autodetectar", (short)255) };
            uint count;
            short[] ids;
            NBioAPI.Type.DEVICE_INFO_EX[] infos;
            // If enumeration fails, only the autodetect entry is offered.
            if (new NBioAPI().EnumerateDevice(out count, out ids, out infos) == NBioAPI.Error.NONE)
            {
                for (var i = 0; i < count; i++)
                    readers.Add(new ComboBoxItem("Leitor " + ids[i], ids[i]));
            }
            _identifier = AddChoice("Leitor:", readers.ToArray());
            _identifier.SelectedIndex = 0;
        }

        /// <summary>
        /// Setters clamp to the ranges given to AddNumber, as NumericUpDown throws on a Value
        /// outside its bounds: qualities to 100, the level to 1 to 9.
        /// </summary>
        public uint EnrollImageQuality { get { return (uint)_enrollImageQuality.Value; } set { _enrollImageQuality.Value = System.Math.Min(value, 100u); } }
        public uint IdentifyImageQuality { get { return (uint)_identifyImageQuality.Value; } set { _identifyImageQuality.Value = System.Math.Min(value, 100u); } }
        public uint VerifyImageQuality { get { return (uint)_verifyImageQuality.Value; } set { _verifyImageQuality.Value = System.Math.Min(value, 100u); } }
        public uint SecurityLevel { get { return (uint)_securityLevel.Value; } set { _securityLevel.Value = System.Math.Max(1u, System.Math.Min(value, 9u)); } }

        public short Identifier
        {
            get { return (short)(ChoiceValue(_identifier) ?? (short)255); }
            set { SelectChoice(_identifier, value); }
        }

        public bool CanSetIdentifier
        {
            get { return _identifier.Enabled; }
            // Disabling keeps the shown reader but stops the user changing it.
            set { _identifier.Enabled = value; }
        }
    }
}
