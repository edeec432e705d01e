using System;
using System.Collections;

namespace TalnoZa
{
    /// <summary>
    /// Implementation of a Generic Collection class designed to reduce development time when creating
    /// custom collections of your own. This class is based on a MSDN article, 'Create your
    /// own Extendable custom Collection Class in C#' http://support.microsoft.com/default.aspx?scid=kb;EN-US;320062
    /// </summary>
    /// <typeparam name="TYPE">The type of object that will be stored in this collection</typeparam>
    /// <remarks>
    /// The problem with the .Net framework is that although you can create collections that store a single type,
    /// doing so requires considerable development work. This class makes all of the hard development work for you
    /// so that you can get to the meat of your application coding. All you need to do is inherit from this class
    /// and define the <b>type</b> of object you want to store in the collection in the inherited class declaration.
    /// </remarks>
    /// <example>
    /// <code>
    ///     public class HandlerCollection : Collection&lt;Handler&gt; { }
    /// </code>
    /// </example>
    public class Collection<TYPE> : CollectionBase
    {
        /// <summary>
        /// Kind of change reported to the OnCollectionChanged event.
        /// </summary>
        public enum CollectionEvents
        {
            /// <summary>
            /// Clear event called before items are cleared
            /// </summary>
            Clear,

            /// <summary>
            /// Clear event called after items are cleared
            /// </summary>
            ClearComplete,

            /// <summary>
            /// Insert event called before an item is inserted
            /// </summary>
            Insert,

            /// <summary>
            /// Insert event called after an item is inserted
            /// </summary>
            InsertComplete,

            /// <summary>
            /// Remove event called before an item is removed
            /// </summary>
            Remove,

            /// <summary>
            /// Remove event called after an item is removed
            /// </summary>
            RemoveComplete,

            /// <summary>
            /// Set event called before an item is changed
            /// </summary>
            Set,

            /// <summary>
            /// Set event called after an item is changed
            /// </summary>
            SetComplete,
        }

        /// <summary>
        /// delegate of the function you want to handle any changes within this collection
        /// </summary>
        public delegate void ColectionChangedHandler(CollectionEvents colEv, int index, object oldValue, object newValue);
        /// <summary>
        /// function to handle clear within this collection
        /// </summary>
        public delegate void ClearHandler();
        /// <summary>
        /// function to handle removing from this collection
        /// </summary>
        public delegate void RemoveHandler(int index, object value);
        /// <summary>
        /// function to handle setting an item to this collection
        /// </summary>
        public delegate void SetHandler(int index, object oldValue, object newValue);
        /// <summary>
        /// function to handle inserting at a specific location into this collection
        /// </summary>
        public delegate void InsertHandler(int index, object value);

        /// <summary>
        /// CollectionBase implements ICollection explicitly. These public members expose its
        /// CopyTo, IsSynchronized and SyncRoot directly on the collection.
        /// </summary>
        public void CopyTo(Array array, int index)
        {
            List.CopyTo(array, index);
        }

        public bool IsSynchronized
        {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
            get { return List.IsSynchronized; }
        }

        public object SyncRoot
        {
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
            get { return List.SyncRoot; }
        }

        /// <summary>
        /// Adding goes through List rather than InnerList, so OnInsert and OnInsertComplete run and
        /// the change events fire. Returns the index of the new item.
        /// </summary>
        public int Add(TYPE value)
        {
            return List.Add(value);
        }

        public bool Contains(TYPE value)
        {
            return List.Contains(value);
        }

        public int IndexOf(TYPE value)
        {
            return List.IndexOf(value);
        }

        /// <summary>
        /// Index must be between 0 and Count inclusive, or CollectionBase throws
        /// ArgumentOutOfRangeException before any event fires.
        /// </summary>
        public void Insert(int index, TYPE value)
        {
            List.Insert(index, value);
        }

        public bool IsFixedSize
        {
            get { return List.IsFixedSize; }
        }

        public bool IsReadOnly
        {
            get { return List.IsReadOnly; }
        }

        /// <summary>
        /// Removing a value that is not in the collection makes CollectionBase throw
        /// ArgumentException. The remove events fire only when the value is found.
        /// </summary>
        public void Remove(TYPE value)
        {
            List.Remove(value);
        }


        public TYPE this[int index]
        {
            get { return (TYPE)List[index]; }
            // Assigning through List raises OnSet and OnSetComplete with the previous item as
            // oldValue.
            set { List[index] = value; }
        }

        /// <summary>
        /// event that is tirggered when a collection change occurs
        /// </summary>
        public event ColectionChangedHandler OnCollectionChanged;
        /// <summary>
        /// event that is tirggered when a collection clear occurs
        /// </summary>
        public event ClearHandler OnClearEvent;
        /// <summary>
        /// event that is tirggered when a collection clear has been completed
        /// </summary>
        public event ClearHandler OnClearCompleteEvent;
        /// <summary>
        /// event that is tirggered when a collection insert occurs
        /// </summary>
        public event InsertHandler OnInsertEvent;
        /// <summary>
        /// event that is tirggered when a collection insert has been completed
        /// </summary>
        public event InsertHandler OnInsertCompleteEvent;
        /// <summary>
        /// event that is tirggered when a collection remove occurs
        /// </summary>
        public event RemoveHandler OnRemoveEvent;
        /// <summary>
        /// event that is tirggered when a collection remove has been completed
        /// </summary>
        public event RemoveHandler OnRemoveCompleteEvent;
        /// <summary>
        /// event that is tirggered when a collection set occurs
        /// </summary>
        public event SetHandler OnSetEvent;
        /// <summary>
        /// event that is tirggered when a collection set has been completed
        /// </summary>
        public event SetHandler OnSetCompleteEvent;

        /// <summary>
        /// function that handles firing the OnCollectionChanged events
        /// </summary>
        /// <param name="colEv">a collection event from the CollectionEvents enum</param>
        /// <param name="index">the index of the item effected by this change</param>
        /// <param name="newValue">the new value of the item in the collection</param>
        /// <param name="oldValue">the old value of the item in the collection</param>
        private void FireCollectionChanged(CollectionEvents colEv, int index, object newValue, object oldValue)
        {
            // The parameter order here is (newValue, oldValue), but the handler receives
            // (oldValue, newValue). Callers must pass the new value first.
            if (OnCollectionChanged != null)
            {
                OnCollectionChanged(colEv, index, oldValue, newValue);
            }
        }

        /// <summary>
        /// internal class function implementation that handles clear actions
        /// </summary>
        protected override void OnClear()
        {
            // The specific event is raised before the general OnCollectionChanged. Throwing from
            // either one stops the clear.
            if (OnClearEvent != null)
            {
                OnClearEvent();
            }
            // Clear carries no per-item data: index is -1 and both values are null.
            FireCollectionChanged(CollectionEvents.Clear, -1, null, null);
        }

        /// <summary>
        /// internal class function implementation that handles clear complete actions
        /// </summary>
        protected override void OnClearComplete()
        {
            if (OnClearCompleteEvent != null)
            {
                OnClearCompleteEvent();
            }
            FireCollectionChanged(CollectionEvents.ClearComplete, -1, null, null);
        }

        /// <summary>
        /// internal class function implementation that handles insertion begin actions
        /// </summary>
        /// <param name="index">the index being inserted</param>
        /// <param name="value">the item that is going to be inserted</param>
        protected override void OnInsert(int index, object value)
        {
            // This runs before the item is stored. If a handler throws, the item is not inserted.
            if (OnInsertEvent != null)
            {
                OnInsertEvent(index, value);
            }
            // An insert reports the item as newValue with a null oldValue.
            FireCollectionChanged(CollectionEvents.Insert, index, value, null);
        }

        /// <summary>
        /// internal class function implementation that handles insertion complete actions
        /// </summary>
        /// <param name="index">the index that was inserted</param>
        /// <param name="value">the item that was inserted</param>
        protected override void OnInsertComplete(int index, object value)
        {
            // If a handler throws here, CollectionBase removes the just-added item and rethrows.
            if (OnInsertCompleteEvent != null)
            {
                OnInsertCompleteEvent(index, value);
            }
            FireCollectionChanged(CollectionEvents.InsertComplete, index, value, null);
        }

        /// <summary>
        /// internal class function implementation that handles remove actions
        /// </summary>
        /// <param name="index">the index being removed</param>
        /// <param name="value">the item that is going to be removed</param>
        protected override void OnRemove(int index, object value)
        {
            if (OnRemoveEvent != null)
            {
                OnRemoveEvent(index, value);
            }
            // A remove reports the item as oldValue and null as newValue, the mirror of an insert.
            FireCollectionChanged(CollectionEvents.Remove, index, null, value);
        }

        /// <summary>
        /// internal class function implementation that handles remove complete actions
        /// </summary>
        /// <param name="index">the index that was removed</param>
        /// <param name="value">the item that was removed</param>
        protected override void OnRemoveComplete(int index, object value)
        {
            if (OnRemoveCompleteEvent != null)
            {
                OnRemoveCompleteEvent(index, value);
            }
            FireCollectionChanged(CollectionEvents.RemoveComplete, index, null, value);
        }

        /// <summary>
        /// internal class function implementation that handles setting an item actions
        /// </summary>
        /// <param name="index">the index being set</param>
        /// <param name="oldValue">the old item being overwritten</param>
        /// <param name="newValue">the new item being set</param>
        protected override void OnSet(int index, object oldValue, object newValue)
        {
            // This runs before the slot is overwritten. Throwing keeps the old item.
            if (OnSetEvent != null)
            {
                OnSetEvent(index, oldValue, newValue);
            }
            // Pass newValue first to match FireCollectionChanged's (newValue, oldValue) order.
            // Handlers then get them back as (oldValue, newValue).
            FireCollectionChanged(CollectionEvents.Set, index, newValue, oldValue);
        }

        /// <summary>
        /// internal class function implementation that handles setting an item complete actions
        /// </summary>
        /// <param name="index">the index being set</param>
        /// <param name="oldValue">the old item being overwritten</param>
        /// <param name="newValue">the new item being set</param>
        protected override void OnSetComplete(int index, object oldValue, object newValue)
        {
            if (OnSetCompleteEvent != null)
            {
                OnSetCompleteEvent(index, oldValue, newValue);
            }
            FireCollectionChanged(CollectionEvents.SetComplete, index, newValue, oldValue);
        }
    }
}
