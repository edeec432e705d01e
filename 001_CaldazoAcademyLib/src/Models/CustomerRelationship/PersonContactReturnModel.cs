/*
 * Holds a return entry for a person contact and defines value equality for it. Equals(object)
 * demands the exact runtime type, and then the typed Equals compares ReturnDate, ContactReturnId,
 * PersonContactId and the ModelBase part. GetHashCode folds the same three own properties, so
 * equal instances hash alike.
 */
using System;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.Lib.Models.CustomerRelationship
{
    [Serializable]
    public class PersonContactReturnModel : ModelBase, IPersonContact
    {
        #region Equals

        protected bool Equals(PersonContactReturnModel other)
        {
            // ReturnDate.Equals compares ticks, so two dates at the same instant with a different
            // DateTimeKind still count as equal.
            return ReturnDate.Equals(other.ReturnDate) && ContactReturnId == other.ContactReturnId && PersonContactId == other.PersonContactId && base.Equals(other);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = ReturnDate.GetHashCode();
                hashCode = (hashCode * 397) ^ ContactReturnId.GetHashCode();
                hashCode = (hashCode * 397) ^ PersonContactId.GetHashCode();
                return hashCode;
            }
        }

        #endregion

        #region Properties

        public DateTime ReturnDate { get; set; }

        public long? ContactReturnId { get; set; }

        public long? PersonContactId { get; set; }

        public DateTime OrderDate
        {
            get
            {
                // New models report DateTime.MaxValue, so they compare later than any saved
                // ReturnDate; otherwise ReturnDate itself is the ordering value.
                if (ModelState == ModelStates.New)
                    return DateTime.MaxValue;

                return ReturnDate;
            }
        }

        #endregion

        #region Overriden methods

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((PersonContactReturnModel)obj);
        }

        #endregion

    }
}
