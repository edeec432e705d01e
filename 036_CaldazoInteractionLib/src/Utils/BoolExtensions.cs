/*
 * And and Or extension methods on bool in which the receiver decides alone whenever it already
 * settles the result. The argument is still evaluated by the caller.
 */
using System.Collections.Generic;
using System.Linq;

namespace Caldazo.Interaction.Lib.Utils
{
    public static class BoolExtensions
    {
        public static bool And(this bool state, bool b)
        {
            if (state == false)
                return false;

            return b;
        }

        public static bool And(this bool state, IEnumerable<bool> b)
        {
            if (state == false)
                return false;

            // A null sequence becomes one false element, so true.And(null) is false; an empty
            // sequence gives true.
            return (b ?? new bool[1]).All(x => x == true);
        }

        public static bool Or(this bool state, bool b)
        {
            if (state == true)
                return true;

            return b;
        }

        public static bool Or(this bool state, IEnumerable<bool> b)
        {
            if (state == true)
                return true;

            // A null sequence acts as one false element and an empty one gives false, so
            // false.Or(null) is false.
            return (b ?? new bool[1]).Any(x => x == true);
        }
    }
}
