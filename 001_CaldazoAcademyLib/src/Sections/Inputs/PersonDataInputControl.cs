/*
 * Edits a person's record in a tab strip above a panel inside the inherited user area, swapping
 * user controls into that panel. The row given to LoadFields(DataObjectRow) is kept in
 * _currentRow. ValidateFields reads the old name and code from it, and RefreshRow overwrites them,
 * so a row must be loaded before either runs.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TalnoZa;
using Caldazo.Academy.Lib.Sections.Controls;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.Lib.Sections.Inputs {
  public class PersonDataInputControl : InputControl {
    protected TabExControl tecTabs;
    protected TabExItem PersonInfoTabExItem;
    protected TabExItem PersonAddressInfoExItem;
    protected TabExItem PersonContactInfoExItem;
    
    protected PersonInfoUserControl _personInfoUserControl;

    private DataObjectRow _currentRow;
    private System.ComponentModel.IContainer components;
    protected System.Windows.Forms.Panel pnlMain;

    public PersonDataInputControl() {
      InitializeComponent();
    }
    protected virtual void tecTabs_SelectedIndexChanged(object sender, EventArgs e) {
    }

    private void btCancel_Click(object sender, EventArgs e) {
      // Cancel discards edits by reloading the fields from the bound row. It does nothing when no
      // row is bound.
      if (InputDataRow != null) {
        LoadFields();
      }
    }

    protected override void LoadFields() {
      HideMessage();
      base.LoadFields();
    }

    protected virtual bool ValidateFields() {
      long code = this._personInfoUserControl.Code;

      if (InputRole == InputRoles.Edit) {
        // A missing or unconvertible code becomes 0, and a missing name becomes an empty string.
        long oldCode = DataConvert.ToInt64(_currentRow["code"], 0L);
        string oldName = DataConvert.ToString(_currentRow["name"], "");
        string newName = this._personInfoUserControl.PersonName;


        // Only edits are checked. Insert mode always passes.
        if (!PersonUtil.VerifyChanges(oldCode,oldName,code,newName)) {
          return false;
        }
      }
       return true;
    }

    protected void RefreshRow(DataRow row) {
      // Writes into _currentRow rather than the row argument, before the base refresh runs.
      _currentRow["name"] = this._personInfoUserControl.PersonName;
      _currentRow["code"] = this._personInfoUserControl.Code;

      base.RefreshRow(row);
    }

    protected override void LoadFields(DataObjectRow row) {
      // Only stores the row and does not call the base overload.
      _currentRow = row;
    }
    protected virtual void LoadTabExControl(){
      this.PersonInfoTabExItem = new TabExItem("Informações Pessoais", "");
      this.PersonAddressInfoExItem = new TabExItem("Endereço", "");
      
      this.tecTabs.Items.Add(this.PersonInfoTabExItem);
      this.tecTabs.Items.Add(this.PersonAddressInfoExItem);
    }

    protected virtual void ShowUserControl(UserControl objUserControl){
      this.pnlMain.Select();
      this.pnlMain.SuspendLayout();

      // Clearing first keeps exactly one user control in the panel.
      this.pnlMain.Controls.Clear();

      this.pnlMain.Controls.Add(objUserControl);

      this.pnlMain.ResumeLayout();
    }

    private void PersonDataInputControl_Load(object sender, EventArgs e) {
      // Shows the required-fields hint only when inserting.
      if (InputRole == InputRoles.Insert) {
        ShowMessage(MessageTypes.Info, "Todos os campos em negrito devem ser preenchidos.");
      }
    }

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent(){
      this.tecTabs = new TalnoZa.TabExControl();
      this.pnlMain = new System.Windows.Forms.Panel();
      this.pnlUserArea.SuspendLayout();
      this.pnlButtons.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnlUserArea
      // 
      this.pnlUserArea.Controls.Add(this.pnlMain);
      this.pnlUserArea.Controls.Add(this.tecTabs);
      this.pnlUserArea.Size = new System.Drawing.Size(626, 208);
      // 
      // pnlButtons
      // 
      this.pnlButtons.Location = new System.Drawing.Point(0, 208);
      this.pnlButtons.Size = new System.Drawing.Size(626, 57);
      // 
      // btCancel
      // 
      this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
      // 
      // msgCtrl
      // 
      this.msgCtrl.Location = new System.Drawing.Point(0, 237);
      this.msgCtrl.Size = new System.Drawing.Size(626, 28);
      // 
      // tecTabs
      // 
      this.tecTabs.BackColor = System.Drawing.Color.White;
      this.tecTabs.Dock = System.Windows.Forms.DockStyle.Top;
      this.tecTabs.Location = new System.Drawing.Point(0, 0);
      this.tecTabs.Name = "tecTabs";
      this.tecTabs.SelectedIndex = -1;
      this.tecTabs.Size = new System.Drawing.Size(626, 45);
      this.tecTabs.TabIndex = 6;
      this.tecTabs.SelectedIndexChanged += new System.EventHandler(this.tecTabs_SelectedIndexChanged);
      // 
      // pnlMain
      // 
      this.pnlMain.BackColor = System.Drawing.Color.Transparent;
      this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlMain.Location = new System.Drawing.Point(0, 45);
      this.pnlMain.Name = "pnlMain";
      this.pnlMain.Size = new System.Drawing.Size(626, 163);
      this.pnlMain.TabIndex = 0;
      // 
      // PersonDataInputControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.Name = "PersonDataInputControl";
      this.ShowCancel = true;
      this.Size = new System.Drawing.Size(626, 265);
      this.Load += new System.EventHandler(this.PersonDataInputControl_Load);
      this.pnlUserArea.ResumeLayout(false);
      this.pnlButtons.ResumeLayout(false);
      this.ResumeLayout(false);

    }
  }
}
