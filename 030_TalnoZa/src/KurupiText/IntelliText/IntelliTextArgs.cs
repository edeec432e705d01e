/*
 * Holds one data request: the kind of data wanted and a search reference, both fixed at
 * construction, plus the DataSet and record count a handler fills in.
 */
using System.Data;

namespace TalnoZa.KurupiText.IntelliText
{
    public class IntelliTextArgs
    {
        /// <summary>
        /// The nonzero values are distinct powers of two, though no Flags attribute is applied.
        /// </summary>
        public enum RequiredDataType
        {
            None = 0,
            Count = 1,
            Fill = 2,
            ItemById = 4
        }

        private RequiredDataType mobjRequiredData;
        private object mobjSearchReference;

        /// <summary>
        /// Starts as an empty DataSet, so DataSetToFill is non-null unless a caller sets it to
        /// null.
        /// </summary>
        private DataSet mobjDataSet = new DataSet();
        private int miCount;

        public IntelliTextArgs(RequiredDataType requiredData, object searchReference)
        {
            mobjRequiredData = requiredData;
            mobjSearchReference = searchReference;
        }

        public object SearchReference
        {
            get { return mobjSearchReference; }
        }

        public RequiredDataType RequiredData
        {
            get { return mobjRequiredData; }
        }

        public DataSet DataSetToFill
        {
            get { return mobjDataSet; }
            set { mobjDataSet = value; }
        }

        public int RecordsCount
        {
            get { return miCount; }
            set { miCount = value; }
        }
    }
}
