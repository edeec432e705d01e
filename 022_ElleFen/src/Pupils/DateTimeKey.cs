namespace ElleFen.Pupils {
    using System;
    
    /// <summary>
    /// Dictionary key for one summary row. Two keys are equal when both their date and their row
    /// type match.
    /// </summary>
    public class DateTimeKey {
        
        /// <summary>
        /// Get or set o campo.
        /// </summary>
        /// <value></value>
        public DateTime Date { get; set; }
        
        /// <summary>
        /// Get or set o campo.
        /// </summary>
        /// <value></value>
        public int RowType { get; set; }
        
        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>A hash code for the <see cref="T:System.Object"></see>.</returns>
        /// <filterpriority>2</filterpriority>
        public override int GetHashCode() {
            // Multiplying by 397 spreads the date hash before combining, so keys with the same
            // date but different row types get different hashes.
            return (Date.GetHashCode() * 397) ^ RowType.GetHashCode();
        }
        
        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"></see> is equal to the current <see cref="T:System.Object"></see>.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object"></see> to compare with the current <see cref="T:System.Object"></see>.</param>
        /// <returns>true if the specified object  is equal to the current object; otherwise, false.</returns>
        /// <filterpriority>2</filterpriority>
        public override bool Equals(object obj) {
            // Equality compares Date and RowType only, matching GetHashCode, which both hashed
            // collections rely on.
            var otherDateTimeKey = ((DateTimeKey)(obj));
            return ((Date == otherDateTimeKey.Date) 
                        && (RowType == otherDateTimeKey.RowType));
        }
    }
}
