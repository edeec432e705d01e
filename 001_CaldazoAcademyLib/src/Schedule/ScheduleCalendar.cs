/*
 * Keeps a calendar control's items paired with ScheduleEventModel records so that edits made on
 * screen flow back into the models. ScheduleEventItem wraps one model and sets its text and
 * colour. ScheduleCalendar keeps its own list of those items, separate from the base Items
 * collection, which holds only what is placed in the current view. Moving, resizing and deleting
 * items update the model's dates and Status rather than discarding anything. Creating an item from
 * a selection opens an edit dialog, and GetModel returns the models of every item still in that
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caldazo.Academy.Lib.Models;
using Biblioteca.IntelliCalendar;
using Caldazo.Academy.Lib.EnumsUtil;

namespace Caldazo.Academy.Lib.Schedule
{
    public class ScheduleEventItem : Biblioteca.IntelliCalendar.CalendarItem
    {
        private ScheduleEventModel _model;
        /// <summary>
        /// Gives the item a fresh model, so items created from a selection always have a Model to
        /// write dates and status into.
        /// </summary>
        public ScheduleEventItem(ScheduleCalendar schedule) : base(schedule)
        {
            _model = new ScheduleEventModel();
        }
        public ScheduleEventItem(ScheduleCalendar schedule, ScheduleEventModel model)
            : base(schedule)
        {
            this._model = model;

            // With a null model the item keeps the base dates and text, and Model stays null.
            if(_model != null)
            {
                this.Model = model;
                this.StartDate = model.StartDate;
                this.EndDate = model.EndDate;

                this.Text = string.Format("{0}\nMotivo:{1}\nComentários:{2}",
                    model.PersonName, model.SchedulingReason.GetDescription(), model.Comments);

                // Only Medium and High change the background; any other priority keeps the base
                // colour.
                switch (model.Priority)
                {
                    default:
                        //  No changes.
                        break;
                    case EnumPriority.Medium:
                        this.BackgroundColor = System.Drawing.Color.LightYellow;
                        break;
                    case EnumPriority.High:
                        this.BackgroundColor = System.Drawing.Color.LightPink;
                        break;
                }
            }
        }
        public ScheduleEventModel Model
        {
            get
            {
                return _model;
            }
            set
            {
                _model = value;
            }
        }
    }
    public class ScheduleCalendar : Biblioteca.IntelliCalendar.Calendar
    {
        /// <summary>
        /// Holds every item accepted by OnItemCreating or added by LoadModel, including deleted
        /// ones marked Removed, so GetModel can still report them.
        /// </summary>
        private List<CalendarItem> _items = new List<CalendarItem>();
        /// <summary>
        /// Remembers the item just created so that the next double click on it does not reopen the
        /// dialog that creation already showed.
        /// </summary>
        private ScheduleEventItem _lastCreatedItem;
        public ScheduleCalendar()
        {
        }
        public List<ScheduleEventModel> GetModel()
        {
            // The cast expects every entry to be a ScheduleEventItem.
            return _items.Cast<ScheduleEventItem>().Select(item => item.Model).ToList();
        }
        protected override void OnItemDatesChanged(CalendarItemEventArgs e)
        {
            // Copies the new dates into the model and marks it Changed, so the model tracks drags
            // and resizes.
            base.OnItemDatesChanged(e);
            ((ScheduleEventItem)e.Item).Model.StartDate = e.Item.StartDate;
            ((ScheduleEventItem)e.Item).Model.EndDate = e.Item.EndDate;
            ((ScheduleEventItem)e.Item).Model.Status = EnumItemStatus.Changed;
        }
        protected override void OnItemCreating(CalendarItemCancelEventArgs e)
        {
            base.OnItemCreating(e);
            // The item is recorded only when no handler cancelled its creation.
            if (!e.Cancel)
                _items.Add(e.Item);
        }
        protected override void OnItemDeleted(CalendarItemEventArgs e)
        {
            // Deletion only flags the model as Removed; the item stays in _items.
            base.OnItemDeleted(e);
            ((ScheduleEventItem)e.Item).Model.Status = EnumItemStatus.Removed;
        }
        protected override void OnLoadItems(CalendarLoadEventArgs e)
        {
            base.OnLoadItems(e);
            PlaceItems();
        }
        private void PlaceItems()
        {
            // Removed items are skipped, and only those intersecting the visible range go into the
            // base Items.
            foreach (ScheduleEventItem _Item in _items.Cast<ScheduleEventItem>().Where
                (item => !(item.Model.Status == EnumItemStatus.Removed)))
            {
                if (ViewIntersects(_Item))
                    Items.Add(_Item);
            }
        }
        public override void CreateItemOnSelection(string itemText, bool editMode)
        {
            if (SelectedElementEnd == null || SelectedElementStart == null) return;
            
            CalendarTimeScaleUnit endElement = SelectedElementEnd as CalendarTimeScaleUnit;

            // A time-slot end element adds its own slot length; any other element adds 23:59:59,
            // so a selection ending on a day cell stretches to that day's last second.
            TimeSpan itemDuration = endElement != null ? endElement.Duration : new TimeSpan(23,59,59);
            ScheduleEventItem item = new ScheduleEventItem(this);
            DateTime start = SelectedElementStart.Date;
            DateTime end = SelectedElementEnd.Date;

            // A backwards selection is swapped so the start comes first; the duration is then
            // added to the later date.
            if (end.CompareTo(start) < 0)
            {
                DateTime tempDateTime = end;
                end = start;
                start = tempDateTime;
            }
            item.StartDate = start;
            item.EndDate = end.Add(itemDuration);
            item.Model.Status = EnumItemStatus.Changed;

            item.Text = itemText;

            //Raise the event to enable custom mapping of schedules
            CalendarItemCancelEventArgs itemCreateEventArgs = new CalendarItemCancelEventArgs(item);
            // This also adds the item to _items, unless a handler cancels it.
            OnItemCreating(itemCreateEventArgs);
            if (!itemCreateEventArgs.Cancel)
            {
                Items.Add(item);
                if (editMode)
                {
                    // Edit mode is opened and closed at once, with _creatingItem set for the base
                    // calendar.
                    _creatingItem = true;
                    ActivateEditMode(item);
                    FinalizeEditMode(false);
                }
            }
            EditItem(item);
            _lastCreatedItem = item;
        }
        private void EditItem(ScheduleEventItem item)
        {
            using (DlgEditScheduleItem dlg = new DlgEditScheduleItem())
            {
                dlg.Item = item;

                // The item is dropped only when the dialog is not confirmed and no person was
                // chosen (PersonId zero or less). Cancelling an item that already has a person
                // keeps it.
                if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK && dlg.Item.Model.PersonId <= 0)
                {
                    this._items.Remove(item);
                    this.Items.Remove(item); // Remove from calendar
                }
                Invalidate();
            }
        }
        protected override void OnItemDoubleClick(CalendarItemEventArgs e)
        {
            // The first double click after creation clears _lastCreatedItem without editing, and
            // later double clicks open the dialog.
            if (!(e.Item == _lastCreatedItem))
            {
                EditItem((ScheduleEventItem)e.Item);
            }
            _lastCreatedItem = null;
            base.OnItemDoubleClick(e);
        }
        protected override void OnItemCreated(CalendarItemCancelEventArgs e)
        {
            base.OnItemCreated(e);
        }
        internal void LoadModel(List<ScheduleEventModel> list)
        {
            // Appends new items without clearing existing ones, then reloads so the base calendar
            // can place them.
            list.ForEach(model => _items.Add(new ScheduleEventItem(this, model)));
            ReloadItems();
        }
    }
}
