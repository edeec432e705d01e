/*
 * Routes user account operations to a provider chosen by a domain string, and rebuilds each
 * request's principal from forms-authentication ticket data. One shared instance holds the map
 * from domain to IWebUserProvider. AddProvider must register a domain before any create, activate,
 * update, remove or login call names it, or those calls throw WebUserException. Login writes the
 * domain onto the user it returns, so the caller can later name the same provider for that user.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Security.Principal;
using System.Web.Security;

namespace Caldazo.Web.User
{
    public class WebUserManager
    {
        /// <summary>
        /// Changes the current request's principal only when a user is present, authenticated and
        /// carrying a FormsIdentity; in every other case the existing principal is left as it is.
        /// </summary>
        public static void GlobalAsax_Application_AuthenticateRequest()
        {

            if (HttpContext.Current.User != null)
            {
                if (HttpContext.Current.User.Identity.IsAuthenticated)
                {
                    if (HttpContext.Current.User.Identity is FormsIdentity)
                    {
                        FormsIdentity id = (FormsIdentity)HttpContext.Current.User.Identity;
                        FormsAuthenticationTicket ticket = id.Ticket;

                        // Get the stored user-data, in this case, our roles
                        WebUserData userData = new WebUserData(ticket.UserData);

                        // The same FormsIdentity is kept, so the name and ticket stay unchanged,
                        // while role checks such as IsInRole now use the PrivilegesSet parsed from
                        // the ticket's UserData string.
                        HttpContext.Current.User = new GenericPrincipal(id, userData.PrivilegesContext.PrivilegesSet);
                    }
                }
            }
        }
        public static WebUserManager Instance {
            get { return _instance; }
        }

        /// <summary>
        /// Created once when the type initializes, and the constructor is private, so every caller
        /// shares this one instance and its provider map.
        /// </summary>
        private static WebUserManager _instance = new WebUserManager();

        /// <summary>
        /// Keys use the default string comparer, which is ordinal and case-sensitive, so "Sales"
        /// and "sales" would be two separate domains.
        /// </summary>
        private readonly Dictionary<string, IWebUserProvider> _providerByDomainMap = new Dictionary<string, IWebUserProvider>();

        private WebUserManager() {
        }

        /// <summary>
        /// Each user operation checks in the same order: a null domain throws
        /// ArgumentNullException, an unregistered one throws WebUserException, and userData then
        /// goes to the provider unchecked.
        /// </summary>
        public WebUserData CreateUser(string domain, WebUserData userData) {
            if(domain == null)
                throw new ArgumentNullException("domain");

            if (!_providerByDomainMap.ContainsKey(domain))
                throw new WebUserException(
                    "Não existe um provider cadastrado no dominio '"+domain+"' para ser removido.");

            IWebUserProvider wup = _providerByDomainMap[domain];

            return wup.Create(userData);
        }

        public WebUserData ActivateUser(string domain, WebUserData userData) {
            if (domain == null)
                throw new ArgumentNullException("domain");

            if (!_providerByDomainMap.ContainsKey(domain))
                throw new WebUserException(
                    "Não existe um provider cadastrado no dominio '" + domain + "' para ser removido.");

            IWebUserProvider wup = _providerByDomainMap[domain];

            return wup.Activate(userData);
        }

        public void UpdateUser(string domain, WebUserData userData) {
            if (domain == null)
                throw new ArgumentNullException("domain");

            if (!_providerByDomainMap.ContainsKey(domain))
                throw new WebUserException(
                    "Não existe um provider cadastrado no dominio '" + domain + "' para ser removido.");

            IWebUserProvider wup = _providerByDomainMap[domain];

            wup.Update(userData);

        }

        public void RemoveUser(string domain, WebUserData userData) {
            if (domain == null)
                throw new ArgumentNullException("domain");

            if (!_providerByDomainMap.ContainsKey(domain))
                throw new WebUserException(
                    "Não existe um provider cadastrado no dominio '" + domain + "' para ser removido.");

            IWebUserProvider wup = _providerByDomainMap[domain];

            wup.Remove(userData);
        }

        public WebUserData Login(string domain, string name, string password, string extraInfo) {
            if (domain == null)
                throw new ArgumentNullException("domain");

            if (!_providerByDomainMap.ContainsKey(domain))
                throw new WebUserException(
                    "Não existe um provider cadastrado no dominio '" + domain + "' para ser removido.");

            IWebUserProvider wup = _providerByDomainMap[domain];

            // A null result from the provider is passed back untouched; only a non-null user gets
            // its Domain set.
            WebUserData result = wup.Login(name,password,extraInfo);
            if (result != null)
            {
                result.Domain = domain;
            }
            return result;
        }

        /// <summary>
        /// A domain already in the map throws instead of being overwritten, so replacing a provider
        /// takes RemoveProvider followed by AddProvider.
        /// </summary>
        public void AddProvider(string domain, IWebUserProvider webUserProvider) {

            if(domain == null)
                throw new ArgumentNullException("domain");

            if(webUserProvider == null)
                throw new ArgumentNullException("webUserProvider");

            if(_providerByDomainMap.ContainsKey(domain))
                throw new WebUserException(
                    "Já existe um provider cadastrado no dominio '"+domain+"'.");

            _providerByDomainMap[domain] = webUserProvider;
        }

        public void RemoveProvider(string domain) {
            if (domain == null)
                throw new ArgumentNullException("domain");

            if (!_providerByDomainMap.ContainsKey(domain))
                throw new WebUserException(
                    "Não existe um provider cadastrado no dominio '"+domain+"' para ser removido.");

            _providerByDomainMap.Remove(domain);
        }

        public bool Contains(string domain) {
            // Searches a fresh copy of the keys one by one; a null domain returns false here
            // rather than throwing, because the map never holds a null key.
            return Array.IndexOf(ProviderDomains, domain) != -1;
        }

        public string[] ProviderDomains {
            get {
                // Returns a new array on every call, so changing it never alters the map; its
                // order follows the dictionary's enumeration order.
                string[] result = new string[_providerByDomainMap.Keys.Count];

                _providerByDomainMap.Keys.CopyTo(result,0);

                return result;
            }
        }
    }
}
