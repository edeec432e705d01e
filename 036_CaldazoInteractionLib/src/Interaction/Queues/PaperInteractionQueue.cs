/*
 * A scrollable WinForms queue control that paints a layer node holding a paper node and binds
 * properties of one model object to interaction items. LoadModel stores the model and runs
 * ConfigItems while no bindings exist. It then reads each binding's dotted property path by
 * reflection and creates items for it: one per array element plus an empty one, one for a single
 * value, or an empty one whose model is written back when the value is null. Commit and BuildModel
 * write the item models back into the stored model as typed arrays. Subclasses register bindings
 * with AddItem and supply models by overriding LoadModels, which the constructor reaches through
 * ResetItems.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;

using System.Windows.Forms;

using Caldazo.Interaction.Lib.DrawModelLib.Nodes;

using Caldazo.Interaction.Lib.DrawModelLib.Nodes.Base;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Positions;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Sizes;
using Caldazo.Interaction.Lib.DrawModelLib.Positioning.Mixed;
using Caldazo.Interaction.Lib.Interaction.Items;
using Caldazo.Interaction.Lib.Interaction.Editors;
using Caldazo.Interaction.Lib.Interaction.Queues.Controllers;
using Caldazo.Interaction.Lib.Interaction.Models;
using Caldazo.Interaction.Lib.Interaction.Draw.Nodes;

namespace Caldazo.Interaction.Lib.Interaction.Queues
{
    public class PaperInteractionQueue : DynamicInteractionQueue, ISizeHandler
    {
        public static readonly Color DEFAULT_LINE_COLOR = ColorTranslator.FromHtml("#F0F0F0");
        /// <summary>
        /// Root of the drawing tree; CreateDrawObjects builds it and OnPaint paints it, so the
        /// constructor must build it before any paint happens.
        /// </summary>
        LayerNode _mainLayerNode;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Chooses how BuildModel treats deleted items: when true they are dropped from their
        /// binding, otherwise their ModelBase models are flagged IsDeleted. The constructor sets it
        /// to true.
        /// </summary>
        protected bool AutoRemoveDeletedItems { get; set; }

        /// <summary>
        /// The object last passed to LoadModel; Commit and BuildModel write arrays into its
        /// properties, and BuildModel returns it.
        /// </summary>
        protected object _model;
        
        /// <summary>
        /// The order matters because ResetItems calls the virtual LoadModels, so a subclass
        /// override runs here, before the subclass constructor body.
        /// </summary>
        public PaperInteractionQueue()
        {
            InitializeComponent();

            AutoRemoveDeletedItems = true;

            CreateDrawObjects();

            this.BackColor = Color.White;
            ResetItems();
        }

        Size ISizeHandler.GetSize()
        {
            return this.Size;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // AutoScrollPosition is zero or negative, so shifting the origin by it makes content
            // follow scrolling; scrolled down 100 px, Y is -100 and a node at y=150 paints at
            // y=50.
            e.Graphics.TranslateTransform(this.AutoScrollPosition.X, (float)this.AutoScrollPosition.Y);

            _mainLayerNode.Paint(e.Graphics);

            base.OnPaint(e);
        }
        
        void CreateDrawObjects()
        {
            // The layer is given a 65-pixel margin on every side of GetWholeRectangle: for
            // (0,0,400,300) it sits at (-65,-65) with size 530x430. The lambdas compute these
            // values whenever they are invoked.
            _mainLayerNode = new LayerNode()
                .SetPosition(new GenericAdapterPosition(() => {
                    var r = GetWholeRectangle();
                    var p = r.Location;
                    p.Offset(-65, -65);
                    return p;
                    }))
                .SetSize(
                    new GenericAdapterSize(
                       () => 
                       {
                           var r = GetWholeRectangle();
                           var s = r.Size;
                           s.Height += 130;
                           s.Width += 130;
                           return s;
                       }
                   ));

            // The same AnchoredSize instance, offset 50 at top and left and -50 at right from the
            // layer, serves the PaperNode as both its position and its size source.
            var paperSize = new AnchoredSize(_mainLayerNode)
                        .Anchor(AnchorPoints.Top, 50)
                        .Anchor(AnchorPoints.Left, 50)
                        .Anchor(AnchorPoints.Right, -50);

            new PaperNode()
                .SetPosition(paperSize)
                .SetSize(paperSize)
                .AppendTo(_mainLayerNode);
        }

        /// <summary>
        /// Calls Clear on every entry in Items; the item lists of the bindings in InputItems are
        /// left as they are.
        /// </summary>
        protected void ClearItems()
        {
            foreach (var interactionItem in Items)
                interactionItem.Clear();
        }

        /// <summary>
        /// Sealed, so subclasses customize loading through LoadModels; Invalidate(true) also
        /// repaints child controls.
        /// </summary>
        public sealed override void ResetItems()
        {
            LoadModels();
            Invalidate(true);
        }

        /// <summary>
        /// Matches on the exact runtime type, so an instance of a derived type does not match; a
        /// null sequence or no match gives null.
        /// </summary>
        protected object FindModels(IEnumerable<object> models, Type type)
        {
            if (models == null)
                return null;
  
            return models.FirstOrDefault(x => (x != null &&  x.GetType() == type));
        }

        /// <summary>
        /// Hook where subclasses register bindings with AddItem; LoadModel calls it only while
        /// InputItems is empty.
        /// </summary>
        protected virtual void ConfigItems()
        {
        }

        /// <summary>
        /// Creates the editor, routes its confirmed commits into Commit, maps it to TItem, and
        /// records the binding; property is a dotted path resolved by GetPropertyValue and
        /// SetPropertyValue.
        /// </summary>
        protected void AddItem<TEditor, TItem>(string property)
            where TEditor : DynamicInteractionEditor, new()
        {
            var editor = new TEditor();
            editor.CommitItem += EditorOnCommitItem;
            
            MapEditor<TItem>(editor);

            InputItems.Add(new InputItem(typeof (TEditor), typeof (TItem), property));
        }

        /// <summary>
        /// A binding with no editor type, recorded as null.
        /// </summary>
        protected void AddItem<TItem>(string property)
        {
            InputItems.Add(new InputItem(null, typeof(TItem), property));
        }

        public virtual void EditorOnCommitItem(object sender, CommitItemArgs e)
        {
            Commit(e);
        }

        /// <summary>
        /// Default does nothing; ResetItems calls it, and overrides are expected to supply the
        /// model.
        /// </summary>
        public virtual void LoadModels(object[] models = null)
        {
        }

        public virtual void ClearIds()
        {
            if (!DesignMode)
                throw new NotImplementedException();
        }
        
        /// <summary>
        /// On a confirmed commit, a multi-item with a positive maximum gets a new empty sibling
        /// right after it. This happens only while its type count is below the maximum and no empty
        /// one of that type exists. The binding's property is then rewritten as an array. With a
        /// maximum of 3 and two filled items, a third is inserted and the property becomes a
        /// 3-element array.
        /// </summary>
        protected void Commit(CommitItemArgs e)
        {
            GotoNextOnEdit = false;

            if (e.Confirmed)
            {
                var selectedItem = SelectedItem;

                if (selectedItem != null)
                {
                    int index = Items.IndexOf(selectedItem);
                    index++;

                    if (selectedItem.IsMultiItem && selectedItem.MultiItemMaxItems > 0)
                    {
                        if (Items.Count(x => x.GetType() == selectedItem.GetType()) < selectedItem.MultiItemMaxItems)
                        {
                            if (!Items.Any(x => x.GetType() == selectedItem.GetType() && x.IsEmpty))
                            {
                                var item = Activator.CreateInstance(selectedItem.GetType()) as InteractionItem;
                                Items.Insert(index, item);

                                // First throws InvalidOperationException when no binding holds the
                                // selected item.
                                var inputItem =
                                    InputItems.First(
                                        x => x.Items.Any(y => y == selectedItem));

                                // The new item is appended to the binding's list, so the array
                                // lists it last even though Items shows it right after the
                                // selected one.
                                inputItem.Items.Add(item);

                                // The element type is the runtime type of the selected item's
                                // model; SetValue throws if another item's model cannot be stored
                                // in it.
                                var arrayObject = Array.CreateInstance(selectedItem.GetModel().GetType(),
                                                                       inputItem.Items.Count);

                                for (int i = 0; i < inputItem.Items.Count; i++)
                                    arrayObject.SetValue(inputItem.Items[i].GetModel(), i);

                                SetPropertyValue(_model, arrayObject, inputItem.Property);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Per binding: deleted items are handled first, then multi-item bindings are written back
        /// as typed arrays. First throws if a binding has no items left. The result is null when
        /// _model is not a TModel.
        /// </summary>
        public virtual TModel BuildModel<TModel>()
            where TModel : class
        {
            foreach (var inputItem in InputItems)
            {
                // ToList takes a copy, so removing items from inputItem.Items inside ForEach does
                // not alter the sequence being walked.
                var deletedItems = inputItem.Items.Where(item => item.IsDeleted).ToList();

                deletedItems.ForEach(item =>
                {
                    if (AutoRemoveDeletedItems)
                        inputItem.Items.Remove(item);
                    else
                    {
                        // Models that are not ModelBase are left unmarked.
                        var m = item.GetModel() as ModelBase;

                        if (m != null)
                            m.IsDeleted = true;
                    }
                   
                });

                var item1 = inputItem.Items.First();

                if (item1.IsMultiItem)
                {
                    var arrayObject = Array.CreateInstance(item1.GetModel().GetType(), inputItem.Items.Count);

                    for (int i = 0; i < inputItem.Items.Count; i++)
                        arrayObject.SetValue(inputItem.Items[i].GetModel(), i);

                    SetPropertyValue(_model, arrayObject, inputItem.Property);
                }
            }

            return _model as TModel;
        }

        /// <summary>
        /// A null value writes nothing. The path is walked by reflection: for "Order.Lines" it
        /// reads root.Order, then sets Lines on that object. An unknown name makes GetProperty
        /// return null and the call throw.
        /// </summary>
        protected void SetPropertyValue(object root, object value, string property)
        {
            if (value == null)
                return;

            string[] parts = property.Split('.');

            int i = 0;
            for (; i < parts.Length - 1; i++)
                root = root.GetType().GetProperty(parts[i]).GetValue(root, null);

            root.GetType().GetProperty(parts[i]).SetValue(root, value, null);
        }

        protected object GetPropertyValue(object root, string property)
        {
            // An empty path means the root object itself, so a binding can target the whole model.
            if (property == string.Empty) 
                return root;

            string[] parts = property.Split('.');

            int i = 0;
            for (; i < parts.Length-1; i++)
                root = root.GetType().GetProperty(parts[i]).GetValue(root, null);

            return root.GetType().GetProperty(parts[i]).GetValue(root, null);
        }

        public virtual void LoadModel(object model)
        {
            _model = model;

            if (InputItems.Count == 0)
                ConfigItems();

            // Both Items and every binding's list are cleared, so a reload does not duplicate
            // items.
            Items.Clear();
            InputItems.ForEach(x => x.Items.Clear());

            foreach (var inputItem in InputItems)
            {
                var modelValue = GetPropertyValue(model, inputItem.Property);
      
                if (modelValue != null)
                {
                    // Any array of a reference type matches through array covariance, but int[] or
                    // List<T> do not and fall to the single-value branch.
                    if (modelValue is object[])
                    {
                        foreach (var modelItem in (object[])modelValue)
                        {
                            // The item type needs a constructor that accepts the element;
                            // Activator picks it from the runtime argument type.
                            var item = Activator.CreateInstance(inputItem.ItemType, modelItem) as InteractionItem;

                            Items.Add(item);

                            inputItem.Items.Add(item);
                        }

                        // Leaves one empty item at the end unless one is already empty: two
                        // elements give three items, and an empty array gives one.
                        if (!inputItem.Items.Any(x => x.IsEmpty))
                        {
                            var item = Activator.CreateInstance(inputItem.ItemType) as InteractionItem;
                            Items.Add(item);
                            inputItem.Items.Add(item);
                        }
                    }
                    else
                    {
                        var item = Activator.CreateInstance(inputItem.ItemType, modelValue) as InteractionItem;
                        Items.Add(item);

                        // Attached to the binding it was loaded for.
                        inputItem.Items.Add(item);
                    }
                }
                else
                {
                    // A null property gets an empty item whose model is written back, as a
                    // one-element array for multi-items, so the model afterwards holds a value.
                    var item = Activator.CreateInstance(inputItem.ItemType) as InteractionItem;
                    Items.Add(item);

                    inputItem.Items.Add(item);

                    if (!item.IsMultiItem)
                    {           
                        SetPropertyValue(model, item.GetModel(), inputItem.Property);
                    }
                    else
                    {
                        var arrayObject = Array.CreateInstance(item.GetModel().GetType(), 1);
                        arrayObject.SetValue(item.GetModel(), 0);
                        SetPropertyValue(model, arrayObject, inputItem.Property);
                    }
                }
            }

            // Runs only after all bindings are built, so every item loads from its model and
            // DynamicInteractionItems recompute their size.
            Items.ForEach(x =>
            {
                x.Load();

                var item = x as DynamicInteractionItem;

                if (item != null)
                    item.ResetSize();
            });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PaperInteractionQueue
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "PaperInteractionQueue";
            this.ResumeLayout(false);
        }
    }
}
