using System.Windows.Forms;

namespace TalnoZa.Shortcuts
{
    /// <summary>
    /// Interface utilizada para controles que possuem atalhos.
    /// todo programador que implementar esta controle deve  implementar todos
    /// seus comportamentos
    /// </summary>
    public interface IShortcutControl
    {
        /// <summary>
        /// Receives the key event from the host. Every member must be implemented.
        /// </summary>
        void SolveShortcut(object sender, KeyEventArgs e);
        void ShowShortcuts();
        void HideShortcuts();
    }
}
