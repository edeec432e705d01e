/*
 * Builds this queue's interaction items from a model object and keeps the model in step with them.
 * LoadModel reads each configured input item's property from the model and creates items of that
 * input item's type: one per element of an array value, one for a single value, or a fresh one
 * when the value is null. Every created item goes into both the queue's Items and the input item's
 * own list. The queue is then ordered by each item model's OrderDate, and every item is loaded.
 * Setting HighlightColor rebuilds the three selection rectangles from the new color.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using Caldazo.Interaction.Lib.Interaction.Queues;
using System.Linq;
using Caldazo.Interaction.Lib.Interaction.Items;

namespace CustomerRelationshipPlugin.Interactions.Queues.Controllers
{
    public class PersonContactPaper : PaperInteractionQueue
    {
        public PersonContactPaper()
            : base()
        {
        }

        public override System.Drawing.Color HighlightColor
        {
            get => _highlightColor;
            set
            {
                // The active, clicked and hover rectangles are rebuilt on each set with arguments
                // 20, 10 and 5, so setting only the field would leave them on the old color.
                _highlightColor = value;
                _activeSelRect = new SelectionRectangle(_highlightColor.Lighten(20));
                _clickedSelRect = new SelectionRectangle(_highlightColor.Lighten(10));
                _hoverSelRect = new SelectionRectangle(_highlightColor.Lighten(5));
            }
        }

        public virtual void LoadModel(object model)
        {
            _model = model;
            // ConfigItems runs only while InputItems is empty, so later loads reuse the existing
            // configuration.
            if (InputItems.Count == 0) { ConfigItems(); }

            // Both the queue and each input item's list are cleared so a repeated load does not
            // pile up items.
            this.Items.Clear();
            InputItems.ForEach(x => x.Items.Clear());
            foreach (var item in InputItems)
            {
                var propValue = GetPropertyValue(model, item.Property);
                if (propValue != null)
                {
                    if (propValue is object[])
                    {
                        foreach (var id in (object[])propValue)
                        {
                            var dynAppItem = Activator.CreateInstance(item.ItemType, new object[] { id }) as InteractionItem;
                            Items.Add(dynAppItem);
                            item.Items.Add(dynAppItem);
                        }
                        // An empty item is added unless the array already produced one, so two ids
                        // give three items.
                        if (!item.Items.Any(x => x.IsEmpty))
                        {
                            var dynAppItem = Activator.CreateInstance(item.ItemType) as InteractionItem;
                            Items.Add(dynAppItem);
                            item.Items.Add(dynAppItem);
                        }
                    }
                    else
                    {
                        var dynAppItem = Activator.CreateInstance(item.ItemType, new object[] { propValue }) as InteractionItem;
                        Items.Add(dynAppItem);
                        item.Items.Add(dynAppItem);
                    }
                }
                else
                {
                    // For a null value, a new item is created and its model is written back into
                    // the property, wrapped in a one-element array for multi-items.
                    var dynAppItem = Activator.CreateInstance(item.ItemType) as InteractionItem;
                    Items.Add(dynAppItem);
                    item.Items.Add(dynAppItem);

                    if (!dynAppItem.IsMultiItem)
                    {
                        SetPropertyValue(model, dynAppItem.GetModel(), item.Property);
                    }
                    else
                    {
                        var array = Array.CreateInstance(dynAppItem.GetModel().GetType(), 1);
                        array.SetValue(dynAppItem.GetModel(), 0);
                        SetPropertyValue(model, array, item.Property);
                    }
                }
            }

            // The cast means every item model must implement IPersonContact; items from all input
            // items are ordered together.
            var sortedList = this.Items.OrderBy(item => ((Caldazo.Academy.Lib.Models.CustomerRelationship.IPersonContact)item.GetModel()).OrderDate).ToList();
            this.Items.Clear();
            this.Items.AddRange(sortedList);

            // Items are loaded only after sorting, and dynamic items also have their size reset.
            this.Items.ForEach(x => { x.Load(); if (x is DynamicInteractionItem) ((DynamicInteractionItem)x).ResetSize(); });
        }

    }
}
