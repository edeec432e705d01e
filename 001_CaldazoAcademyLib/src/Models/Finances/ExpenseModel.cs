/*
 * Wraps an array of expense lines and compares two wrappers by the contents of that array.
 * Equals(object) demands the exact runtime type, and the typed Equals then compares only the
 * ExpenseMainModels contents through VectorEquals. GetHashCode walks the same array in order, so
 * wrappers with equal entries produce equal hashes. The constructor starts the array empty rather
 * than null.
 */
using Caldazo.Interaction.Lib.Interaction.Models;

namespace Caldazo.Academy.Lib.Models.Finances
{
    [System.Serializable]
    public class ExpenseModel : ModelBase
    {
        #region Equals

        protected bool Equals(ExpenseModel other)
        {
            bool vExpenseMainModels = VectorEquals(ExpenseMainModels, other.ExpenseMainModels);

            return vExpenseMainModels;
        }

        /// <summary>
        /// Both arrays null gives true; one null or different lengths gives false. Otherwise every
        /// index pair must match by the null-safe static Equals, and the loop checks all pairs
        /// rather than stopping early.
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
            // A null array hashes to 0, while a non-null one seeds 17, so an empty array gives 17;
            // with one entry of hash h the result is 6749 ^ h, since 17 × 397 = 6749.
            unchecked
            {
                // Combines the hashes of the entries, in order.
                var hashCode = ExpenseMainModels != null ? 17 : 0;
                if (ExpenseMainModels != null)
                    foreach (var entry in ExpenseMainModels)
                        hashCode = (hashCode * 397) ^ (entry != null ? entry.GetHashCode() : 0);
                return hashCode;
            }
        }

        #endregion

        #region Constructors

        public ExpenseModel()
        {
            ExpenseMainModels = new ExpenseMainModel[0];
        }

        #endregion

        #region Properties

        public ExpenseMainModel[] ExpenseMainModels { get; set; }
        #endregion

        #region Overriden methods

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((ExpenseModel)obj);
        }

        #endregion
    }
}
