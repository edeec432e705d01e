/*
 * Groups one main contact record with arrays of its interactions, returns and trials, and compares
 * two groups by value. Equals(object) checks for the exact runtime type. The typed Equals then
 * runs VectorEquals on each of the three arrays, compares MainModel with the null-safe static
 * Equals and finally compares the ModelBase part. The constructor fills every member, so a new
 * instance starts with a main record and three empty arrays rather than nulls.
 */
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.Lib.Models.CustomerRelationship
{
    [System.Serializable]
    public class PersonContactModel : ModelBase
    {
        #region Equals

        protected bool Equals(PersonContactModel other)
        {
            bool vInteractionMainModels = VectorEquals(InteractionMainModels, other.InteractionMainModels);
            bool vReturnModels = VectorEquals(ReturnModels, other.ReturnModels);
            bool vTrialModels = VectorEquals(TrialModels, other.TrialModels);

            return Equals(MainModel, other.MainModel) && vInteractionMainModels && vReturnModels && vTrialModels && base.Equals(other);
        }

        /// <summary>
        /// Returns true when both arrays are null, and false when only one is null or their lengths
        /// differ. Otherwise it returns true only if every pair at the same index is equal by the
        /// static Equals, which treats two null entries as equal. The loop does not stop at the
        /// first mismatch: for [a, b] against [a, c] it ANDs true, then false, and returns false.
        /// </summary>
        private bool VectorEquals(object[] object1, object[] objects2)
        {
            bool oEquals = true;

            if (object1 != null || objects2 != null)
            {
                if (object1 != null && objects2 != null)
                {
                    if (object1.Length != objects2.Length)
                        return false;

                    for (int i = 0; i < object1.Length; i++)
                    {
                        oEquals &= Equals(object1[i], objects2[i]);
                    }
                }
                else
                {
                    oEquals = false;
                }
            }

            return oEquals;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // A null MainModel contributes 0 to the starting value.
                var hashCode = MainModel != null ? MainModel.GetHashCode() : 0;
                hashCode = (hashCode * 397) ^ (InteractionMainModels != null ? InteractionMainModels.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (ReturnModels != null ? ReturnModels.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (TrialModels != null ? TrialModels.GetHashCode() : 0);
                return hashCode;
            }
        }

        #endregion

        #region Constructors

        public PersonContactModel()
        {
            MainModel = new PersonContactMainModel();
            InteractionMainModels = new PersonContactInteractionMainModel[0];
            ReturnModels = new PersonContactReturnModel[0];
            TrialModels = new PersonContactTrialModel[0];
        }

        #endregion

        #region Properties

        public PersonContactMainModel MainModel { get; set; }

        public PersonContactInteractionMainModel[] InteractionMainModels { get; set; }

        public PersonContactReturnModel[] ReturnModels { get; set; }

        public PersonContactTrialModel[] TrialModels { get; set; }

        #endregion

        #region Overriden methods

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((PersonContactModel)obj);
        }

        #endregion
    }
}
