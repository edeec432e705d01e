/*
 * Holds a user's privileges as an ordered list of names, parsed from a comma-separated string and
 * written back in the same form by ToString. Every name is checked against a validator pattern
 * before it enters the list. Each successful add or remove raises OnPrivilegesChanged, so an owner
 * can re-serialize the set. PrivilegeException reports names that the validator rejects.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace Caldazo.Web.User {
    public class PrivilegeException: Exception
    {
        public PrivilegeException(string message) : base(message)
        {
        }
    }

    public class Privileges {
        /// <summary>
        /// IsMatch is unanchored, so a name passes if it contains at least one uppercase letter,
        /// digit or underscore anywhere; for example, "read-A" matches on "A", while "abc" fails.
        /// </summary>
        private static Regex _privilegeValidator = new Regex(@"[A-Z0-9_]+", RegexOptions.Compiled | RegexOptions.Singleline);
        /// <summary>
        /// Captures each run of non-comma characters after optional leading whitespace, ending at a
        /// comma or at the end of the text; "A, B" yields "A" and "B", and an empty text yields no
        /// match.
        /// </summary>
        private static Regex _privilegeExtractor = new Regex(@"[\s]*(?<privilege>[^\,]+)($|\,)", RegexOptions.Compiled | RegexOptions.Singleline);
        private List<string> _privilegesList = new List<string>();
        public event EventHandler OnPrivilegesChanged;

        /// <summary>
        /// Null is rejected, while an empty string produces an empty set.
        /// </summary>
        public Privileges(string privilegesText)
        {
            if (privilegesText == null)
                throw new ArgumentNullException("privilegesText");

            Parse(privilegesText);
        }

        /// <summary>
        /// ToArray returns a new array, so changing it neither alters the set nor raises the event.
        /// </summary>
        public string[] PrivilegesSet {
            get {
                return _privilegesList.ToArray();
            }
        }

        /// <summary>
        /// Passing null reaches Regex.IsMatch, which throws ArgumentNullException. The lookup is an
        /// exact, case-sensitive match.
        /// </summary>
        public bool HasPrivilege(string privilege) {
            if (!_privilegeValidator.IsMatch(privilege))
                throw new PrivilegeException("O privilégio '" + privilege + "' não está dentro dos padrões de privilégios aceitos.");

            return _privilegesList.Contains(privilege);
        }

        public void AddPrivilege(string privilege) {

            if(privilege == null)
                throw new ArgumentNullException("privilege");

            if (!_privilegeValidator.IsMatch(privilege))
                throw new PrivilegeException("O privilégio '" + privilege + "' não está dentro dos padrões de privilégios aceitos.");

            if (_privilegesList.Contains(privilege))
                throw new InvalidOperationException("O privilégio '" + privilege + "' já existe no conjunto.");

            _privilegesList.Add(privilege);

            // Raised only after the list has changed, so handlers read the new contents.
            if (OnPrivilegesChanged != null)
                OnPrivilegesChanged(this, EventArgs.Empty);
        }

        public void RemovePrivilege(string privilege) {

            if(privilege == null)
                throw new ArgumentNullException("privilege");

            if (!_privilegeValidator.IsMatch(privilege))
                throw new PrivilegeException("O privilégio '" + privilege + "' não está dentro dos padrões de privilégios aceitos.");

            if (!_privilegesList.Contains(privilege))
                throw new InvalidOperationException("O privilégio '"+privilege+"' não existe no conjunto.");

            // List.Remove drops only the first matching entry.
            _privilegesList.Remove(privilege);

            if(OnPrivilegesChanged != null)
                OnPrivilegesChanged(this,EventArgs.Empty);

        }

        /// <summary>
        /// Joins the names with ", " and trims separators from both ends: ["A","B"] first builds
        /// "A, B, " and then returns "A, B". An empty set returns an empty string, which the
        /// constructor accepts.
        /// </summary>
        public override string ToString() {

            StringBuilder sb = new StringBuilder();

            foreach (string privilege in _privilegesList)
            {
                sb.Append(privilege).Append(", ");        
            }

            return sb.ToString().Trim(',',' ');
        }

        /// <summary>
        /// Clears the list first, so it reflects only this input. Duplicate names in the text are
        /// kept as given, empty entries such as the gap in "A,,B" produce no match, and no change
        /// event is raised.
        /// </summary>
        private void Parse(string input)
        {
            _privilegesList.Clear();

            foreach (Match match in _privilegeExtractor.Matches(input))
            {
                string p = match.Groups["privilege"].Value;
                p = p.Trim();
                if(!_privilegeValidator.IsMatch(p))
                    throw new PrivilegeException("O privilégio '"+p+"' não está dentro dos padrões de privilégios aceitos.");
                _privilegesList.Add(p);
            }
        }
   }
}
