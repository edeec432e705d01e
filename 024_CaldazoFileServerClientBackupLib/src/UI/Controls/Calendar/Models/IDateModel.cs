/*
 * Per-date calendar model holding the date, whether it is today, its DateStyle and an untyped Tag.
 */
using System;
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Renderers.DateStyles;
namespace Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Models
{
    public interface IDateModel
    {
        DateTime Date { get; }
        bool IsToday { get; }

        DateStyle Style { get; }

        Object Tag { get; }  
    }
}
