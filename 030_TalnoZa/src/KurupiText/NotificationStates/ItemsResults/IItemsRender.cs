/*
 * Internal renderer contract that paints items into a Graphics, evaluates their content and size,
 * maps a point to an item index and must be disposed.
 */
using System;
using System.Drawing;

namespace TalnoZa.KurupiText.NotificationStates.ItemsResults
{
    interface IItemsRender : IDisposable
    {
        Size Size { get; }
        Point Offset { get; set; }
        void Paint(Graphics g, int hoveredIndex, int overIndex, int offsetIndex);
        void EvaluateItems(object[] items, string searchQuery);
        void EvaluateSize(object[] items);
        int GetItemIndexOnPoint(Point location);
    }
}
