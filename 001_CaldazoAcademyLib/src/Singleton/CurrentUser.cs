using System;
using System.Collections.Generic;
using System.Linq;
using Caldazo.Academy.Lib.DataObjects;
using TalnoZa.Patterns;

namespace Caldazo.Academy.Lib.Singleton
{
    /// <summary>
    /// The user logged in to this program (set by DlgLogin/DlgLogin2): user name, person, the
    /// access profiles chosen at login and, per person, when a password was last confirmed.
    /// </summary>
    public class CurrentUser : SingletonPattern<CurrentUser>
    {
        public const string IntelliuserName = "intelliuser";

        private readonly Dictionary<long, DateTime> _sessionPasswords = new Dictionary<long, DateTime>();
        private List<long> _accessProfileId = new List<long>();
        private HashSet<string> _useCases;

        public string Name { get; set; }

        public long? PersonId { get; set; }

        /// <summary>The profiles chosen at login; the use cases they allow are read again after a change.</summary>
        public List<long> AccessProfileId
        {
            get { return _accessProfileId; }
            set
            {
                lock (_sessionPasswords)
                {
                    _accessProfileId = value;
                    _useCases = null;
                }
            }
        }

        public void SetSessionPermissonPassword(long personId, DateTime date)
        {
            lock (_sessionPasswords)
                _sessionPasswords[personId] = date;
        }

        /// <summary>When personId last confirmed a password; DateTime.MinValue when never.</summary>
        public DateTime GetSessionPermissonPassword(long personId)
        {
            DateTime date;
            lock (_sessionPasswords)
                return _sessionPasswords.TryGetValue(personId, out date) ? date : DateTime.MinValue;
        }

        /// <summary>
        /// Whether a profile chosen at login has the use case (USE_CASE.DESCRIPTION) without
        /// denying it in REL_DENIED_PROFILE_USE_CASE.
        /// </summary>
        public bool CanLoadUseCase(string useCase)
        {
            HashSet<string> useCases;
            lock (_sessionPasswords)
            {
                if (_useCases == null)
                    _useCases = LoadUseCases(_accessProfileId);
                useCases = _useCases;
            }
            return useCase != null && useCases.Contains(useCase);
        }

        /// <summary>True while nobody is logged in, or the vendor's support user is.</summary>
        public bool IsUserNotIdentifiedOrIntelliuser()
        {
            return PersonId == null || string.IsNullOrEmpty(Name) ||
                   string.Equals(Name, IntelliuserName, StringComparison.OrdinalIgnoreCase);
        }

        private static HashSet<string> LoadUseCases(List<long> profiles)
        {
            var useCases = new HashSet<string>();
            if (profiles == null)
                return useCases;
            foreach (long profile in profiles.Distinct())
            {
                var denied = new HashSet<string>(RelDeniedProfileUseCase.SelectByAccessProfileAndUseCase(new[] { profile })
                                                                         .Select(item => item.Description));
                foreach (UseCase item in RelAccessProfileUseCase.SelectByAccessProfileAndUseCase(new[] { profile }))
                {
                    if (!denied.Contains(item.Description))
                        useCases.Add(item.Description);
                }
            }
            return useCases;
        }
    }
}
