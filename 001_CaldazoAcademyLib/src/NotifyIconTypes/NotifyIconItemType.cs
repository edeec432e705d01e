namespace Caldazo.Academy.Lib.NotifyIconTypes
{
    /// <summary>
    /// Tipos de itens do ícone na bandeja de sistema.
    /// </summary>
    public abstract class NotifyIconItemType
    {
        /// <summary>
        /// Untyped tag that lets a tray menu entry be matched back to what it represents.
        /// </summary>
        private object identifier;

        public object Identifier
        {
            get { return identifier; }
            set { identifier = value; }
        }
    }
}
