using System.Windows.Forms;

namespace SoldaTro {
    /// <summary>
    /// Mostra uma mensagem com OK e Cancelar.
    /// </summary>
    public static class MessageForm {
        public static DialogResult ShowMessage(string message) {
            return MessageBox.Show(message, "SoldaTro", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
        }
    }
}
