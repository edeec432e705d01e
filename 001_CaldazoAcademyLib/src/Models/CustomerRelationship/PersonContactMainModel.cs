/*
 * Holds the main record of a person contact, with its start and optional final dates, status and
 * related ids, and defines value equality for it. Equals(object) requires the exact same runtime
 * type, and then the typed Equals compares all seven own properties and the ModelBase part.
 * GetHashCode combines those same seven, so equal instances hash alike.
 */
using Caldazo.Interaction.Lib.Interaction.Models;
using System;

namespace Caldazo.Academy.Lib.Models.CustomerRelationship
{
    [Serializable]
    public class PersonContactMainModel : ModelBase, IPersonContact
    {
        #region Equals

        protected bool Equals(PersonContactMainModel other)
        {
            return FinalDate.Equals(other.FinalDate) && StartDate.Equals(other.StartDate) && Status == other.Status && PersonContactId == other.PersonContactId && MotivationId == other.MotivationId && ContactNatureId == other.ContactNatureId && ContactOriginId == other.ContactOriginId && base.Equals(other);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Empty nullable fields hash to 0, so a null FinalDate or Status still feeds the
                // 397 chain without throwing, and unchecked lets the products wrap on overflow.
                var hashCode = FinalDate.GetHashCode();
                hashCode = (hashCode * 397) ^ StartDate.GetHashCode();
                hashCode = (hashCode * 397) ^ Status.GetHashCode();
                hashCode = (hashCode * 397) ^ PersonContactId.GetHashCode();
                hashCode = (hashCode * 397) ^ MotivationId.GetHashCode();
                hashCode = (hashCode * 397) ^ ContactNatureId.GetHashCode();
                hashCode = (hashCode * 397) ^ ContactOriginId.GetHashCode();
                return hashCode;
            }
        }

        #endregion

        #region IPersonContact Members

        public DateTime? FinalDate { get; set; }

        public DateTime StartDate { get; set; }

        public int? Status { get; set; }

        public long? PersonContactId { get; set; }

        public long? MotivationId { get; set; }

        public long? ContactNatureId { get; set; }

        public DateTime OrderDate
        {
            // Unlike the interaction, return and trial models, this one returns DateTime.MinValue
            // whatever the ModelState, which compares earlier than any real date.
            get { return DateTime.MinValue; }
        }

        /// <summary>
        /// Origem do contato.
        /// </summary>
        public long? ContactOriginId { get; set; }

        #endregion

        #region Overriden methods

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((PersonContactMainModel)obj);
        }

        #endregion

    }
}
