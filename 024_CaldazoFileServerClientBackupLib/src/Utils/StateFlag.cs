namespace Caldazo.FileServer.Client.Backup.Lib.Utils
{
    /// <summary>
    /// Helper class for change management of a state flag.
    /// </summary>
    public class StateFlag<TType>
    {
        private TType _newValue;
        private TType _oldValue;

        /// <summary>
        /// Returns true if the value has changed, otherwise false.
        /// </summary>
        public bool HasChanged
        {
            // Before any assignment, both values hold default(TType), so this is false.
            get { return !Equals(_oldValue, _newValue); }
        }

        /// <summary>
        /// Gets or sets the flag storing the old and the new value.
        /// </summary>
        public TType Value
        {
            get { return _newValue; }
            set 
            { 
                _oldValue = _newValue; 
                _newValue = value; 
            }
        }
    }
}
