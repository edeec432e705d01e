/*
 * Coordinates the calendar: it holds the model and three views, pushes the model to the calendar
 * and navigator views on Refresh, moves the month with year rollover, and forwards date activation
 * to the activation view. All four dependencies are required and fixed for the presenter's
 * lifetime.
 */
using System;
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Models;
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Views;
using System.Diagnostics;
using Caldazo.FileServer.Client.Backup.Lib.Utils;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Presenters
{
    public class CalendarPresenter
    {
        #region CONSTRUCTORS

        public CalendarPresenter(ICalendarModel model,
                                 ICalendarView calendarView,
                                 INavigatorView navigatorView,
                                 IActivationView activationView)
        {
            // Each dependency is checked up front, so later calls use the fields without null
            // checks.
            if (model == null)
            {
                Debug.Fail("model == null");
                throw new ArgumentNullException("model");
            }
            if (calendarView == null)
            {
                Debug.Fail("calendarView == null");
                throw new ArgumentNullException("calendarView");
            }
            if (navigatorView == null)
            {
                Debug.Fail("navigatorView == null");
                throw new ArgumentNullException("navigatorView");
            }
            if (activationView == null)
            {
                Debug.Fail("activationView == null");
                throw new ArgumentNullException("activationView");
            }

            _model = model;
            _calendarView = calendarView;
            _navigatorView = navigatorView;
            _activationView = activationView;
        }

        #endregion CONSTRUCTORS

        #region PUBLIC INTERFACE

        public void ActivateDate(IDateModel model)
        {
            _activationView.ActivateDate(model);
        }

        public void Refresh()
        {
            // The calendar view is refreshed before the navigator, and both receive the same model
            // instance.
            _calendarView.Refresh(_model);
            _navigatorView.Refresh(_model);
        }

        public void GotoPreviousMonth()
        {
            // Rolls back past the first month: Month 1 gives 0, so Year is decremented and Month
            // becomes 12.
            int newMonth = _model.Month - 1;
            if (newMonth <= 0)
            {
                _model.Year--;
                newMonth = 12;
            }
            _model.Month = newMonth;
            // Refresh after each change pushes the updated model to both views.
            Refresh();
        }

        public void GotoNextMonth()
        {
            // Rolls forward past the last month: Month 12 gives 13, so Year is incremented and
            // Month becomes 1.
            int newMonth = _model.Month + 1;
            if (newMonth > 12)
            {
                _model.Year++;
                newMonth = 1;
            }
            _model.Month = newMonth;
            Refresh();
        }

        #endregion PUBLIC INTERFACE


        private readonly IActivationView _activationView;
        private readonly ICalendarView _calendarView;
        private readonly ICalendarModel _model;
        private readonly INavigatorView _navigatorView;
    }
}
