/*
 * Abstract base for interaction items. It holds bounds, visibility, search, multi-item and
 * deletion flags, and leaves size and painting to subclasses. Bounds change only through
 * SetBounds. Delete only marks the item, and only after checking CanDelete. A new item counts as
 * empty and is skipped by search until a subclass or ClearEmpty changes that.
 */
using System;
using System.Drawing;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes;
using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base;

namespace Caldazo.Interaction.Lib.Interaction.Items
{
    public abstract class InteractionItem
    {
        private Rectangle _bounds;

        protected bool _allwaysVisible;

        protected InteractionItem()
        {
            // These defaults hold until a subclass resets them; ModelInteractionItem sets IsEmpty
            // to false in its constructor.
            IsEmpty = true;
            IgnoreSearch = true;
        }

        public Rectangle Bounds
        {
            get { return _bounds; }
        }

        public bool IsEmpty { get; protected set; }

        public bool IsTale { get; protected set; }


        /// <summary>
        /// Defaults to false, so Delete throws unless a subclass allows removal.
        /// </summary>
        public virtual bool CanDelete { get; protected set; }

        public bool IsDeleted { get; private set; }

        private bool _visible = true;

        public bool Visible
        {
            get
            {
                return _visible;
            }
            set
            {
                _visible = value;
            }
        }

        public virtual bool IgnoreSearch { get; protected set; }

        public bool IsMultiItem { get; set; }

        public int MultiItemMaxItems { get; set; }

        public bool AllwaysVisible
        {
            get { return _allwaysVisible; }
            set { _allwaysVisible = value; }
        }

        public virtual bool TestForSearch(string searchQuery)
        {
            throw new NotImplementedException();
        }

        public virtual object GetModel()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The only public way to mark an item as no longer empty; nothing in this class sets it
        /// back to true.
        /// </summary>
        public void ClearEmpty()
        {
            IsEmpty = false;
        }

        public virtual void Clear()
        {

        }

        /// <summary>
        /// Hook for refreshing an item from its data. The base does nothing, and
        /// ModelInteractionItem uses it to run its link actions.
        /// </summary>
        public virtual void Load()
        {

        }

        /// <summary>
        /// Only sets IsDeleted and removes the item from nowhere. It throws
        /// InvalidOperationException when CanDelete is false.
        /// </summary>
        internal void Delete()
        {
            if(!CanDelete)
				throw new InvalidOperationException("Este item não pode ser removido");
            
            IsDeleted = true;
        }

        /// <summary>
        /// The only way Bounds changes. Subclasses and code in the same assembly can call it, for
        /// example DynamicInteractionItem when it resizes.
        /// </summary>
        protected internal void SetBounds(Rectangle rectangle)
        {
            _bounds = rectangle;
        }

        public abstract Size Size { get; }
        public abstract void Paint(Graphics g, Font font, ItemStates state, Point translateOffset);

        /// <summary>
        /// Hook that runs before painting; the base does nothing.
        /// </summary>
        public virtual void PrepareForPaint()
        {

        }
    }

    public class ControlInteractionItem : InteractionItem
    {
        public override Size Size
        {
            get { throw new NotImplementedException(); }
        }

        public override void Paint(Graphics g, Font font, ItemStates state, Point translateOffset)
        {
            throw new NotImplementedException();
        }
    }
}
