/*
 * Base for items whose height can change over time. Size reports a current size that starts at
 * OriginalSize. ToSize and ResetSize replace that size and copy its height into Bounds, keeping
 * Bounds' location and width. NextFrame applies queued height steps, one per call.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Caldazo.Interaction.Lib.DrawModelLib;
using Caldazo.Interaction.Lib.Interaction.Animation;

namespace Caldazo.Interaction.Lib.Interaction.Items
{
    public abstract class DynamicInteractionItem : InteractionItem, IAnimation
    {
        protected DynamicInteractionItem()
        {
            _currentSize = OriginalSize;
        }


        protected Size _currentSize;

		/// <summary>
		/// Pending height deltas, each applied by one NextFrame call.
		/// </summary>
		protected Queue<int> _rectTranstions = new Queue<int>();

	    public override Size Size
	    {
		    get { return this._currentSize; }
	    }

	    public abstract Size OriginalSize { get; }

        public void Paint(Graphics g, Rectangle canvasRect)
        {
        }

        /// <summary>
        /// Adds the next queued delta to the height and returns whether one was queued. With queue
        /// [10, -4] and height 50, the calls return 60 true, then 56 true, then false. This method
        /// does not update Bounds.
        /// </summary>
        public virtual bool NextFrame()
        {
	        bool ret = _rectTranstions.Any();
	        if (_rectTranstions.Any())
	        {
		        _currentSize.Height += _rectTranstions.Dequeue();
	        }
			return ret;
        }

	    public virtual void ToSize(Size newSize)
        {
            _currentSize = newSize;
            SetBounds(new Rectangle(Bounds.Location, new Size(Bounds.Width, _currentSize.Height)));
        }

		public virtual void ResetSize()
		{
			_currentSize = OriginalSize;
			SetBounds(new Rectangle(Bounds.Location, new Size(Bounds.Width, _currentSize.Height)));
		}
    }
}
