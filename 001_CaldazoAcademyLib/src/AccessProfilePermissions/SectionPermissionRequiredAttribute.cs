/*
 * Attribute carrying a use case description given at construction and an optional section name,
 * both plain settable strings.
 */
using System;

namespace Caldazo.Academy.Lib.AccessProfilePermissions
{
    public class SectionPermissionRequiredAttribute : Attribute
    {
        private string _description;

        public string Description
        {
            get { return _description; }
            set{ _description = value;}
        }

        /// <summary>
        /// Starts empty rather than null.
        /// </summary>
        private string _sectionName = string.Empty;

        public string SectionName
        {
            get { return _sectionName; }
            set { _sectionName = value; }
        }

        public SectionPermissionRequiredAttribute(string description)
        {
            _description = description;
        }
    }
}
