/*
 * Holds one trial entry of a person contact and defines value equality for it, with the entry's
 * date, activity, employee and a status from EnumContactTrialStatus. Equals(object) accepts only
 * the exact runtime type, and then the typed Equals compares the six own properties and the
 * ModelBase part. GetHashCode folds those same six, so equal instances hash alike. OrderDate gives
 * TrialDate, or a sentinel for models in the New state.
 */
using System;
using CustomerRelationshipPlugin.Interactions.Editors;
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.Lib.Models.CustomerRelationship
{
    [Serializable]
    public class PersonContactTrialModel : ModelBase, IPersonContact
    {
        #region Equals

        protected bool Equals(PersonContactTrialModel other)
        {
            return TrialDate.Equals(other.TrialDate) && ActivityId == other.ActivityId && ContactTrialId == other.ContactTrialId && PersonContactId == other.PersonContactId && EmployeeId == other.EmployeeId && Status == other.Status && base.Equals(other);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Starting from TrialDate, each step multiplies the running value by 397 and XORs
                // in the next field; null ids add 0, and unchecked lets the product wrap on
                // overflow.
                var hashCode = TrialDate.GetHashCode();
                hashCode = (hashCode * 397) ^ ActivityId.GetHashCode();
                hashCode = (hashCode * 397) ^ ContactTrialId.GetHashCode();
                hashCode = (hashCode * 397) ^ PersonContactId.GetHashCode();
                hashCode = (hashCode * 397) ^ EmployeeId.GetHashCode();
                hashCode = (hashCode * 397) ^ Status.GetHashCode();
                return hashCode;
            }
        }

        #endregion

        #region ModelProperties

        public DateTime TrialDate { get; set; }

        public long? ActivityId { get; set; }

        public long? ContactTrialId { get; set; }

        public long? PersonContactId { get; set; }

        public long? EmployeeId { get; set; }

        public EnumContactTrialStatus Status { get; set; }

        public DateTime OrderDate
        {
            get
            {
                // MaxValue compares later than any real TrialDate.
                if (ModelState == ModelStates.New)
                    return DateTime.MaxValue;

                return TrialDate;
            }
        }

        #endregion

        #region Overriden methods

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((PersonContactTrialModel)obj);
        }

        #endregion

    }
}
