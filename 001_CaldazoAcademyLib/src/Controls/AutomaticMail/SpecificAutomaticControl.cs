using System.Windows.Forms;

namespace Caldazo.Academy.Lib.Controls.AutomaticMail
{
    /// <summary>
    /// Base dos controles de configuração específicos de cada e-mail automático. A configuração
    /// é guardada como texto no e-mail automático (AutomaticMail.StringConfig).
    /// </summary>
    public partial class SpecificAutomaticControl : UserControl
    {
        protected string _stringConfig;

        public SpecificAutomaticControl()
        {
            InitializeComponent();
        }

        public virtual string StringConfig
        {
            get { return _stringConfig; }
            set { _stringConfig = value; }
        }
    }
}
