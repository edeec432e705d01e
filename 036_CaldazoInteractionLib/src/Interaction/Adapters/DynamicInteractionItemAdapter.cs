/*
 * Exposes an interaction item's Bounds as a combined location and size handler. Bounds is read
 * afresh on every call, so drawing follows the item as it moves or resizes. A null item throws at
 * construction.
 */
using System;
using System.Drawing;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning;
using Caldazo.Interaction.Lib.Interaction.Items;

namespace Caldazo.Interaction.Lib.Interaction.Adapters
{
    public class DynamicInteractionItemAdapter : IMixedSizeHandler
    {
        private readonly DynamicInteractionItem _dynamicInteractionItem;

        public DynamicInteractionItemAdapter(DynamicInteractionItem dynamicInteractionItem)
        {
            if (dynamicInteractionItem == null) throw new ArgumentNullException("dynamicInteractionItem");
            this._dynamicInteractionItem = dynamicInteractionItem;
        }

        public Point GetLocation()
        {
            return this._dynamicInteractionItem.Bounds.Location;
        }

        public Size GetSize()
        {
            return this._dynamicInteractionItem.Bounds.Size;
        }
    }
}
