/*
 * Wraps a delegate as a size handler and invokes it on every GetSize, so the size tracks whatever
 * the delegate returns; a null delegate throws at construction.
 */
using System;
using System.Drawing;

namespace Caldazo.Interaction.Lib.DrawModelLib.Positioning.Sizes
{
    public class GenericAdapterSize : ISizeHandler
    {

        private readonly Func<System.Drawing.Size> _sizeFunc;

        public GenericAdapterSize(Func<System.Drawing.Size> sizeFunc)
        {
            if (sizeFunc == null) throw new ArgumentNullException("sizeFunc");
            this._sizeFunc = sizeFunc; 
        }

        public Size GetSize()
        {
            return _sizeFunc.Invoke();
        }
    }
}
