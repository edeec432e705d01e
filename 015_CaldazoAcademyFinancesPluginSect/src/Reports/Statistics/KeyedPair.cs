namespace Caldazo.Academy.FinancesPlugin.Sections.Reports.Statistics
{
    /// <summary>
    /// A value kept under a key (StatisticsUtil groups report rows by description with it).
    /// </summary>
    public class KeyedPair<TKey, TValue>
    {
        public KeyedPair(TKey key, TValue value)
        {
            Key = key;
            Value = value;
        }

        public TKey Key { get; private set; }

        public TValue Value { get; private set; }
    }

    /// <summary>
    /// Two values kept under a key (StatisticsUtil keeps people and amount per period with it).
    /// </summary>
    public class KeyedTriple<TKey, TFirst, TSecond>
    {
        public KeyedTriple(TKey key, TFirst first, TSecond second)
        {
            Key = key;
            First = first;
            Second = second;
        }

        public TKey Key { get; private set; }

        public TFirst First { get; private set; }

        public TSecond Second { get; private set; }
    }
}
