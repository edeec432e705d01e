/*
 * Calendar state for one month and year that yields a model for each date.
 */
using System;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Models
{
    public interface ICalendarModel
    {
        int Month { get; set; }
        int Year { get; set; }

        IDateModel GetDateModel(DateTime date);
    }
}
