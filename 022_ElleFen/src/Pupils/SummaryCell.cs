/*
 * Plain holder for a pair of integer counts, one positive and one negative, both starting at zero
 * and freely settable.
 */
namespace ElleFen.Pupils
{
    internal class SummaryCell
    {
        private int _positiveValue;
        private int _negativeValue;

        public int PositiveValue
        {
            get { return _positiveValue; }
            set { _positiveValue = value; }
        }
        public int NegativeValue
        {
            get { return _negativeValue; }
            set { _negativeValue = value; }
        }

        public SummaryCell()
        {
        }
    }
}
