namespace Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Renderers
{
  using System;
  using System.Drawing;
  using System.Windows.Forms;

  using Models;

  using DateStyles;

  using Shared;

  /// <summary>
  /// Представляет класс визуализации состояния календаря для числа
  /// </summary>
  internal class DateRenderer : Renderer<IDateModel>
  {
    /// <summary>
    /// Состояние визуализации
    /// </summary>
    private struct DateRenderState
    {
      /// <summary>
      /// Кординаты квадрата для рисования числа
      /// </summary>
      public RectangleF BoundsF;

      /// <summary>
      /// Состояние визуализации
      /// </summary>
      public CalendarDateStates DateState;
    }

    /// <summary>
    /// Стиль высветки для эл. числа календаря
    /// </summary>
    private class MouseClickStyle : DateStyle
    {
      /// <summary>
      /// Возвращает цвет фона
      /// </summary>
      public override Color BackgroundColor
      {
        get { return _backgroundColor; }
      }

      /// <summary>
      /// Возвращает цвет текста
      /// </summary>
      public override Color TextColor
      {
        get { return _textColor; }
      }

      /// <summary>
      /// Цвет фона
      /// </summary>
      private readonly Color _backgroundColor = ColorTranslator.FromHtml("#0097dd");

      /// <summary>
      /// Цвет текста
      /// </summary>
      private readonly Color _textColor = Color.White;
    }

    /// <summary>
    /// Стиль высветки для эл. числа календаря
    /// </summary>
    private class MouseOverStyle : DateStyle
    {
      /// <summary>
      /// Возвращает цвет фона
      /// </summary>
      public override Color BackgroundColor
      {
        get { return _backgroundColor; }
      }

      /// <summary>
      /// Возвращает цвет текста
      /// </summary>
      public override Color TextColor
      {
        get { return _textColor; }
      }

      /// <summary>
      /// Цвет фона
      /// </summary>
      private readonly Color _backgroundColor = ColorTranslator.FromHtml("#00aeff");

      /// <summary>
      /// Цвет текста
      /// </summary>
      private readonly Color _textColor = Color.White;
    }

    /// <summary>
    /// Стиль для свободного дня
    /// </summary>
    private class NoDayStyle : DefaultDateStyle
    {
      /// <summary>
      /// Возвращает цвет фона
      /// </summary>
      public override Color BackgroundColor
      {
        get { return _backgroundColor; }
      }

      /// <summary>
      /// Цвет фона
      /// </summary>
      private readonly Color _backgroundColor = StyleConstants.COLOR_SILVER_1;
    }

    /// <summary>
    /// Стиль для сегодня
    /// </summary>
    private class TodayStyle : DefaultDateStyle
    {
      /// <summary>
      /// Возвращает цвет текста
      /// </summary>
      public override Color TextColor
      {
        get { return _textColor; }
      }

      /// <summary>
      /// Цвет текста
      /// </summary>
      private readonly Color _textColor = ColorTranslator.FromHtml("#00aeff");
    }

    /// <summary>
    /// Управляет состояниями рендера
    /// </summary>
    private readonly RendererStateManager<DateRenderState> _stateManager;

    /// <summary>
    /// Показывает необходимость перерисовки
    /// </summary>
    private bool _needsRender;

    /// <summary>
    /// Состояние визуализации
    /// </summary>
    private CalendarDateStates _state;

    /// <summary>
    /// Стиль визуализации
    /// </summary>
    private DateStyle _style = new DefaultDateStyle();

    /// <summary>
    /// Конструктор класса
    /// </summary>
    public DateRenderer()
    {
      _stateManager = new RendererStateManager<DateRenderState>(default(DateRenderState));
      _stateManager.OnBuildState = OnBuildState;
      _stateManager.OnDraw = OnDraw;

      SetDefaultStyle();
    }

    /// <summary>
    /// Возвращает и устанавливает состояние визуализации
    /// </summary>
    public CalendarDateStates State
    {
      get { return _state; }
      set
      {
        if (_state != value)
        {
          _state = value;
          // Only a real change of state marks the cell for redrawing; setting the same state again
          // leaves the flag untouched.
          _needsRender = true;
        }
      }
    }

    /// <summary>
    /// Рисует число календаря
    /// </summary>
    /// <param name="g">Контекст рисования</param>
    private void OnDraw(Graphics g)
    {
      var itemBounds = BoundsF;

      if (Model != null)
      {
        // The silver fill covers the full cell, so the area outside the inset rounded shape stays
        // silver.
        g.FillRectangle(new SolidBrush(StyleConstants.COLOR_SILVER_2), itemBounds);

        var dateItemRect = itemBounds;
        // Shrinks by 2 on each side; a 40x40 cell gives a 36x36 shape at offset 2,2.
        dateItemRect.Inflate(-2, -2);
        g.FillRoundRectangle(new SolidBrush(_style.BackgroundColor), dateItemRect, 3);

        var text = itemBounds;
        // The text box is inset by 4 on each side; a 40x40 cell gives 32x32.
        text.Inflate(-4, -4);

        var shadowText = text;
        // The shadow sits one pixel higher and is drawn first, so the main text covers it.
        shadowText.Offset(0f, -1f);

        var shadowColor = ControlPaint.Dark(_style.TextColor);

        // "dd" always gives two digits, so the 5th shows as "05".
        g.DrawString(Model.Date.ToString("dd"), _style.Font, new SolidBrush(shadowColor), shadowText);
        g.DrawString(Model.Date.ToString("dd"), _style.Font, new SolidBrush(_style.TextColor), text);
      }
      else
      {
        g.FillRectangle(new SolidBrush(_style.BackgroundColor), itemBounds);
      }

      // The border is drawn last in both branches, over the fill.
      g.DrawRectangle(new Pen(StyleConstants.COLOR_SILVER_1), itemBounds.X, itemBounds.Y, itemBounds.Width, itemBounds.Height);

      // NeedsRender stays false after this until State changes again.
      _needsRender = false;
    }

    /// <summary>
    /// Определяет визуальное состояние
    /// </summary>
    private void OnBuildState()
    {
      // A new style object is made on every render. Hover and click styles apply even to cells
      // without a model, and OnDraw then fills the whole cell with that colour.
      switch (_state)
      {
        case CalendarDateStates.Normal:
          SetDefaultStyle();
          break;
        case CalendarDateStates.MouseOver:
          _style = new MouseOverStyle();
          break;
        case CalendarDateStates.MouseClicked:
          _style = new MouseClickStyle();
          break;
        default:
          throw new ArgumentOutOfRangeException("value");
      }
    }

    /// <summary>
    /// Делает рендеринг графики
    /// </summary>
    /// <param name="g">Контекст визуализации</param>
    public override void Render(Graphics g)
    {
      // The style is rebuilt before drawing, so a state set since the last frame shows in this
      // one.
      OnBuildState();
      OnDraw(g);
    }

    /// <summary>
    /// Возвращает признак необходимости рендеринга
    /// </summary>
    /// <returns>Признак необходимости рендеринга</returns>
    public override bool NeedsRender()
    {
      return _needsRender;
    }

    /// <summary>
    /// Устаналивает стиль по умолчанию
    /// </summary>
    private void SetDefaultStyle()
    {
      // A cell without a model always gets the no-day style, whatever its state.
      if (Model == null)
      {
        _style = new NoDayStyle();
        return;
      }

      // In a non-Normal state the current style is kept.
      if (_state != CalendarDateStates.Normal) return;

      // A style supplied by the model takes priority over the today highlighting.
      if (Model.Style != null)
      {
        _style = Model.Style;
        return;
      }

      _style = Model.IsToday ? new TodayStyle() : new DefaultDateStyle();
    }
  }
}
