namespace TalnoZa.Patterns
{
    /// <summary>
    /// A singleton pattern using new() to create objects.
    /// 
    /// This type can be used to create class objects that are essentially
    /// singleton types. Use the newly created type directly by referencing
    /// TypeName.SingletonPattern&lt;TTypeName&gt;.Instance.MethodName(...)
    /// </summary>
    public class SingletonPattern<TType> where TType : class, new()
    {
        /// <summary>
        /// The static initializer creates the one instance when the closed generic type is first
        /// used, so every TType gets exactly one shared object built through its public
        /// parameterless constructor.
        /// </summary>
        private static TType _instance = new TType();

        public static TType Instance
        {
            get
            {
                return _instance;
            }
        }

        protected SingletonPattern()
        {
            this.OnCreate();
        }

        protected virtual void OnCreate()
        {
        }
    }
}
