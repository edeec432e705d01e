/*
 * Holds one chart point: a group name plus X and Y fixed at construction. Only Group is writable,
 * which LineWebChart uses to relabel items as "Outros".
 */
namespace WebChartsLib.Line
{
    public class LineItem
    {
        private string _group;
        private double _x, _y;

        public LineItem(string group, double x, double y)
        {
            _group = group;
            _x = x;
            _y = y;
        }

        public double X
        {
            get { return _x; }
        }

        public double Y
        {
            get { return _y; }
        }

        public string Group
        {
            get { return _group; }
            set { _group = value; }
        }
    }
}
