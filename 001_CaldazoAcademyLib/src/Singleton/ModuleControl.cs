/*
 * Holds three feature flags (finances, body builder and access control) on one shared instance
 * that the static constructor creates. Each flag starts false until a caller sets it.
 */
namespace Caldazo.Academy.Lib.Singleton
{
    public class ModuleControl
    {
        private bool _hasFinances = false;
        public bool HasFinances
        {
            get { return _hasFinances; }
            set { _hasFinances = value; }
        }

        private bool _hasBodyBuilder = false;
        public bool HasBodyBuilder
        {
            get { return _hasBodyBuilder; }
            set { _hasBodyBuilder = value; }
        }

        private bool _hasAccessControl = false;
        public bool HasAccessControl
        {
            get { return _hasAccessControl; }
            set { _hasAccessControl = value; }
        }

        /// <summary>
        /// Created once by the static constructor and returned unchanged by Instance.
        /// </summary>
        private static ModuleControl _objSingleton;

        static ModuleControl()
        {
            _objSingleton = new ModuleControl();
        }

        public static ModuleControl Instance
        {
            get
            {
                return _objSingleton;
            }
        }
    }
}
