namespace Caldazo.Academy.Lib.Singleton
{
    /// <summary>
    /// Define o nível de exceptions do sistema
    /// </summary>
    public enum EnumExceptionLevel : int
    {
        /// <summary>
        /// Levels rise from Low (0) to High (2). Comparisons depend on this order.
        /// </summary>
        Low,

        Medium,

        High
    }
}
