using System;

namespace TalnoZa.IntelliText
{
    /// <summary>
    /// IntelliText Event Arguments
    /// </summary>
    public class IntelliTextArgs
    {
        /// <summary>
        /// Required data type
        /// </summary>
        public enum RequiredDataType
        {
            /// <summary>
            /// The values are distinct bits (1, 2, 4). None is 0 and means that no data is
            /// requested.
            /// </summary>
            None = 0,
            Count = 1,
            Fill = 2,
            ItemById = 4
        }

        private RequiredDataType mobjRequiredData;
        private object mobjSearchReference;
        /// <summary>
        /// Starts as an empty DataSet so a handler can fill it directly. A handler may also replace
        /// it through the setter.
        /// </summary>
        private System.Data.DataSet mobjDataSet = new System.Data.DataSet();
        /// <summary>
        /// Stays 0 unless a handler sets RecordsCount.
        /// </summary>
        private int miCount;

        /// <summary>
        /// Create a new IntelliTextArgs instance.
        /// </summary>
        /// <param name="requiredData">Type of required data.</param>
        /// <param name="searchReference">Reference data for searching</param>
        public IntelliTextArgs(RequiredDataType requiredData, object searchReference)
        {
            mobjRequiredData = requiredData;
            mobjSearchReference = searchReference;
        }

        /// <summary>
        /// Search reference object.
        /// </summary>
        public object SearchReference
        {
            get
            {
                return mobjSearchReference;
            }
        }

        /// <summary>
        /// Type of data required.
        /// </summary>
        public RequiredDataType RequiredData
        {
            get
            {
                return mobjRequiredData;
            }
        }

        /// <summary>
        /// Dataset that IntelliText will use to run its search.
        /// </summary>
        public System.Data.DataSet DataSetToFill
        {
            get
            {
                return mobjDataSet;
            }
            set
            {
                mobjDataSet = value;
            }
        }

        /// <summary>
        /// Records count of the search.
        /// </summary>
        public int RecordsCount
        {
            get
            {
                return miCount;
            }
            set
            {
                miCount = value;
            }
        }
    }
}
