namespace Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Models
{
  using System;
  using System.Linq;

  using Caldazo.FileServer.Client.Net.Models;

  /// <summary>
  /// Класс представляет модель календаря бекапов
  /// </summary>
  internal class CalendarModel : ICalendarModel
  {
    /// <summary>
    /// Месяц календаря
    /// </summary>
    private int _month;

    /// <summary>
    /// Год календаря
    /// </summary>
    private int _year;

    /// <summary>
    /// Модель истории файла
    /// </summary>
    private readonly FileHistoryModel _fileHistory;

    /// <summary>
    /// Конструктор класса
    /// </summary>
    /// <param name="fileHistory">Модель истории файла</param>
    public CalendarModel(FileHistoryModel fileHistory)
    {
      _fileHistory = fileHistory;

      // Local time is used, so the calendar opens on the current local month.
      var today = DateTime.Now;

      Month = today.Month;
      Year = today.Year;
    }

    /// <summary>
    /// Возвращает и устанавливает месяц календаря
    /// </summary>
    public int Month
    {
      get { return _month; }
      // The value is stored without any range check.
      set { _month = value; }
    }

    /// <summary>
    /// Возвращает и устанавливает год календаря
    /// </summary>
    public int Year
    {
      get { return _year; }
      set { _year = value; }
    }

    /// <summary>
    /// Возвращает модель дня
    /// </summary>
    /// <param name="date">Дата дня</param>
    /// <returns>Модель дня</returns>
    public IDateModel GetDateModel(DateTime date)
    {
      // A null history is allowed, and every day is then empty.
      if (_fileHistory != null)
      {
        // Only the date parts are compared, so marks at any time of that day are collected.
        var marks = _fileHistory.Marks.Where(x => x.DateTime.Date == date.Date).ToArray();

        if (marks.Any())
        {
          return new HistoryDateModel(marks, date);
        }
      }

      // A model is always returned; days without marks get an empty one.
      return new EmptyDateModel(date);
    }
  }
}
