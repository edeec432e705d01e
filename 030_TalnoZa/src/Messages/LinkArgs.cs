/*
 * Event data for a clicked link: it carries the link's name, which is fixed at construction, and
 * its text, which handlers may replace.
 */
using System;

namespace TalnoZa.Messages
{
  public class LinkArgs : EventArgs
  {
    private string mstrLinkName;
    private string mstrLinkText;

    public LinkArgs(string linkName, string linkText)
    {
      mstrLinkName = linkName;
      mstrLinkText = linkText;
    }

    public string LinkText
    {
      get { return mstrLinkText; }
      set { mstrLinkText = value; }
    }
    public string LinkName
    {
      get { return mstrLinkName; }
    }
  }
}
