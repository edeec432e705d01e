/*
 * Holds a process-wide map of named option values, reached through the shared Instance; reading a
 * name that was never set throws KeyNotFoundException.
 */
using System;
using System.Collections.Generic;

namespace UpdateClient
{
    public class GlobalOptions
    {
        private Dictionary<string, object> _options = new Dictionary<string, object>();
        private static GlobalOptions instance = new GlobalOptions();

        public static GlobalOptions Instance
        {
            get { return GlobalOptions.instance; }
        }

        public GlobalOptions()
        {

        }

        public object this[String option]
        {
            get { return _options[option]; }
            set { _options[option] = value; }
        }
    }
}
