/*
 * Treats two EnrolledHistory records as the same entry when their class, pupil, scheme item,
 * teacher and activity ids all match, so hash sets and Distinct can merge duplicates.
 */
namespace Caldazo.Academy.Lib.Comparer
{
    using Caldazo.Academy.Lib.DataObjects;    
    using System.Collections.Generic;

    public class EnrolledHistoryComparer : IEqualityComparer<EnrolledHistory>
    {
        
        #region IEqualityComparer<EnrolledHistory> Members

        public bool Equals(EnrolledHistory x, EnrolledHistory y)
        {           
            if (x.PupilClassId == y.PupilClassId &&
                x.PupilId == y.PupilId &&
                x.SchemeItemId == y.SchemeItemId &&
                x.TeacherEmployeeId == y.TeacherEmployeeId &&
                x.ActivityId == y.ActivityId)            
                return true;
            else
                return false;
         
        }
        
        public int GetHashCode(EnrolledHistory obj)
        {
            // Overflow from the repeated multiply-and-add wraps around instead of throwing, and
            // the hash uses exactly the five ids that Equals compares, so equal records get equal
            // hashes.
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + obj.PupilClassId.GetHashCode();
                hash = hash * 31 + obj.PupilId.GetHashCode();
                hash = hash * 31 + obj.SchemeItemId.GetHashCode();
                hash = hash * 31 + obj.TeacherEmployeeId.GetHashCode();
                hash = hash * 31 + obj.ActivityId.GetHashCode();
                return hash;
            }
        }
        #endregion
    }


}
