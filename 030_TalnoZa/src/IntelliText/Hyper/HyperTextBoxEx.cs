/*
 * Shows a drop-down list of search results under a masked text box while the user types.
 * Keystrokes handled in WndProc mark the popdown as waiting for typing and stop a one-second
 * timer, and a queued delegate restarts it, so a search runs about one second after the last key.
 * When the timer fires, the current text is searched on a thread-pool thread through the model,
 * and the result is passed back to the UI thread to fill the popdown. Owner-form activation,
 * deactivation and move events, together with the popdown's own activation flags, decide when the
 * list is hidden, refocused, shown again or moved.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;

namespace TalnoZa.IntelliText.Hyper
{
  public class HyperTextBoxEx : MaskedTextBox
  {
    #region SearchController

    /// <summary>
    /// Token for a single search run. Each timer tick cancels the previous controller and creates a
    /// new one, so a background search that finishes late sees Cancelled and drops its result.
    /// </summary>
    class SearchController
    {
      private bool mblnCancelled = false;
      private IntelliTextResult mobjSearchResult = null;
      private String msSearchText = String.Empty;

      public SearchController(String searchText)
      {
        msSearchText = searchText;
      }

      public IntelliTextResult SearchResult
      {
        get { return mobjSearchResult; }
        set { mobjSearchResult = value; }
      }

      public String SearchText
      {
        get { return msSearchText; }
      }

      public bool Cancelled
      {
        get { return mblnCancelled; }
        set { mblnCancelled = value; }
      }
    }

    #endregion
    #region IVariables

    /// <summary>
    /// Every search asks the model for at most this many items, always starting at offset 0.
    /// </summary>
    private int SEARCH_ITEMS_LENGTH = 50;
    private HyperTextExPopDown mobjPopDown = new HyperTextExPopDown();
    private IntelliTextModel mobjIntelliTextModel = new IntelliTextModelTest();
    private SearchController mobjSearchController = null;
    private IContainer components;


    /// <summary>
    /// Dois parâmetros são utilizados para
    /// controlar o popdown.
    /// 
    /// mblnIsPopDown - Escodendido ou visível
    /// mblnIsPopDownActive - Está em uso, pronto para ser manipulado.
    /// </summary>
    private bool mblnAcceptOnlyNumbers = false;
    /// <summary>
    /// Defaults to int.MaxValue, so there is no limit until it is set. It is enforced only by the
    /// WM_CHAR check in WndProc.
    /// </summary>
    private int miMaxLength = int.MaxValue;
    /// <summary>
    /// Representa a janela principal.
    /// </summary>
    private Form mobjOwnerForm = null;
    /// <summary>
    ///O controle recebeu o foco de entrada.
    ///<remarks>Utilizado para controlar se o popdown deve ser reativado.</remarks>
    /// </summary>
    private bool mblnIsEntered = false;
    /// <summary>
    /// Desativação da janela principal.
    /// <remarks>Acontece quando o popdown é ativado.</remarks>
    /// </summary>
    private bool mblnPopDownDeactivated = false;
    /// <summary>
    /// O popdown está escondido.
    /// <remarks>Pode estar visível ou inválido.</remarks>
    /// </summary>
    private bool mblnIsPopDown = false;
    /// <summary>
    /// O popdown está ativado.
    /// <remarks>Está visível e pronto para ser manipulado.</remarks>
    /// </summary>
    private bool mblnIsPopDownActive = false;
    /// <summary>
    /// Espera para a digitação finalizar.
    /// </summary>
    private System.Windows.Forms.Timer mobjWaitTypingTimer;

    #endregion

    #region Propriedades
    /// <summary>
    /// Maximum length of the text.
    /// </summary>
    [Browsable(true)]
    public int MaxLength
    {
      get { return miMaxLength; }
      set { miMaxLength = value; }
    }

    [Browsable(true)]
    public bool AcceptOnlyNumbers
    {
      get { return mblnAcceptOnlyNumbers; }
      set { mblnAcceptOnlyNumbers = value; }
    }

    #endregion

    public HyperTextBoxEx()
    {
      InitializeComponent();
      mobjWaitTypingTimer = new System.Windows.Forms.Timer();
      mobjWaitTypingTimer.Tick += new EventHandler(mobjWaitTypingTimer_Tick);
      // One-second debounce. A key accepted in WndProc stops the timer, and a queued delegate
      // starts it again, so each keystroke restarts the wait.
      mobjWaitTypingTimer.Interval = 1000;

      // These handlers keep mblnIsPopDownActive up to date. The owner-form Deactivate handler
      // reads it to choose between refocusing and hiding.
      mobjPopDown.Activated += new EventHandler(mobjPopDown_Activated);
      mobjPopDown.Deactivate += new EventHandler(mobjPopDown_Deactivate);
    }

    #region Eventos do PopDown

    void mobjPopDown_Activated(object sender, EventArgs e)
    {
      mblnIsPopDownActive = true;
    }

    void mobjPopDown_Deactivate(object sender, EventArgs e)
    {
      mblnIsPopDownActive = false;
    }

    #endregion

    #region Eventos de Timer

    /// <summary>
    /// The timer is stopped so it fires once per pause in typing. Setting WaitForSearch also keeps
    /// the queued keydown delegate from restarting it until a new key sets WaitForTyping again.
    /// </summary>
    private void mobjWaitTypingTimer_Tick(object sender, EventArgs e)
    {
      mobjPopDown.State = PopDownStates.WaitForSearch;
      mobjWaitTypingTimer.Stop();
      if (mobjSearchController != null)
      {
        mobjSearchController.Cancelled = true;
      }
      string strSearchText = Text;
      mobjSearchController = new SearchController(strSearchText);
      ThreadPool.QueueUserWorkItem(new WaitCallback(SearchAsync), mobjSearchController);
    }

    private void SearchAsync(object state)
    {
      //Roda no thread separado, não manipula a tela.
      //Faz a pesquisa de fato.
      SearchController objSearchController = (SearchController)state;
      // Early exit when a newer tick has already replaced this search, before the model is
      // queried.
      if (objSearchController.Cancelled)
      {
        return;
      }
      IntelliTextResult objIntelliTextResult = mobjIntelliTextModel.Select(0, SEARCH_ITEMS_LENGTH, objSearchController.SearchText);
      objSearchController.SearchResult = objIntelliTextResult;
      // The check is repeated after the query because a newer tick may have cancelled this search
      // while it ran. BeginInvoke moves the display onto the UI thread, and the exceptions it
      // raises once the control is gone are swallowed.
      lock (objSearchController)
      {
        if (!objSearchController.Cancelled)
        {
          try
          {
            this.BeginInvoke(new WaitCallback(ShowSearchResults), objSearchController);
          }
          catch (ObjectDisposedException) { }
          catch (InvalidOperationException) { }
        }
      }
    }

    private void ShowSearchResults(object state)
    {
      SearchController objSearchController = (SearchController)state;
      mobjPopDown.ShowResults(objSearchController.SearchResult);
    }

    #endregion

    #region Métodos

    /// <summary>
    /// Representa a posição do popdown que varia de acordo com a posição do controle.
    /// </summary>
    private void UpdatePopDownPosition()
    {
      if (mblnIsPopDown)
      {
        // The rectangle starts at the control's bottom edge and is converted to screen
        // coordinates. For example, a 200×20 box gives a popdown 200 wide and 120 tall just below
        // it.
        Rectangle objBounds = RectangleToScreen(new Rectangle(0, Height, Width, Height + 100));
        mobjPopDown.SetBounds(objBounds.X, objBounds.Y, objBounds.Width, objBounds.Height, BoundsSpecified.All);
      }
    }

    private void ShowPopDown(bool resetState)
    {
      MethodInvoker invoker = null;
      if (!mblnIsPopDown)
      {
        if (mobjOwnerForm != null)
        {
          // The owner's Deactivate handler is detached while the popdown is shown, so showing it
          // does not trigger the hide logic. It is attached again afterwards.
          mobjOwnerForm.Deactivate -= new EventHandler(mobjOwnerForm_Deactivate);
        }
        if (resetState)
        {
          mobjPopDown.State = PopDownStates.None;
        }
        mobjPopDown.Show();
        try
        {
          if (invoker == null)
            invoker = delegate { UpdatePopDownPosition(); };

          // This call is queued rather than made directly. It then runs after mblnIsPopDown is set
          // to true below; a direct call would find the flag false and do nothing.
          BeginInvoke(invoker);
        }
        catch { }
        Focus();
        if (mobjOwnerForm != null)
        {
          mobjOwnerForm.Deactivate += new EventHandler(mobjOwnerForm_Deactivate);
        }
        mblnIsPopDown = true;
      }
    }

    private void HidePopDown()
    {
      if (mblnIsPopDown)
      {
        mobjPopDown.Hide();
        mblnIsPopDown = false;
      }
    }

    #endregion

    #region Eventos TextBox e OwnerForm

    protected override void OnEnter(EventArgs e)
    {
      base.OnEnter(e);
      mblnIsEntered = true;
      // The owner form is found and its events are hooked only once, on the first Enter.
      if (mobjOwnerForm == null)
      {
        mobjOwnerForm = FindForm();
        mobjOwnerForm.Activated += new EventHandler(mobjOwnerForm_Activated);
        mobjOwnerForm.Deactivate += new EventHandler(mobjOwnerForm_Deactivate);
        mobjOwnerForm.Move += new EventHandler(mobjOwnerForm_Move);
      }
    }

    void mobjOwnerForm_Move(object sender, EventArgs e)
    {
      UpdatePopDownPosition();
    }

    void mobjOwnerForm_Deactivate(object sender, EventArgs e)
    {
      MethodInvoker invoker = null;
      if (!IsDisposed)
      {
        try
        {
          // Records whether the input was in this control or the popdown when the owner lost
          // activation. The Activated handler uses this flag to decide whether to show the list
          // again.
          mblnPopDownDeactivated = false;
          if (Focused || mobjPopDown.Focused)
          {
            mblnPopDownDeactivated = true;
          }
          if (invoker == null)
            invoker = delegate
            {
              if (!this.IsDisposed)
              {
                // If the popdown itself became active, the text box takes focus back. Otherwise
                // another window was activated, so the list is hidden.
                if (mblnIsPopDownActive)
                {
                  Focus();
                }
                else
                {
                  HidePopDown();
                }
              }
            };

          BeginInvoke(invoker, this, EventArgs.Empty);
        }
        catch { }
      }
    }

    void mobjOwnerForm_Activated(object sender, EventArgs e)
    {
      MethodInvoker invoker = null;
      if (!IsDisposed)
      {
        try
        {
          if (invoker == null)
            invoker = delegate
          {
            if (!IsDisposed)
            {
              // The list is shown again, keeping its current state, only if activation was lost
              // while the user was here, the box is editable and focus has not left the control
              // since.
              if (mblnPopDownDeactivated && !ReadOnly && mblnIsEntered)
              {
                ShowPopDown(false);
              }
            }
          };
          BeginInvoke(invoker, this, EventArgs.Empty);
        }
        catch { }
      }
    }

    protected override void OnLeave(EventArgs e)
    {
      base.OnLeave(e);
      mblnIsEntered = false;
      HidePopDown();
    }

    protected override void OnClick(EventArgs e)
    {
      base.OnClick(e);
    }

    #endregion

    protected override void OnMouseWheel(MouseEventArgs e)
    {
      base.OnMouseWheel(e);
      // A zero delta falls through to ScrollDown.
      if (e.Delta > 0)
      {
        mobjPopDown.ScrollUp();
      }
      else
      {
        mobjPopDown.ScrollDown();
      }
    }

    protected override void WndProc(ref Message m)
    {
      MethodInvoker invoker = null;

      switch ((Win32.WindowMessages)((uint)m.Msg))
      {
        #region WM_KEYDOWN
        case Win32.WindowMessages.WM_KEYDOWN:
          switch ((Keys)((int)m.WParam))
          {
            case Keys.Escape:
              HidePopDown();
              break;
            case Keys.Delete:
              // Delete produces no WM_CHAR, so the waiting state is set here. The default branch
              // of the second switch then starts the timer if text remains.
              mobjPopDown.State = PopDownStates.WaitForTyping;
              mobjWaitTypingTimer.Stop();
              break;
            case Keys.Back:
              break;
            case Keys.Return:
              break;
            default:
              //This will prevent invoking before  base.WndProc is called
              if (invoker == null)
                invoker = delegate { if (Text.Trim().Length <= 0) HidePopDown(); };

              // Queued so the check sees the text after the key has been processed, and hides the
              // list again if the box ended up empty.
              BeginInvoke(invoker);
              ShowPopDown(true);
              break;
          }
          switch ((Keys)((int)m.WParam))
          {
            case Keys.Tab:
            case Keys.Return:
              // Tab and Return move focus onward and return without calling base.WndProc, so the
              // control never handles these keys itself.
              Parent.SelectNextControl(this, true, true, true, true);
              Parent.SelectNextControl(this, true, true, true, true);
              return;
            // The navigation keys act on the list only when it is visible and the box is editable.
            // They also return early, so the caret does not move.
            case Keys.Up:
              invoker = delegate
              {
                if (Enabled && !ReadOnly && mobjPopDown.Visible)
                {
                  mobjPopDown.SelectionUp();
                }
              };
              BeginInvoke(invoker);
              return;
            case Keys.Down:
              invoker = delegate
              {
                if (Enabled && !ReadOnly && mobjPopDown.Visible)
                {
                  mobjPopDown.SelectionDown();
                }
              };
              BeginInvoke(invoker);
              return;
            case Keys.PageUp:
              invoker = delegate
              {
                if (Enabled && !ReadOnly && mobjPopDown.Visible)
                {
                  mobjPopDown.PageUp();
                }
              };
              BeginInvoke(invoker);
              return;
            case Keys.PageDown:
              invoker = delegate
              {
                if (Enabled && !ReadOnly && mobjPopDown.Visible)
                {
                  mobjPopDown.PageDown();
                }
              };
              BeginInvoke(invoker);
              return;


            default:
              // Runs after the key has been processed. It starts the debounce only while the state
              // is still WaitForTyping, and hides the list when the text is empty.
              invoker = delegate
              {
                if (TextLength > 0)
                {
                  if (mobjPopDown.State == PopDownStates.WaitForTyping)
                  {
                    mobjWaitTypingTimer.Start();
                  }
                }
                else
                {
                  HidePopDown();
                }
              };
              BeginInvoke(invoker);
              break;
          }
          break;
        #endregion
        #region WM_CHAR
        case Win32.WindowMessages.WM_CHAR:
          // Return is swallowed here as well, so no character is inserted and the base class does
          // not react to it.
          if (((Keys)((int)m.WParam)) == Keys.Return)
          {
            return;
          }
          char chrWParam = (char)((int)m.WParam);

          // With MaxLength 5 and the text "12345", typing '6' is dropped, but Backspace still
          // passes because it is a control character.
          if (!char.IsControl(chrWParam) && TextLength >= miMaxLength)
          {
            return;
          }
          // With AcceptOnlyNumbers on, only digits and control characters such as backspace
          // are accepted.
          if (mblnAcceptOnlyNumbers && !char.IsNumber(chrWParam) && !char.IsControl(chrWParam))
          {
            return;
          }
          // Every character that reaches the base class resets the popdown to WaitForTyping and
          // stops the timer. The delegate queued on keydown starts it again.
          mobjPopDown.State = PopDownStates.WaitForTyping;
          mobjWaitTypingTimer.Stop();
          break;
        #endregion
      }
      base.WndProc(ref m);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      // The timer and popdown are created in field initializers or the constructor rather than
      // added to components, so they are disposed here.
      if (disposing)
      {
        mobjWaitTypingTimer.Dispose();
        mobjPopDown.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      components = new Container();
    }
  }
}
