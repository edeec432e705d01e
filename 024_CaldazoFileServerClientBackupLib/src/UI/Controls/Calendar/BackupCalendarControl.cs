/*
 * Hosts a month calendar grid under a navigator strip and wires both to one CalendarPresenter in a
 * model-view-presenter arrangement. The presenter reads month, year and per-date models through a
 * bridge that forwards to whatever ICalendarModel the CalendarModel property holds, and falls back
 * to the current month and year while it is null. Navigator clicks change the month through the
 * presenter, which then refreshes both views. Date activation comes back out of the presenter as
 * the ActivateDate event.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Models;
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Presenters;
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Views;
using Caldazo.FileServer.Client.Backup.Lib.Utils;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar
{
    public partial class BackupCalendarControl : UserControl
    {
        #region CONSTRUCTORS

        public BackupCalendarControl()
        {
            // Must run first: it creates _calendar and _calendarNavigator, which the adapters
            // built in InitializeCalendar receive as owners and would reject with
            // ArgumentNullException if they were still null.
            InitializeComponent();
            InitializeCalendar();
        }

        #endregion CONSTRUCTORS

        private void InitializeCalendar()
        {
            // The presenter sees this control and its two children only through these adapters, so
            // all of them share this single presenter instance.
            _presenter = new CalendarPresenter(new CalendarModelBridge(this),
                                               new BackupCalendar.InternalCalendarView(_calendar),
                                               new BackupCalendarNavigator.InternalCalendarNavigator(_calendarNavigator),
                                               new InternalActivationView(this));
            // Both child controls need the presenter to report user actions, such as month
            // navigation, back to it.
            _calendar.Presenter = _presenter;
            _calendarNavigator.Presenter = _presenter;

            // CalendarModel is still null at construction, so this first refresh shows the current
            // month and year from the bridge's fallback.
            _presenter.Refresh();
        }

        private CalendarPresenter _presenter;

        /// <summary>
        /// Raised with the activated date's model; InternalActivationView raises it only when at
        /// least one handler is attached.
        /// </summary>
        public event EventHandler<ActivationArgs> ActivateDate;

        #region PROPERTIES

        /// <summary>
        /// The setter only stores the reference; the bridge reads it on every access, so a newly
        /// assigned model is seen the next time the presenter queries month, year or dates.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly", Justification = "")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "")]
        public ICalendarModel CalendarModel
        {
            get { return _calendarModel; }
            set { _calendarModel = value; }
        }

        #endregion PROPERTIES

        #region CLASS PROPERTIES

        private BackupCalendarNavigator _calendarNavigator;
        private BackupCalendar _calendar;
        private ICalendarModel _calendarModel;

        #endregion CLASS PROPERTIES

        #region EventListeners

        /// <summary>
        /// Reads Owner.CalendarModel anew on each call instead of caching it, which lets the
        /// presenter be built before any model is assigned.
        /// </summary>
        private class CalendarModelBridge : GenericAdapter<BackupCalendarControl>, ICalendarModel
        {
            public CalendarModelBridge(BackupCalendarControl owner) : base(owner) { }

            #region ICalendarModel Members

            public int Month
            {
                get
                {
                    // Without a model the getter reports the current month, for example 3 in
                    // March, whatever navigation has been done, because the setter below discards
                    // values while no model is set.
                    if (Owner.CalendarModel == null)
                    {
                        return DateTime.Now.Month;
                    }

                    return Owner.CalendarModel.Month;
                }
                set
                {
                    if (Owner.CalendarModel != null)
                    {
                        Owner.CalendarModel.Month = value;
                    }
                }
            }

            public int Year
            {
                get
                {
                    if (Owner.CalendarModel == null)
                    {
                        return DateTime.Now.Year;
                    }

                    return Owner.CalendarModel.Year;
                }
                set
                {
                    if (Owner.CalendarModel != null)
                    {
                        Owner.CalendarModel.Year = value;
                    }
                }
            }

            public IDateModel GetDateModel(DateTime date)
            {
                if (Owner.CalendarModel == null)
                {
                    // Callers of GetDateModel must accept null while no model is assigned.
                    return null;
                }

                return Owner.CalendarModel.GetDateModel(date);
            }

            #endregion ICalendarModel Members
        }

        private class InternalActivationView : GenericAdapter<BackupCalendarControl>, IActivationView
        {
            public InternalActivationView(BackupCalendarControl owner) : base(owner) { }

            public void ActivateDate(IDateModel dateModel)
            {
                if (Owner.ActivateDate != null)
                {
                    // Passes the control itself as the sender; the ActivationArgs constructor
                    // throws if dateModel is null.
                    Owner.ActivateDate(Owner, new ActivationArgs(dateModel));
                }
            }
        }

        #endregion EventListeners
    }

    /// <summary>
    /// Carries the model of an activated date to ActivateDate handlers; the value is fixed at
    /// construction and cannot be null.
    /// </summary>
    public class ActivationArgs : EventArgs
    {
        #region CONSTRUCTORS

        public ActivationArgs(IDateModel dateModel)
        {
            if (dateModel == null)
            {
                Debug.Fail("dateModel == null");
                throw new ArgumentNullException("dateModel");
            }

            _dateModel = dateModel;
        }

        #endregion CONSTRUCTORS

        #region PROPERTIES

        public IDateModel DateModel
        {
            get
            {
                return _dateModel;
            }
        }

        #endregion PROPERTIES

        #region CLASS PROPERTIES

        private readonly IDateModel _dateModel;

        #endregion CLASS PROPERTIES
    }
}
