/*
 * Plain holder pairing a 64-bit Id with an arbitrary State object, both freely settable.
 */
using System;

namespace Caldazo.Academy.Lib.Sections.Inputs
{
    public class AsycInputControlObject
    {
        public Int64 Id
        {
            get;
            set;
        }
        /// <summary>
        /// Typed as object, so readers must cast State back to whatever type was stored.
        /// </summary>
        public Object State
        {
            get;
            set;
        }
    }
}
