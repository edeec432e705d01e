/*
 * Paints a message bar that slides up into view when shown, with an icon, the message text,
 * clickable inline links and a close button. Setting Message strips tags from the text and records
 * where each link tag's text lands. Each paint measures those positions, draws the links and
 * stores their rectangles, which the mouse handlers use to choose the hand cursor and raise
 * LinkClicked. After the control becomes visible, a timer moves the drawing offset from the
 * control's height toward zero. Clicking the close button or the context menu item hides the
 * control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.Drawing;
using System.Text.RegularExpressions;
using TalnoZa.Security;

namespace TalnoZa.Messages
{
  public partial class MessageControl : UserControl
  {
    public enum EnumMessageTypes
    {
      Error,     
      Warning,
      Info
    }

    /// <summary>
    /// Marks one link inside the tag-stripped message. Index and Length give its character range
    /// there, and Bounds stays empty until a paint measures it.
    /// </summary>
    internal class LinkDescriptor
    {
      private string mstrName;
      private string mstrText;
      private int mintIndex;
      private int mintLength;
      private RectangleF mobjBounds = RectangleF.Empty;

      public LinkDescriptor(string name, string text, int index, int length)
      {
        mstrText = text;
        mstrName = name;
        mintIndex = index;
        mintLength = length;
      }

      public RectangleF Bounds
      {
        get { return mobjBounds; }
        set { mobjBounds = value; }
      }
      
      public string Name
      {
        get { return mstrName; }
      }

      public string Text
      {
        get { return mstrText; }
      }

      public int Index
      {
        get { return mintIndex; }
      }

      public int Length
      {
        get { return mintLength; }
      }
    }

    /// <summary>
    /// Fraction of the remaining step taken off on each timer tick, so the slide roughly halves its
    /// speed every tick.
    /// </summary>
    private const double GROWN_TAX = .5;    

    /// <summary>
    /// Current slide distance per tick. It shrinks on every tick, and ResetMotion sets it back to
    /// the control height.
    /// </summary>
    private int mintStep = 0;
    /// <summary>
    /// Vertical offset at which everything is drawn. It equals Height after the control is hidden
    /// and reaches 0 when the slide ends.
    /// </summary>
    private int mintYPos = 0;
    private List<LinkDescriptor> mobjLinkList = new List<LinkDescriptor>();
    /// <summary>
    /// Message with all tags removed and link text inserted. This string is what gets drawn, and
    /// link indices refer to positions in it.
    /// </summary>
    private string mstrInternalMessage = string.Empty;
    private string mstrMessage = string.Empty;
    private LinkEventHandler mobjEvent;
    private bool mblnIsMousePressed = false;
    private Image mobjImage;
    /// <summary>
    /// Matches one opening tag such as a link tag: a name of letters and digits, followed by at
    /// least one more character before the closing bracket.
    /// </summary>
    private static Regex mobjTagRegex = new Regex(@"\<[\s]*(?<tagName>[a-zA-Z0-9]+)(?<tagContent>[^\>]+)\>",
      RegexOptions.Compiled | RegexOptions.IgnoreCase);
    /// <summary>
    /// Reads key=value pairs. A value may be double-quoted, single-quoted, or bare up to whitespace
    /// or the closing bracket.
    /// </summary>
    private static Regex mobjKeyValueRegex = new Regex(@"[\s]*(?<key>[a-zA-Z0-9]+)[\s]*=[\s]*(?:""(?<value>[^""]*)""|'(?<value>[^']*)'|(?<value>[^\s\>]+))",
      RegexOptions.Compiled | RegexOptions.IgnoreCase);
    
    /// <summary>
    /// Evento disparado quando um link é clicado Parâmetros da classe LinkArgs.
    /// </summary>
    public event LinkEventHandler LinkClicked
    {
      add { mobjEvent += value; }
      remove { mobjEvent -= value; }
    }

    public MessageControl()
    {
      // Outside the designer, construction throws unless Registration reports a valid state.
      // OnPaint repeats the same check.
      if (!DesignMode && !Registration.Instance.IsValid)
      {
        throw new InvalidProgramException();
      }

      InitializeComponent();
      // Double-buffered user painting keeps the frequent timer-driven repaints from flickering,
      // and ResizeRedraw repaints the whole control when it is resized.
      this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
      this.SetStyle(ControlStyles.ResizeRedraw, true);
      this.SetStyle(ControlStyles.UserPaint, true);
      this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
    }    
    
    public Image MsgImage
    { 
      get { return mobjImage;}
      set { mobjImage = value; Invalidate(); }
    }

    /// <summary>
    /// The getter returns the text as given, tags included. The drawn form lives in
    /// mstrInternalMessage.
    /// </summary>
    public string Message
    {
      get { return mstrMessage; }
      set
      {
        if (mstrInternalMessage != value)
        { 
          // Tags are removed one at a time from the left, and each pass searches the already
          // edited string. For example, Click <link name='a' text='here'> now becomes Click here
          // now, with a link named a at index 6 and length 4.
          mstrMessage = mstrInternalMessage = value;
          mobjLinkList.Clear();
          Match match;
           while ((match = mobjTagRegex.Match(mstrInternalMessage)).Success)
          {
            string name = match.Groups["tagName"].Value;
            string content = match.Groups["tagContent"].Value;
            //remove a tag do texto
            mstrInternalMessage = mstrInternalMessage.Remove(match.Index, match.Length);  

            // Any tag whose name is not link is deleted with no replacement text.
            if (name.ToLower() == "link")
            {
              NameValueCollection keyValues = new NameValueCollection();
              foreach (Match keyMatch in mobjKeyValueRegex.Matches(content))
              {
                string key = keyMatch.Groups["key"].Value;
                string keyValue = keyMatch.Groups["value"].Value;
                // A repeated key overwrites the earlier value. NameValueCollection compares keys
                // without regard to case.
                keyValues[key] = keyValue;
              }
              string linkText = keyValues["text"];
              string linkName = keyValues["name"];

              mstrInternalMessage = mstrInternalMessage.Insert(match.Index, linkText);
              LinkDescriptor descriptor = new LinkDescriptor(linkName, linkText, match.Index, linkText.Length);
              mobjLinkList.Add(descriptor);
            }            
          }

          Invalidate();
        }
      }
    }

    /// <summary>
    /// Only Error changes the drawing, switching the background and the link backdrops from Info to
    /// MistyRose.
    /// </summary>
    public EnumMessageTypes MsgType { get; set; }

    private Rectangle GetBackRect()
    {
      return new Rectangle(new Point(0, mintYPos), Size);
    }

    /// <summary>
    /// Starts 22 pixels right of the left edge, clearing the image column, and ends 20 pixels short
    /// of the right edge to leave room for the close button. With a width of 504, the result spans
    /// x 22 to 484.
    /// </summary>
    private Rectangle GetMsgRect(Rectangle backRect)
    {
      Rectangle result = backRect;
      result.Offset(+22, 0);
      result.Intersect(backRect);
      result.Width = result.Width - 20;
      return result;
    }

    private Rectangle GetImgRect(Rectangle backRect)
    {
      Rectangle result = backRect;
      result.Width = 20;
      return result;
    }    

    private Rectangle GetCloseBtnRect(Rectangle backRect)
    {
      return new Rectangle(backRect.Right - 20, backRect.Top + 4, 16, 16);
    }

    private StringFormat CreateStringFormat()
    {
      return new StringFormat()
      {
        LineAlignment = StringAlignment.Center,
        Trimming = StringTrimming.EllipsisCharacter
      };
    }

    /// <summary>
    /// Hit-tests the cursor against the link rectangles stored by the last paint and returns the
    /// first link that contains it, or null if none does.
    /// </summary>
    private LinkDescriptor FindLinkDescriptor()
    {
      foreach (LinkDescriptor lk in mobjLinkList)
      {
        if (lk.Bounds.Contains(PointToClient(Cursor.Position)))
          return lk;
      }
      return null;
    }

    private void DrawImage(Graphics g, Rectangle rect)
    {
      if (mobjImage != null)
      {
        // Centers the image, at its natural size, in the 20-pixel column.
        Rectangle imgRect = new Rectangle(new Point(rect.Left + (rect.Width - mobjImage.Size.Width) / 2, rect.Top + (rect.Height - mobjImage.Size.Height) / 2), mobjImage.Size);
        g.DrawImage(mobjImage, imgRect);
      }
    }

    private void DrawMessage(Graphics g, Rectangle rect)
    {
      StringFormat textFormat = CreateStringFormat();
      RectangleF rn = rect.ToRectangleF();
      Color txtClr = Color.FromKnownColor(KnownColor.InfoText);
      g.DrawString(mstrInternalMessage, Font, new SolidBrush(txtClr), rn, textFormat);

      // Each link is measured in the same rectangle and format as the full text. Its area is then
      // covered with the background color and redrawn underlined, in blue, or in purple while the
      // left button is held over it.
      foreach (LinkDescriptor lk in mobjLinkList)
      {
        CharacterRange[] ranges = new CharacterRange[] { new CharacterRange(lk.Index, lk.Length) };
        textFormat.SetMeasurableCharacterRanges(ranges);
        Region[] regions = g.MeasureCharacterRanges(mstrInternalMessage, Font, rn, textFormat);
        RectangleF bounds = regions[0].GetBounds(g);
        KnownColor backColor = KnownColor.Info;
        if (MsgType == EnumMessageTypes.Error)
          backColor = KnownColor.MistyRose;

        // The inflated rectangle is both painted and saved as the link's hit area for
        // FindLinkDescriptor.
        bounds.Inflate(4, 2);
        g.FillRectangle(new SolidBrush(Color.FromKnownColor(backColor)), bounds);
        lk.Bounds = bounds;
        
        Color tClr = Color.Blue;
        if (this.mblnIsMousePressed && bounds.Contains(this.PointToClient(Cursor.Position)))
          tClr = Color.Purple;
        g.DrawString(lk.Text, new Font(Font, FontStyle.Underline), new SolidBrush(tClr), bounds, textFormat);
      }
    }

    private void DrawBackground(Graphics g, Rectangle rect)
    {
      Color clr = Color.FromKnownColor(KnownColor.Info);
      if (this.MsgType == EnumMessageTypes.Error)
        clr = Color.FromKnownColor(KnownColor.MistyRose);
      
      g.FillRectangle(new SolidBrush(clr), rect);
      ControlPaint.DrawBorder3D(g, rect, Border3DStyle.Raised, Border3DSide.Top);
    }

    private void DrawCloseButton(Graphics g, Rectangle rect)
    {
      Rectangle btnCloseRect = rect;
      
      ButtonState state = ButtonState.Flat;
      // The button is drawn pushed only while the left button is held with the cursor over it.
      if (btnCloseRect.Contains(this.PointToClient(Cursor.Position)))
        if( mblnIsMousePressed)
          state = ButtonState.Flat | ButtonState.Pushed;
      
      ControlPaint.DrawCaptionButton(g, rect, CaptionButton.Close, state);
    }
    
    /// <summary>
    /// Derived controls can override this. The default hides the control, and hiding also parks the
    /// slide offset.
    /// </summary>
    protected virtual void OnCloseButtonClicked()
    {
      this.Hide();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      if (!DesignMode && !Registration.Instance.IsValid)
        throw new InvalidProgramException();
      
      base.OnPaint(e);

      // The back rectangle starts at mintYPos, so every element is shifted down by the current
      // slide offset.
      Rectangle backRect = GetBackRect();

      DrawBackground(e.Graphics, backRect);
      DrawMessage(e.Graphics, GetMsgRect(backRect));
      DrawImage(e.Graphics, GetImgRect(backRect));
      DrawCloseButton(e.Graphics, GetCloseBtnRect(backRect));
    }

    protected override void OnVisibleChanged(EventArgs e)
    {
      base.OnVisibleChanged(e);
      
      // Becoming visible starts the slide. Hiding stops it and sets the offset to the full height,
      // so the next show slides in from the bottom.
      if (Visible)
        tmrMotion.Start();
      else
      {
        ResetMotion();
        mintYPos = Height;
      }
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
      base.OnMouseMove(e);
      if (FindLinkDescriptor() != null)
        Cursor = Cursors.Hand;
      else
        Cursor = Cursors.Default;
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
      base.OnMouseDown(e);
      if (e.Button == System.Windows.Forms.MouseButtons.Left)
      {
        mblnIsMousePressed = true;
        this.Invalidate();
      }
      // A right click opens the context menu at the cursor. Its Fechar item closes the message the
      // same way the close button does.
      if (e.Button == System.Windows.Forms.MouseButtons.Right)
      {
        this.ctxMenu.Show(Cursor.Position.X, Cursor.Position.Y);
      }
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
      base.OnMouseUp(e);
      if (e.Button == System.Windows.Forms.MouseButtons.Left)
      {
        mblnIsMousePressed = false;
        this.Invalidate();
      }
      
    }

    protected override void OnMouseClick(MouseEventArgs e)
    {
      base.OnMouseClick(e);
      // A click over a link raises LinkClicked with that link's name and text. A click that lands
      // on the close button then hides the control.
      LinkDescriptor descriptor = FindLinkDescriptor();
      if (descriptor != null && mobjEvent != null)
        mobjEvent(this, new LinkArgs(descriptor.Name, descriptor.Text));

      if (GetCloseBtnRect(GetBackRect()).Contains(this.PointToClient(Cursor.Position)))
        this.OnCloseButtonClicked();
    }

    protected override void OnMouseLeave(EventArgs e)
    {
      base.OnMouseLeave(e);
      Cursor = Cursors.Default;
      Invalidate();
    }

    private void ResetMotion()
    {
      tmrMotion.Stop();
      mintStep = this.Height;
    }

    /// <summary>
    /// Each tick removes half the step, rounded down, and moves the offset up by what remains. With
    /// Height 70, the offset goes 35, 17, 8, 3, 0, and the timer stops once the half rounds to 0,
    /// which also restores mintStep to the height. If the control was never hidden, mintStep is
    /// still 0 and the first tick just stops the timer.
    /// </summary>
    private void tmrMotion_Tick(object sender, EventArgs e)
    {
      int subStep = (int)(GROWN_TAX * mintStep);
      mintStep -= subStep;     
      mintYPos -= mintStep;
      if (mintYPos < 0)
        mintYPos = 0;
      if (subStep == 0)
        ResetMotion();
      
      Invalidate();
    }

    private void fecharToolStripMenuItem_Click(object sender, EventArgs e)
    {
      OnCloseButtonClicked();
    }
  }
}
