/*
 * Marks a method or type with a backslash-separated use case path, which PermissionManager turns
 * into use case records and checks before the member runs.
 */
using System;
using System.Windows.Forms;

namespace Caldazo.Academy.Lib.AccessProfilePermissions
{
    public class PermissionRequiredAttribute : Attribute
    {
        private readonly string _description;
        private int _timeToExpire;
        /// <summary>
        /// Empty by default; the scan fills it with the member name.
        /// </summary>
        private string _info = string.Empty;

        public PermissionRequiredAttribute(string description)
        {
            _description = description;
        }

        public string Description
        {
            get { return _description; }
        }

        public string Info
        {
            get
            {
                return _info;
            }

            set
            {
                _info = value;
            }
        }

        public int TimeToExpireAction
        {
            get { return _timeToExpire; }
            set { _timeToExpire = value; }
        }

        /// <summary>
        /// Module list passed to the license check in Evaluate.
        /// </summary>
        public string Modules { get; set; }
    }
}
