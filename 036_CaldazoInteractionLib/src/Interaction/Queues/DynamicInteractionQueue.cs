/*
 * Hosts in-place editing on a queue of interaction items: activating an item looks up an editor
 * control registered for the item's exact runtime type, adds it as a child control over the item's
 * position, and blocks queue input until the editor closes. The nested EditorInfo holds the single
 * open editor and its item, and the paint, commit and close steps check it first. Committing asks
 * the editor to accept the value, closes it, advances the selection, lets a subclass append a
 * fresh trailing item through OnCreateDynamicItemRequired, and can reopen an editor on the next
 * item. InputItem is a separate plain holder of a property name, two types and an item list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Caldazo.Interaction.Lib.Interaction.Editors;
using Caldazo.Interaction.Lib.Interaction.Items;
using Caldazo.Interaction.Lib.Utils;

namespace Caldazo.Interaction.Lib.Interaction.Queues
{
    public class DynamicInteractionQueue : InteractionQueue
    {
        public DynamicInteractionQueue()
            : base()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Pairs the editor now shown with the item it edits; if either is null, no edit is in
        /// progress.
        /// </summary>
        private readonly EditorInfo _editorInfo = new EditorInfo();
        /// <summary>
        /// Keyed by the exact runtime type of the item, so ShowEditor finds no editor for a
        /// subclass of a mapped type.
        /// </summary>
        protected readonly Dictionary<Type, DynamicInteractionEditor> _editors = new Dictionary<Type, DynamicInteractionEditor>();

        /// <summary>
        /// When true, a successful commit reopens an editor on the newly selected item.
        /// </summary>
        private bool _gotoNextOnEdit = true;

        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.Browsable(true)]
        public bool GotoNextOnEdit
        {
            get
            {
                return _gotoNextOnEdit;
            }
            set
            {
                _gotoNextOnEdit = value;
            }
        }

        /// <summary>
        /// If the last item is a dynamic item that already holds a value, subclasses are asked to
        /// append another, so a blank slot stays at the end.
        /// </summary>
        protected override void OnSelectedIndexChanged()
        {
            var lastItem = this.Items.LastOrDefault();
            if (lastItem != null)
            {
                var d = this.Items.LastOrDefault() as DynamicInteractionItem;
                if (d != null && !d.IsEmpty)
                {
                    this.OnCreateDynamicItemRequired();
                }
            }

            var newIndex = this.SelectedIndex;

            // moveSelectionFrame is false, so closing does not move the frame back to the
            // previously edited item's rectangle.
            CloseEditor(delegate
            {
                MoveSelectionFrame(newIndex);
            }
            , false);
        }

        protected override void OnItemActivated(InteractionItem item)
        {
            ShowEditor(item);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Paint exceptions are written to the console instead of propagating.
            try
            {
                base.OnPaint(e);

                var rect = this.ClientRectangle;

                // AutoScrollPosition is negative when scrolled, so a 120-pixel vertical scroll
                // gives rect.Y = 120.
                rect.Y -= this.AutoScrollPosition.Y;
                rect.X -= this.AutoScrollPosition.X;


                // A translucent black fill (alpha 50) dims the queue while an editor is open; the
                // editor, being a child control, paints over it.
                if (!_editorInfo.IsEmpty())
                {
                    e.Graphics.FillRectangle(
                        new SolidBrush(Color.FromArgb(50, Color.Black)),
                        rect);
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        protected override void ShowInsertItem()
        {
            // With no visible items this is -1 and nothing happens; otherwise the last visible
            // item is selected and, only if empty, edited.
            var visibleCount = this.GetVisibleItemsCount() - 1;

            if (visibleCount >= 0)
            {
                var item = this.GetVisibleItemOnIndex(visibleCount);

                this.ChangeSelectedIndex(visibleCount);

                if (item != null)
                    if (item.IsEmpty)
                    {
                        this.ShowEditor(item);
                    }
            }
        }

        protected void MapEditor<TInteractionItem>(DynamicInteractionEditor editor)
        {
            // Mapping the same item type again replaces the earlier editor.
            _editors[typeof(TInteractionItem)] = editor;
        }

        protected void ClearMaps()
        {
            _editors.Clear();
        }

        protected void ShowEditor(InteractionItem item)
        {
            var itemType = item.GetType();

            // Unmapped types return before the current editor is closed, so that edit stays open.
            if (!_editors.ContainsKey(itemType)) return;

            var editor = _editors[itemType];

            // The old editor is closed and pending messages pumped so its removal is processed
            // before the new one is placed.
            this.CloseEditor();

            System.Windows.Forms.Application.DoEvents();

            if (editor.IsNull()) return;

            // The cast requires every item with a mapped editor to be a DynamicInteractionItem;
            // any other type throws InvalidCastException here.
            _editorInfo.Apply(editor, (DynamicInteractionItem)item);

            _editorInfo.Item.ToSize(editor.Bounds.Size);

            Invalidate(true);

            System.Windows.Forms.Application.DoEvents();

            editor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // The editor stays hidden while it is added and positioned, and is shown only once its
            // bounds are final.
            editor.Visible = false;
            editor.Hide();
            Controls.Add(editor);
            // Takes the item's x, y and width with the editor's height; after ScrollTo, offsetting
            // by AutoScrollPosition turns content coordinates into client ones, e.g. item Y 400
            // with 150 pixels scrolled gives editor top 250.
            var rect = new Rectangle(item.Bounds.X, item.Bounds.Y, item.Bounds.Width, editor.Height);
            ScrollTo(rect);
            rect.Offset(this.AutoScrollPosition);
            editor.Bounds = rect;
            // Called again because the editor's bounds now come from the item's position rather
            // than the editor's earlier size.
            _editorInfo.Item.ToSize(editor.Bounds.Size);
            
            MoveSelectionFrame(editor.Bounds);

            editor.Show();

            System.Windows.Forms.Application.DoEvents();

            // The item is loaded only after the editor is visible, then focus moves into the
            // editor.
            editor.LoadItemForEdit(item);
            editor.Focus();
            Invalidate();

            // Stays set until CloseEditor clears it.
            this.InhibitInput = true;
        }

        /// <summary>
        /// Empty by default; subclasses override it to append a new trailing item.
        /// </summary>
        protected virtual void OnCreateDynamicItemRequired()
        {
        }

        public virtual bool CommitSelectedItem()
        {
            // With no open editor this returns true and does nothing; false means the editor
            // rejected the value and stays open.
            if (!_editorInfo.IsEmpty())
            {
                if (!_editorInfo.Editor.CommitEditedItem(this.SelectedItem))
                    return false;

                this.CloseEditor();

                this.SelectNextItem(+1);

                var last = this.Items.Last();

                // Landing on a last item that already holds a value triggers an append, a repaint
                // with pumped messages, and a second step onto the new item.
                if (this.SelectedItem == last && !this.SelectedItem.IsEmpty)
                {
                    OnCreateDynamicItemRequired();

                    this.Invalidate();
                    System.Windows.Forms.Application.DoEvents();

                    this.SelectNextItem(+1);
                }

                if (_gotoNextOnEdit)
                {
                    // User experience: when committing a value then
                    // the editor should open itself for the next
                    // avaiable item.

                    this.BeginInvoke(
                        new EventHandler((sender, args) =>
                        {
                            ShowEditor((InteractionItem)sender);
                        }),
                        new object[] { this.SelectedItem, EventArgs.Empty });
                }
            }

            return true;
        }

        public void Edit()
        {
            // With nothing selected, index 0 is selected and the first visible item edited; with
            // no visible items nothing happens.
            var visibleItems = GetVisibleItems();

            if (visibleItems.Any())
            {
                if (this.SelectedItem != null)
                {
                    ShowEditor(this.SelectedItem);
                }
                else
                {
                    this.ChangeSelectedIndex(0);
                    ShowEditor(visibleItems.First());
                }
            }
        }

        internal void CloseEditor(EventHandler callbackOnFinish = null, bool moveSelectionFrame = true)
        {
            if (!this._editorInfo.IsEmpty())
            {
                this._editorInfo.Editor.Hide();
                this.Controls.Remove(this._editorInfo.Editor);
                // Focusing the queue can raise focus events that re-enter and clear the editor
                // state, so emptiness is checked again before the item is used.
                this.Focus();

                if (this._editorInfo.IsEmpty()) return;

                // The frame rectangle uses the item's original height, undoing the editor-height
                // sizing applied in ShowEditor.
                this._editorInfo.Item.ResetSize();

                var rect = new Rectangle(this._editorInfo.Item.Bounds.X, _editorInfo.Item.Bounds.Y, _editorInfo.Item.Bounds.Width, _editorInfo.Item.OriginalSize.Height);

                if (moveSelectionFrame)
                    MoveSelectionFrame(rect);

                this._editorInfo.Editor.ClearParent(this);
                this._editorInfo.Clear();
                Invalidate();

            }

            // Cleared even when no editor was open.
            this.InhibitInput = false;
        }

        private class EditorInfo
        {

            private DynamicInteractionEditor _editor;
            private DynamicInteractionItem _item;

            public DynamicInteractionEditor Editor { get { return _editor; } }

            public DynamicInteractionItem Item { get { return _item; } }


            public void Apply(DynamicInteractionEditor editor, DynamicInteractionItem item)
            {
                _editor = editor;
                _item = item;
            }

            public void Clear()
            {
                _editor = null;
                _item = null;
            }

            public bool IsEmpty()
            {
                // Counts as empty when either reference IsNull, so a half-set pair means no edit.
                return _editor.IsNull() || _item.IsNull();
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }


        #endregion

        private System.ComponentModel.IContainer components;

    }

    /// <summary>
    /// Items has no setter, but the list it returns is created per instance and callers add to it
    /// directly.
    /// </summary>
    public class InputItem
    {
        public string Property;
        public Type EditorType;
        public Type ItemType;
        private List<InteractionItem> _items = new List<InteractionItem>();

        public InputItem(Type _editorType, Type _itemType, string property)
        {
            EditorType = _editorType;
            ItemType = _itemType;
            Property = property;
        }


        public List<InteractionItem> Items
        {
            get
            {
                return _items;
            }
        }
    }
}
