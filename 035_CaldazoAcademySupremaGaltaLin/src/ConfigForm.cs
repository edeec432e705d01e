using System.Windows.Forms;
using Caldazo.Academy.EquipmentIntegrationPlugin.Providers;
using TalnoZa.ComboBox;
using static Caldazo.Academy.Lib.Util.FingerPrint;

namespace Caldazo.Academy.Suprema.GaltaLin
{
    /// <summary>
    /// The Suprema scanner's template formats: the one it identifies with (ANSI 378 or ISO
    /// 19794-2) and, optionally, a second one also kept at enrolment.
    /// </summary>
    public class ConfigForm : ProviderConfigDialog
    {
        private readonly ComboBox _firstTemplateType;
        private readonly ComboBox _secondTemplateType;

        public ConfigForm()
        {
            Text = "Configuração do Leitor Suprema";
            _firstTemplateType = AddChoice("Formato do template:",
                                           new ComboBoxItem("ANSI 378", EnumTemplateType.ANSI),
                                           new ComboBoxItem("ISO 19794-2", EnumTemplateType.ISO));
            _secondTemplateType = AddChoice("Segundo formato:",
                                            new ComboBoxItem("Nenhum", -1),
                                            new ComboBoxItem("ANSI 378", EnumTemplateType.ANSI),
                                            new ComboBoxItem("ISO 19794-2", EnumTemplateType.ISO));
            _firstTemplateType.SelectedIndex = 0;
            _secondTemplateType.SelectedIndex = 0;
        }

        public EnumTemplateType FirstTemplateType
        {
            get { return (EnumTemplateType)ChoiceValue(_firstTemplateType); }
            set { SelectChoice(_firstTemplateType, value); }
        }

        public EnumTemplateType? SecondTemplateType
        {
            get
            {
                var value = ChoiceValue(_secondTemplateType);
                return value is EnumTemplateType ? (EnumTemplateType)value : new EnumTemplateType?();
            }
            set { SelectChoice(_secondTemplateType, value.HasValue ? (object)value.Value : -1); }
        }
    }
}
