/*
 * Holds one interaction entry of a person contact and defines value equality for it.
 * Equals(object) admits only objects of exactly this runtime type and then hands off to the typed
 * Equals, which compares each own property and finally the ModelBase part. GetHashCode folds the
 * same own properties, so two instances that compare equal also hash alike. OrderDate depends on
 * ModelState and gives either the contact date or a sentinel.
 */
using Caldazo.Interaction.Lib.Interaction.Models;
using System;

namespace Caldazo.Academy.Lib.Models.CustomerRelationship
{
    [Serializable]
    public class PersonContactInteractionMainModel : ModelBase, IPersonContact
    {
        #region Equals

        protected bool Equals(PersonContactInteractionMainModel other)
        {
            // string.Equals treats two null Content values as equal, and ContactDate.Equals
            // compares ticks only, so the same instant with a different DateTimeKind still
            // matches.
            return PersonContactId == other.PersonContactId && ContactType == other.ContactType && string.Equals(Content, other.Content) && ContactDate.Equals(other.ContactDate) && ContactInteractionId == other.ContactInteractionId && EmployeeId == other.EmployeeId && base.Equals(other);
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiply-by-397 and XOR chain wrap on int overflow rather than
            // throw; a null long? or a null Content contributes 0.
            unchecked
            {
                var hashCode = PersonContactId.GetHashCode();
                hashCode = (hashCode * 397) ^ ContactType.GetHashCode();
                hashCode = (hashCode * 397) ^ (Content != null ? Content.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ ContactDate.GetHashCode();
                hashCode = (hashCode * 397) ^ ContactInteractionId.GetHashCode();
                hashCode = (hashCode * 397) ^ EmployeeId.GetHashCode();
                return hashCode;
            }
        }

        #endregion

        #region Properties

        public long? PersonContactId { get; set; }

        public long? ContactType { get; set; }

        public string Content { get; set; }

        public DateTime ContactDate { get; set; }

        public long? ContactInteractionId { get; set; }

        public long? EmployeeId { get; set; }

        public DateTime OrderDate
        {
            get
            {
                // A model still in the New state reports DateTime.MaxValue, which compares later
                // than any real ContactDate.
                if (ModelState == ModelStates.New)
                    return DateTime.MaxValue;

                return ContactDate;
            }
        }

        #endregion

        #region Overriden methods

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((PersonContactInteractionMainModel)obj);
        }

        #endregion

    }
}
