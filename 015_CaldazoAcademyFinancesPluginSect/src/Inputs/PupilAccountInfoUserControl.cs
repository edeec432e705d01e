/*
 * Pupil account section built on the person account fields. It adds occupation, referral source
 * and details, a pass card, and an accord whose discount percentage is shown read-only. When built
 * around a pupil info control, it refills occupation, referral and details on each pupil
 * selection.
 */
using System;
using System.Windows.Forms;

using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Controls;
using Caldazo.Academy.FinancesPlugin.Sections.Dialogs;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs
{
  public partial class PupilAccountInfoUserControl : PersonAccountInfoUserControl
  {

    /// <summary>
    /// With no selection, Convert.ToInt64 of a null object gives 0, the same value the setter
    /// treats as empty. The setter only writes the accord name as text.
    /// </summary>
    public long AccordId
    {
      get
      {
        return Convert.ToInt64(htbAccord.SelectedValue);
      }
      set
      {
        htbAccord.Text = (value == 0) ? String.Empty : (new Accord(value)).Name;
      }
    }

    /// <summary>
    /// Same scheme as AccordId, using the Occupation description.
    /// </summary>
    public long OccupationId
    {
      get
      {
        return Convert.ToInt64(htbOccupation.SelectedValue);
      }
      set
      {
        htbOccupation.Text = (value == 0) ? String.Empty : (new Occupation(value)).Description;
      }
    }

    public String Indication
    {
      get
      {
        return htbIndication.Text;
      }
      set
      {
        htbIndication.Text = value;
      }
    }

    public String ObsIndication
    {
      get
      {
        return htbObsIndication.Text;
      }
      set
      {
        htbObsIndication.Text = value;
      }
    }

    public String PassCard
    {
      get
      {
        return htbPassCard.Text;
      }
      set
      {
        htbPassCard.Text = value;
      }
    }

    public PupilAccountInfoUserControl()
    {
      InitializeComponent();
    }

    public PupilAccountInfoUserControl(PupilInfoUserControl pupilInfoUserControl)
      : base(pupilInfoUserControl)
    {
      InitializeComponent();

      // Refills these fields whenever the pupil control reports a newly selected pupil.
      pupilInfoUserControl.ChangePupilSelected += new ChangePupilSelectedDelegate(pupilInfoUserControl_ChangePupilSelected);
    }

    void pupilInfoUserControl_ChangePupilSelected(Pupil pupil, Person person)
    {
      htbIndication.SetSelectedItem(new Indication(pupil.IndicationId).Description, pupil.IndicationId);
      htbOccupation.SetSelectedItem(new Occupation(pupil.OccupationId).Description, pupil.OccupationId);
      this.ObsIndication = person.ObsIndication;
    }

    private void htbAccord_ItemNotInCollection(object sender, EventArgs e)
    {
      htbAccord.Focus();
    }

    /// <summary>
    /// Declared with new, not override, so a call through a PersonAccountInfoUserControl reference
    /// runs only the base ClearFields.
    /// </summary>
    public new void ClearFields()
    {
      base.ClearFields();
      htbOccupation.Clear();
      htbDiscount.Clear();
      htbAccord.Clear();
    }

    private void htbAccord_SelectionChanged(object sender, EventArgs e)
    {
      // Cleared first so a removed selection leaves no stale value; a Discount of 15 shows "15%".
      htbDiscount.Text = String.Empty;
      if (htbAccord.SelectedItem == null) return;
      htbDiscount.Text = String.Format("{0}%", new Accord(Convert.ToInt64(htbAccord.SelectedValue)).Discount);
    }

    private void OnOccupationLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      DlgOccupation dlgLinkGuardian = new DlgOccupation();
      if (dlgLinkGuardian.ShowDialog(this) != DialogResult.OK) return;

      // Only the row's DESCRIPTION is used, written as plain text.
      String stringDescription = dlgLinkGuardian.Row["DESCRIPTION"].ToString();

      htbOccupation.Text = stringDescription;
    }

    internal void SetOccupation(string description, Int64 id)
    {
      this.htbOccupation.SetSelectedItem(description, id);
    }
  }
}
