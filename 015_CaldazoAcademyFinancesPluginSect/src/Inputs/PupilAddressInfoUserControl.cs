/*
 * Pupil address section that reuses the person address fields. It swaps the district link for a
 * dialog hosting the district sub-table editor, and lets code in the assembly preselect a
 * district.
 */
using System;
using System.Windows.Forms;

using Caldazo.Academy.Lib.Sections.Controls;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.SubSections;
using Caldazo.Academy.Lib.DataObjects;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs
{
  public partial class PupilAddressInfoUserControl : PersonAddressInfoUserControl
  {
    public PupilAddressInfoUserControl()
    {
      InitializeComponent();
    }

    public PupilAddressInfoUserControl(PupilInfoUserControl pupilInfoUserControl)
      : base(pupilInfoUserControl)
    {
      InitializeComponent();

      // The handler does no work, so selecting another pupil leaves the address fields as they
      // are.
      pupilInfoUserControl.ChangePupilSelected += new ChangePupilSelectedDelegate(pupilInfoUserControl_ChangePupilSelected);
    }

    void pupilInfoUserControl_ChangePupilSelected(Pupil pupil, Person person)
    {
      
    }

    /// <summary>
    /// Only forwards to the base version, so callers of either type clear the same fields.
    /// </summary>
    public new void ClearFields()
    {
      base.ClearFields();
    }

    protected override void OnDisctricLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      // The using block disposes the modal dialog once it closes.
      using (DlgSubTableContainer dlgSubTableContainer = new DlgSubTableContainer())
      {
        DistrictSubTableControl districtSubTableControl = new DistrictSubTableControl();
        dlgSubTableContainer.InnerControl = districtSubTableControl;
        dlgSubTableContainer.Text = String.Format("Bairros...");
        dlgSubTableContainer.ShowDialog(this);
      }
    }

    internal void SetDistrict(string description, Int64 id)
    {
      this.htbDistrict.SetSelectedItem(description, id);
    }
  }
}
