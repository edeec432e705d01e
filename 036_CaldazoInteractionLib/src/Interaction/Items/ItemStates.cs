/*
 * Each value is a separate bit, so states combine; for example, Hovered | Selected is 6.
 */
using System;

namespace Caldazo.Interaction.Lib.Interaction.Items
{
    [Flags]
    public enum ItemStates
    {
        None = 0,
        Clicked = 1,
        Hovered = 2,
        Selected = 4
    }
}
