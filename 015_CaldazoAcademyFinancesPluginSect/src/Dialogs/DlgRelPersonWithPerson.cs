using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.SubSections;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.Util;
using TalnoZa.KurupiText;

namespace Caldazo.Academy.FinancesPlugin.Sections.Dialogs
{
    /// <summary>
    /// Pessoas relacionadas: the people linked to PersonId (pai, mãe, irmão…), in either direction
    /// of the link. New links are made by choosing the person and the relationship.
    /// </summary>
    public class DlgRelPersonWithPerson : DlgSubTableContainer
    {
        private readonly RelationsSubTableControl _relationsSubTableControl = new RelationsSubTableControl();

        public DlgRelPersonWithPerson()
        {
            SetMode(EnumMode.Edit);
            Text = "Pessoas relacionadas";
            InnerControl = _relationsSubTableControl;
        }

        public long PersonId
        {
            get { return _relationsSubTableControl.PersonId; }
            set
            {
                _relationsSubTableControl.PersonId = value;
                _relationsSubTableControl.Row = Person.SelectRow(value);
            }
        }

        private class RelationsSubTableControl : SubTableControl
        {
            public long PersonId { get; set; }

            public RelationsSubTableControl()
            {
                if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                {
                    return;
                }

                AddColumnField("CODE", "Código", 80);
                AddColumnField("NAME", "Nome", 300);
                AddColumnField("RELATIONSHIP", "Parentesco", 150);
                IsChangeVisible = false;
            }

            protected override void OnRefreshTableRequest(string filter, DataRow row)
            {
                if (row != null)
                {
                    FillTable((DataSet)RelPersonWithPerson.SelectToGridView(filter, PersonId));
                }
            }

            protected override void OnItemFill(ListViewItem item, DataRow row)
            {
                item.SubItems["RELATIONSHIP"].Text = Constants.PersonRelationshipConst.GetNameByValue(DataConvert.ToInt16(row["RELATIONSHIP"], 0));
            }

            protected override void OnInsertRecord()
            {
                using (var dlg = new DlgSelectRelatedPerson())
                {
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        new RelPersonWithPerson
                        {
                            FirstPersonId = PersonId,
                            SecondPersonId = dlg.SelectedPersonId,
                            Relationship = dlg.Relationship
                        }.Insert();
                    }
                }

                RefreshTable();
            }

            protected override void OnChangeRecord(DataRow row)
            {
            }

            protected override DataRow[] OnRemoveRecord(DataRow[] rows)
            {
                if (MessageBox.Show(this, "Deseja remover as relações selecionadas?", Application.ProductName,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return new DataRow[0];
                }

                foreach (var row in rows)
                {
                    new RelPersonWithPerson(DataConvert.ToInt64(row["ID"], 0L)).Delete();
                }

                return rows;
            }
        }

        /// <summary>
        /// Asks the related person and the relationship.
        /// </summary>
        private class DlgSelectRelatedPerson : Form
        {
            private Label lblPerson;
            private TalnoZa.Data.TextBox.QueryHyperTextBox htbPerson;
            private Label lblRelationship;
            private KurupiTextBox ktbRelationship;
            private Button btnConfirm;
            private Button btnCancel;

            public DlgSelectRelatedPerson()
            {
                InitializeComponent();

                foreach (object value in Constants.PersonRelationshipConst.Values)
                {
                    ktbRelationship.Items.Add(new KurupiTextItem(Constants.PersonRelationshipConst.GetNameByValue(value), value));
                }
            }

            public long SelectedPersonId
            {
                get { return DataConvert.ToInt64(htbPerson.SelectedValue, 0L); }
            }

            public short Relationship
            {
                get { return DataConvert.ToInt16(ktbRelationship.SelectedValue, 0); }
            }

            private void OnConfirmClick(object sender, EventArgs e)
            {
                if (SelectedPersonId <= 0 || ktbRelationship.SelectedItem == null)
                {
                    MessageBox.Show(this, "Selecione a pessoa e o parentesco.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                DialogResult = DialogResult.OK;
            }

            private void InitializeComponent()
            {
                this.lblPerson = new Label();
                this.htbPerson = new TalnoZa.Data.TextBox.QueryHyperTextBox();
                this.lblRelationship = new Label();
                this.ktbRelationship = new KurupiTextBox();
                this.btnConfirm = new Button();
                this.btnCancel = new Button();
                this.SuspendLayout();
                // 
                // lblPerson
                // 
                this.lblPerson.AutoSize = true;
                this.lblPerson.Location = new Point(12, 12);
                this.lblPerson.Name = "lblPerson";
                this.lblPerson.Text = "Pessoa :";
                // 
                // htbPerson
                // 
                this.htbPerson.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Complex;
                this.htbPerson.DataFieldText = "NAME";
                this.htbPerson.DataFieldValue = "ID";
                this.htbPerson.IsDropDown = true;
                this.htbPerson.Limit = 20;
                this.htbPerson.Location = new Point(15, 28);
                this.htbPerson.Name = "htbPerson";
                this.htbPerson.QuerySQL = "SELECT ID, NAME FROM PERSON";
                this.htbPerson.ShowPopDown = true;
                this.htbPerson.Size = new Size(360, 21);
                this.htbPerson.TabIndex = 0;
                // 
                // lblRelationship
                // 
                this.lblRelationship.AutoSize = true;
                this.lblRelationship.Location = new Point(12, 56);
                this.lblRelationship.Name = "lblRelationship";
                this.lblRelationship.Text = "Parentesco :";
                // 
                // ktbRelationship
                // 
                this.ktbRelationship.IsDropDown = true;
                this.ktbRelationship.Location = new Point(15, 72);
                this.ktbRelationship.Name = "ktbRelationship";
                this.ktbRelationship.ReadOnly = true;
                this.ktbRelationship.ShowPopDown = true;
                this.ktbRelationship.Size = new Size(180, 20);
                this.ktbRelationship.TabIndex = 1;
                // 
                // btnConfirm
                // 
                this.btnConfirm.Location = new Point(219, 106);
                this.btnConfirm.Name = "btnConfirm";
                this.btnConfirm.Size = new Size(75, 23);
                this.btnConfirm.TabIndex = 2;
                this.btnConfirm.Text = "&Confirmar";
                this.btnConfirm.Click += new EventHandler(this.OnConfirmClick);
                // 
                // btnCancel
                // 
                this.btnCancel.DialogResult = DialogResult.Cancel;
                this.btnCancel.Location = new Point(300, 106);
                this.btnCancel.Name = "btnCancel";
                this.btnCancel.Size = new Size(75, 23);
                this.btnCancel.TabIndex = 3;
                this.btnCancel.Text = "C&ancelar";
                // 
                // DlgSelectRelatedPerson
                // 
                this.AcceptButton = this.btnConfirm;
                this.AutoScaleDimensions = new SizeF(6F, 13F);
                this.AutoScaleMode = AutoScaleMode.Font;
                this.CancelButton = this.btnCancel;
                this.ClientSize = new Size(390, 140);
                this.Controls.Add(this.lblPerson);
                this.Controls.Add(this.htbPerson);
                this.Controls.Add(this.lblRelationship);
                this.Controls.Add(this.ktbRelationship);
                this.Controls.Add(this.btnConfirm);
                this.Controls.Add(this.btnCancel);
                this.FormBorderStyle = FormBorderStyle.FixedDialog;
                this.MaximizeBox = false;
                this.MinimizeBox = false;
                this.Name = "DlgSelectRelatedPerson";
                this.StartPosition = FormStartPosition.CenterParent;
                this.Text = "Inserir pessoa relacionada...";
                this.ResumeLayout(false);
                this.PerformLayout();
            }
        }
    }
}
