/*
 * Carries a settings page's title, subtitle and position, all fixed when the attribute is applied.
 */
using System;

namespace Caldazo.Academy.FinancesPlugin.AutomaticMail
{
  public class AutomaticMailSettingsPageAttribute : Attribute
  {
    private readonly string _title;
    private string _subTitle;
    private int _position;

    public int Position
    {
      get { return _position; }
    }

    public string Title
    {
      get { return _title; }
    }

    public string SubTitle
    {
      get { return _subTitle; }
    }

    public AutomaticMailSettingsPageAttribute(string title, string subTitle, int position)
    {
      _title = title;
      _subTitle = subTitle;
      _position = position;
    }
  }
}
