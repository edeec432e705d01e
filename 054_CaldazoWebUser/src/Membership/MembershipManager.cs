/*
 * Keeps a single, process-wide registry of named membership providers and forwards user lookups,
 * sign-ins and sign-outs to the provider registered under the given name. The one instance is
 * reached through Instance. A provider must be added with AddProvider before any forwarding call
 * names it; otherwise that call throws ArgumentException. Removing a provider makes later calls
 * with its name fail the same way.
 */
using System;
using System.Collections.Generic;
using System.Security.Principal;
using Caldazo.Web.User.Membership;

namespace Caldazo.Web.User.Membership
{
    public class MembershipManager
    {
        public static MembershipManager Instance {
            get { return _instance; }
        }

        /// <summary>
        /// Created by the static initializer; the private constructor prevents any other instance.
        /// </summary>
        private static readonly MembershipManager _instance = new MembershipManager();

        private MembershipManager() {
        }

        /// <summary>
        /// Uses the dictionary's default string comparer, which is ordinal and case-sensitive, so
        /// "Forms" and "forms" would be two separate providers.
        /// </summary>
        private readonly Dictionary<string, IMembershipProvider> _providerMap = new Dictionary<string, IMembershipProvider>();

        public void AddProvider(string providerName, IMembershipProvider provider)
        {
            if (provider == null)
                throw new ArgumentNullException("provider");
            if(String.IsNullOrEmpty(providerName))
                throw new ArgumentNullException("providerName");
            // A duplicate name is rejected rather than replacing the provider already registered.
            if (_providerMap.ContainsKey(providerName))
                throw new ArgumentException(String.Format("Já existe um provider com o nome '{0}'", providerName), "providerName");
            _providerMap[providerName] = provider;
        }

        public void RemoveProvider(string providerName) {
            if (String.IsNullOrEmpty(providerName))
                throw new ArgumentNullException("providerName");
            if (!_providerMap.ContainsKey(providerName))
                throw new ArgumentException(String.Format("Não existe um provider com o nome '{0}'", providerName), "providerName");
            _providerMap.Remove(providerName);
        }

        /// <summary>
        /// The principal is passed on without any check of its own.
        /// </summary>
        public WebUserData GetUserData(string providerName, IPrincipal principal) {
            if (String.IsNullOrEmpty(providerName))
                throw new ArgumentNullException("providerName");
            if (!_providerMap.ContainsKey(providerName))
                throw new ArgumentException(String.Format("Não existe um provider com o nome '{0}'", providerName), "providerName");
            return _providerMap[providerName].GetWebUserData(principal);
        }

        public void SignIn(string providerName, WebUserData webUserData, TimeSpan sessionTimeout)
        {
            if (String.IsNullOrEmpty(providerName))
                throw new ArgumentNullException("providerName");
            if (!_providerMap.ContainsKey(providerName))
                throw new ArgumentException(String.Format("Não existe um provider com o nome '{0}'", providerName), "providerName");
            _providerMap[providerName].SignIn(webUserData, sessionTimeout);
        }

        public void SignOut(string providerName, WebUserData webUserData)
        {
            if (String.IsNullOrEmpty(providerName))
                throw new ArgumentNullException("providerName");
            if (!_providerMap.ContainsKey(providerName))
                throw new ArgumentException(String.Format("Não existe um provider com o nome '{0}'", providerName), "providerName");
            _providerMap[providerName].SignOut(webUserData);
        }

        /// <summary>
        /// Unlike the other members, this does not guard the name: Dictionary.ContainsKey throws
        /// ArgumentNullException for null, while an empty name simply returns false.
        /// </summary>
        public bool Contains(string providerName)
        {
            return _providerMap.ContainsKey(providerName);
        }
    }
}
