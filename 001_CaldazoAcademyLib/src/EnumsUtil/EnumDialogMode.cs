using System.ComponentModel;

namespace Caldazo.Academy.Lib.EnumsUtil
{
    /// <summary>
    /// Enumerador com todos os Tipos das janelas de Inclusão e Atualização.
    /// </summary>
    public enum EnumDialogMode
    {
        /// <summary>
        /// Enquanto a janela estiver aberta atua em modo Inclusão.
        /// <para>Após a confirmação, esta opção será automaticamente substituída por <see cref="EnumDialogMode.Update"/></para>
        /// </summary>
        [Description("Insert")]
        Insert = 0,
        /// <summary>
        /// Enquanto a janela estiver aberta atua em modo Atualização.
        /// <para>Se o tipo for <see cref="EnumDialogMode.Insert"/>, esta opção será automaticamente substituída no momento da Confirmação.</para>
        /// </summary>
        [Description("Update")]
        Update = 1
    }
}
