namespace Caldazo.Academy.Lib.Util
{
    /// <summary>Three values kept together.</summary>
    public class Triplet<TA, TB, TC>
    {
        /// <summary>
        /// Holds the three values as given; all three properties can be changed later.
        /// </summary>
        public Triplet(TA elementA, TB elementB, TC elementC)
        {
            ElementA = elementA;
            ElementB = elementB;
            ElementC = elementC;
        }

        public TA ElementA { get; set; }
        public TB ElementB { get; set; }
        public TC ElementC { get; set; }
    }
}
