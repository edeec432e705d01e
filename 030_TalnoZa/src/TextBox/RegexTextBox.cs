/*
 * Text box that undoes keystrokes which break a pattern. Each key press saves the current text,
 * and on key up, if RegexPattern is set and the text no longer matches, the saved text is
 * restored.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace TalnoZa.TextBox
{
  public class RegexTextBox : System.Windows.Forms.TextBox
  {
    public RegexTextBox()
    { 

    }

    [Category("Behavior")]
    public string RegexPattern { get; set; }

    public string _previousText;


    protected override void OnKeyPress(KeyPressEventArgs e)
    {
      _previousText = this.Text;

      base.OnKeyPress(e);
    }

    protected override void OnKeyUp(KeyEventArgs e)
    {
      if(RegexPattern != null)
        if (!(Regex.IsMatch(this.Text, this.RegexPattern)))
          this.Text = _previousText;
      
      base.OnKeyUp(e);
    }
  }
}
