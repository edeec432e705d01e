/*
 * Edits one automatic mail kind's stored settings: active flag, subject, HTML body with images,
 * recipient mode with extra address, and a kind-specific control. LoadMailInfo must run first,
 * because it sets the mail info and the specific control. FlushInformation then reloads the stored
 * record by mail type and writes the edited values back. The record is updated only if it already
 * exists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Caldazo.Academy.FinancesPlugin.AutomaticMail;
using Caldazo.Academy.Lib.AutomaticMail.AutomaticMailInfo.Info;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Util;
using TalnoZa;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.FinancesPlugin.AutomaticMail.Controls
{
  public partial class AutomaticMailGenericSettingsPage : AutomaticMailSettingsPageUserControl
  {
    /// <summary>
    /// Holds the recipient modes. Their tags 0, 1 and 2 are the SendType values the mail manager
    /// switches on.
    /// </summary>
    private List<HyperTextItem> _comboItems = new List<HyperTextItem>();
    private IAutomaticMailInfo _mailInfo;
    /// <summary>
    /// Its StringConfig is saved with the mail, so it must be set by LoadMailInfo before
    /// FlushInformation.
    /// </summary>
    private Lib.Controls.AutomaticMail.SpecificAutomaticControl _automaticControl;

    public AutomaticMailGenericSettingsPage()
    {
      InitializeComponent();

      LoadCombo();
    }

    #region Overrides of AutomaticMailSettingsPageUserControl

    public override bool ValidateFields()
    {
      return true;
    }

    public override void FlushInformation()
    {
      if (_mailInfo != null)
      {
        var automaticMail = new Lib.DataObjects.AutomaticMail(_mailInfo.TypeOfEmail);

        // A mail type with no stored record gets nothing saved, since only Update is ever called.
        if (automaticMail.Id > 0)
        {
          // Status is stored inverted: a checked Active box saves 0, which the manager treats as
          // enabled.
          automaticMail.Status = DataConvert.ToInt16(!chkActive.Checked);
          automaticMail.Content = htmlEditorControl.DocumentHtml;
          automaticMail.Subject = htbMailSubject.Text;
          automaticMail.SendType = DataConvert.ToInt32(((HyperTextItem)cmbSettings.SelectedItem).Tag);
          automaticMail.SendTypeText = DataConvert.ToString(htbOtherAddress.Text, "");
          automaticMail.StringConfig = _automaticControl.StringConfig;

          automaticMail.Update();
        }
      }
    }

    #endregion 

    public void LoadMailInfo(IAutomaticMailInfo mailInfo)
    {
      _mailInfo = mailInfo;
      htmlEditorControl.InnerHtml = FileStoreUtil.LoadHtmlImages(_mailInfo.Content);
      htbMailSubject.Text = _mailInfo.Subject;
      // Status 0 converts to false, so the box is checked.
      chkActive.Checked = !Convert.ToBoolean(_mailInfo.Status);

      SuspendLayout();
      // Places the kind-specific control at a fixed spot on this page.
      _mailInfo.SpecificControl.Location = new System.Drawing.Point(65, 4);
      Controls.Add(_mailInfo.SpecificControl);
      ResumeLayout();

      _automaticControl = _mailInfo.SpecificControl;

      htbOtherAddress.Text = _mailInfo.SendTypeText;
      
      // Find returns null when no item's tag equals SendType.
      cmbSettings.SelectedItem = _comboItems.Find(x => Convert.ToInt32(x.Tag) == _mailInfo.SendType);
    }

    protected void Load()
    {
    }

    private void LoadCombo()
    {
      _comboItems.Clear();

      _comboItems = new List<HyperTextItem>()
      {
        new HyperTextItem("somente para aluno" , 0),
        new HyperTextItem("somente para", 1),
        new HyperTextItem("com cópia para", 2)
      };

      // Builds the combo from the items list so the list and the combo hold the same objects,
      // which lets LoadMailInfo select by item.
      _comboItems.ForEach(x => cmbSettings.Items.Add(x));
    }

    private void cmbSettings_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The extra address is used only by modes 1 and 2, so it is disabled for mode 0.
      htbOtherAddress.Enabled = !(Convert.ToInt32(((HyperTextItem)cmbSettings.SelectedItem).Tag) == 0);
    }

    private void btnImage_Click(object sender, EventArgs e)
    {
      var imageDlg = new ImageFileStoreSelect();

      if (imageDlg.ShowDialog() != DialogResult.OK)
      {
        return;
      }

      // The image is inserted through its local path, and LoadMailInfo resolves images again
      // through FileStoreUtil when content is loaded.
      var local = FileStoreUtil.GetLocalPath(imageDlg.FileName);

      htmlEditorControl.InsertImage(local);

      htmlEditorControl.Focus();
    }
  }
}
