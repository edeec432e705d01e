/*
 * Holds a name and a decimal value as a simple mutable pair. The parameterless constructor leaves
 * Name as an empty string and Value as zero.
 */
using System;

namespace TalnoZa.Progress
{
    public class PartItem
    {
        private decimal mdecValue;
        private string mstrName = string.Empty;

        public PartItem(string name, decimal val)
        {
            mstrName = name;
            mdecValue = val;
        }

        public PartItem()
        { 
        }

        public string Name
        {
            get { return mstrName; }
            set { mstrName = value; }
        }
        public decimal Value
        {
            get { return mdecValue; }
            set { mdecValue = value; }
        }

    }
}
