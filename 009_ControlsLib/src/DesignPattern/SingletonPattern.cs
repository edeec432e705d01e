namespace ControlsLib.DesignPattern
{
    /// <summary>
    /// The same singleton as TalnoZa.Patterns.SingletonPattern under the name the callers of this
    /// namespace use: both names hand out one shared instance per type.
    /// </summary>
    public class SingletonPattern<TType> : TalnoZa.Patterns.SingletonPattern<TType> where TType : class, new()
    {
        protected SingletonPattern()
        {
        }
    }
}
