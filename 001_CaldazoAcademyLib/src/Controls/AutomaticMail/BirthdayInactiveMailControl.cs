using System.ComponentModel;


namespace Caldazo.Academy.Lib.Controls.AutomaticMail
{
    /// <summary>
    /// O e-mail de aniversário para alunos inativos não tem configuração própria.
    /// </summary>
    public partial class BirthdayInactiveMailControl : SpecificAutomaticControl
    {
        public BirthdayInactiveMailControl()
        {
            InitializeComponent();
        }
    }
}
