/*
 * Immutable pair of two values of possibly different types, set once in the constructor and read
 * through two getters.
 */
using System;

namespace ElleFen.PupilClasses
{
    public struct Tuple<A, B>
    {
        readonly A _a;
        readonly B _b;

        public A ElementA
        {
            get { return _a; }
        }

        public B ElementB
        {
            get { return _b; }
        }

        public Tuple(A elementA, B elementB)
        {
            _a = elementA;
            _b = elementB;
        }
    }
}
