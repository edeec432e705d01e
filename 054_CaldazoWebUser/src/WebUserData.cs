/*
 * Represents a user as a set of named attributes that travels as an encrypted string. Setting
 * UserString decrypts and parses the string; reading it serializes and encrypts the current
 * attributes. Name, Domain and any other values live in the attribute collection, while the
 * privileges attribute is mirrored into a Privileges object. A change handler writes the privilege
 * set back into the attributes whenever a privilege is added or removed, so the encrypted string
 * stays in step.
 */
using System;
using System.Collections.Specialized;
using Caldazo.Web.User.Util;
using Caldazo.Web.User.Security;

namespace Caldazo.Web.User
{
    public class WebUserData
    {
        #region Static Fields

        private const string NAME_ATTRIBUTE = "name";
        private const string DOMAIN_ATTRIBUTE = "domain";
        private const string PRIVILEGES_ATTRIBUTE = "privileges";

        #endregion Static Fields
        #region Fields

        private readonly AttributesString _attrString = new AttributesString();
        private Privileges _privileges = new Privileges(String.Empty);

        #endregion Fields
        #region Constructors and Destructor

        public WebUserData(string userString)
        {
            // Subscribes before parsing so that edits to the initial empty set are written back;
            // UserString then moves the subscription onto the set it creates.
            _privileges.OnPrivilegesChanged += new EventHandler(_privileges_OnPrivilegesChanged);
            UserString = userString;
        }

        public WebUserData()
        {
            _privileges.OnPrivilegesChanged += new EventHandler(_privileges_OnPrivilegesChanged);
        }
        #endregion Methods

        #region Properties

        public Privileges PrivilegesContext
        {
            get { return _privileges; }
        }

        /// <summary>
        /// Name property.
        /// </summary>
        public string Name
        {
            get { return _attrString.Attributes[NAME_ATTRIBUTE]; }
            set { _attrString.Attributes[NAME_ATTRIBUTE] = value; }
        }

        public string Domain
        {
            get { return _attrString.Attributes[DOMAIN_ATTRIBUTE]; }
            set { _attrString.Attributes[DOMAIN_ATTRIBUTE] = value; }
        }

        /// <summary>
        /// UserString property
        /// </summary>
        public string UserString
        {
            set
            {
                _attrString.AttrString = DecryptUserString(value);
                // Unsubscribing before the set is replaced stops the old object from writing into
                // the attributes. The -= works with a new delegate because delegates to the same
                // method and target compare equal.
                _privileges.OnPrivilegesChanged -= new EventHandler(_privileges_OnPrivilegesChanged);
                // A missing or empty attribute gives an empty set, since the Privileges
                // constructor throws on null.
                if (String.IsNullOrEmpty(_attrString.Attributes[PRIVILEGES_ATTRIBUTE]))
                    _privileges = new Privileges(String.Empty);
                else
                    _privileges = new Privileges(_attrString.Attributes[PRIVILEGES_ATTRIBUTE]);
                _privileges.OnPrivilegesChanged += new EventHandler(_privileges_OnPrivilegesChanged);
            }

            get
            {
                return EncryptUserString(_attrString.AttrString); 
            }
        }

        public string UserAttributeString
        {
            get { return _attrString.AttrString; }
        }

        /// <summary>
        /// Writing the privileges key here does not update PrivilegesContext; only setting
        /// UserString parses that key again.
        /// </summary>
        public NameValueCollection Attributes
        {
            get { return _attrString.Attributes; }
        }

        #endregion Properties

        void _privileges_OnPrivilegesChanged(object sender, EventArgs e)
        {
            // Stores text such as "ADMIN, EDIT", which the attribute encoder later quotes.
            _attrString.Attributes[PRIVILEGES_ATTRIBUTE] = _privileges.ToString();
        }

        private string EncryptUserString(string input)
        {
            string output = RijnDaelEncryption.Encrypt(input, Constants.PUBLIC_KEY);
            return output;
        }

        private string DecryptUserString(string input)
        {
            string output = RijnDaelEncryption.Decrypt(input, Constants.PUBLIC_KEY);
            return output;
        }
    }
}
