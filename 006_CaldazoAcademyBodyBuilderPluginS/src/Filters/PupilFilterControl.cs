/*
 * Builds the pupil filter bar: a free-text box, a teacher picker loaded by SQL query, a
 * training-sheet status picker, and expiry-days and session-count pickers. Pressing the button, or
 * Enter in the text box, calls the owning section's RefreshTable, which reads FilterText and the
 * four value properties. The days and sessions pickers are enabled only while the selected status
 * equals EnumFicheStatus.Current, rechecked on each status change.
 */
using System;
using System.Windows.Forms;
using TalnoZa.KurupiText;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Sections.Filters;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Filters
{
    public class PupilFilterControl : FilterControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btSearch;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox htbSearch;
        private System.Windows.Forms.Label label9;
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox ktbEmployee;
        private TalnoZa.KurupiText.KurupiTextBox ktbFicheStatus;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private TalnoZa.KurupiText.KurupiTextBox ktDays;
        private TalnoZa.KurupiText.KurupiTextBox ktbSessions;
        private System.Windows.Forms.Label label4;

        public PupilFilterControl()
        {
            InitializeComponent();
            AddControlTip(btSearch, "F3 - Filtrar");
            ktbEmployee.Items.Add(new KurupiTextItem("Todos", -1));
            ktbEmployee.SelectItemByText("Todos");

            ktbFicheStatus.FillWithEnum<EnumFicheStatus>();
            ktbFicheStatus.Items.Add(new KurupiTextItem("Sem Treino", -1));
            ktbFicheStatus.Items.Add(new KurupiTextItem("Todos", -2));
            ktbFicheStatus.SelectItemByText("Todos");

            // Values run 0 to 29 and the text follows i, so i=0 and i=1 give the singular "dia"
            // and i=2 gives "Menos de 2 dias".
            for (var i = 0; i < 30; i++)
            {
                ktDays.Items.Add(new KurupiTextItem(string.Format("Menos de {0} dia{1}", i, (i > 1 ? "s" : "")), i));
            }
            // The catch-all item uses -1 and is the default, so Days starts at -1.
            ktDays.Items.Add(new KurupiTextItem("Mais de 30 dias", -1));
            ktDays.SelectItemByText("Mais de 30 dias");

            for (var i = 0; i < 30; i++)
            {
                ktbSessions.Items.Add(new KurupiTextItem(string.Format("Menos de {0} {1}", i, (i > 1 ? "sessões" : "sessão")), i));
            }
            ktbSessions.Items.Add(new KurupiTextItem("Mais de 30 sessões", -1));
            ktbSessions.SelectItemByText("Mais de 30 sessões");

            UpdateDaysAndSessions();
        }

        public override void SelectAll()
        {
             htbSearch.Focus();
        }

        public override string FilterText
        {
            get { return htbSearch.Text.Trim(); }
        }

         private void btSearch_Click(object sender, EventArgs e)
        {
            SectionOwner.RefreshTable();
        }

        private void htbSearch_Enter(object sender, EventArgs e)
        {
            htbSearch.Select(0, htbSearch.TextLength);
        }

        private void htbSearch_KeyUp(object sender, KeyEventArgs e)
        {
            // Fires when the key is released, so Enter refreshes without pressing the button.
            if (e.KeyValue == Convert.ToInt32(Keys.Return))
            {
                SectionOwner.RefreshTable();
            }
        }

        public long EmplyeeId
        {
            get { return DataConvert.ToInt64(ktbEmployee.SelectedValue); }
        }

        public short FicheStatus
        {
            get { return DataConvert.ToInt16(ktbFicheStatus.SelectedValue); }
        }

        public short Days
        {
            get { return DataConvert.ToInt16(ktDays.SelectedValue); }
        }

        public short Sessions
        {
            get { return DataConvert.ToInt16(ktbSessions.SelectedValue); }
        }

        private void ktbFicheStatus_SelectionChanged(object sender, System.EventArgs e)
        {
            UpdateDaysAndSessions(); 
        }
        
        private void UpdateDaysAndSessions()
        {
            // Both pickers share one condition, so they are always enabled or disabled together.
            ktDays.Enabled = (FicheStatus == (int)EnumFicheStatus.Current);
            ktbSessions.Enabled = (FicheStatus == (int)EnumFicheStatus.Current);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only the status picker's SelectionChanged, the text box's KeyUp and the button's Click
        /// are wired here; the teacher picker fills from QuerySQL, ordered by name and capped by
        /// Limit = 10.
        /// </summary>
        private void InitializeComponent()
        {
            this.label4 = new System.Windows.Forms.Label();
            this.ktbSessions = new TalnoZa.KurupiText.KurupiTextBox();
            this.ktDays = new TalnoZa.KurupiText.KurupiTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ktbFicheStatus = new TalnoZa.KurupiText.KurupiTextBox();
            this.ktbEmployee = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.htbSearch = new System.Windows.Forms.TextBox();
            this.btSearch = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(567, 28);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(19, 13);
            this.label4.TabIndex = 98;
            this.label4.Text = "ou";
            // 
            // ktbSessions
            // 
            this.ktbSessions.Blocked = false;
            this.ktbSessions.CollectionBehavior = ((TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior)(TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple));
            this.ktbSessions.DontProcessValidating = false;
            this.ktbSessions.DontValidate = false;
            this.ktbSessions.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbSessions.IsDigits = false;
            this.ktbSessions.IsDropDown = false;
            this.ktbSessions.IsFloat = false;
            this.ktbSessions.Location = new System.Drawing.Point(588, 25);
            this.ktbSessions.MaxTextLength = 2147483647;
            this.ktbSessions.Name = "ktbSessions";
            this.ktbSessions.PopupTimeout = 1000;
            this.ktbSessions.SelectedItem = null;
            this.ktbSessions.ShowPopDown = true;
            this.ktbSessions.ShowPopupOnEnter = true;
            this.ktbSessions.Size = new System.Drawing.Size(108, 20);
            this.ktbSessions.TabIndex = 97;
            this.ktbSessions.UseItemsAsHeader = false;
            // 
            // ktDays
            // 
            this.ktDays.Blocked = false;
            this.ktDays.CollectionBehavior = ((TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior)(TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple));
            this.ktDays.DontProcessValidating = false;
            this.ktDays.DontValidate = false;
            this.ktDays.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktDays.IsDigits = false;
            this.ktDays.IsDropDown = false;
            this.ktDays.IsFloat = false;
            this.ktDays.Location = new System.Drawing.Point(467, 25);
            this.ktDays.MaxTextLength = 2147483647;
            this.ktDays.Name = "ktDays";
            this.ktDays.PopupTimeout = 1000;
            this.ktDays.SelectedItem = null;
            this.ktDays.ShowPopDown = true;
            this.ktDays.ShowPopupOnEnter = true;
            this.ktDays.Size = new System.Drawing.Size(99, 20);
            this.ktDays.TabIndex = 96;
            this.ktDays.UseItemsAsHeader = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(464, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 13);
            this.label3.TabIndex = 95;
            this.label3.Text = "Expira em :";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(376, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 13);
            this.label2.TabIndex = 94;
            this.label2.Text = "Status:";
            // 
            // ktbFicheStatus
            // 
            this.ktbFicheStatus.Blocked = false;
            this.ktbFicheStatus.CollectionBehavior = ((TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior)(TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple));
            this.ktbFicheStatus.DontProcessValidating = false;
            this.ktbFicheStatus.DontValidate = false;
            this.ktbFicheStatus.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbFicheStatus.IsDigits = false;
            this.ktbFicheStatus.IsDropDown = false;
            this.ktbFicheStatus.IsFloat = false;
            this.ktbFicheStatus.Location = new System.Drawing.Point(379, 25);
            this.ktbFicheStatus.MaxTextLength = 2147483647;
            this.ktbFicheStatus.Name = "ktbFicheStatus";
            this.ktbFicheStatus.PopupTimeout = 1000;
            this.ktbFicheStatus.SelectedItem = null;
            this.ktbFicheStatus.ShowPopDown = true;
            this.ktbFicheStatus.ShowPopupOnEnter = true;
            this.ktbFicheStatus.Size = new System.Drawing.Size(80, 20);
            this.ktbFicheStatus.TabIndex = 93;
            this.ktbFicheStatus.UseItemsAsHeader = false;
            this.ktbFicheStatus.SelectionChanged += new System.EventHandler(this.ktbFicheStatus_SelectionChanged);
            // 
            // ktbEmployee
            // 
            this.ktbEmployee.Blocked = false;
            this.ktbEmployee.CollectionBehavior = ((TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior)(TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex));
            this.ktbEmployee.DataFieldOrderBy = "P.NAME";
            this.ktbEmployee.DataFieldText = "P.NAME";
            this.ktbEmployee.DataFieldValue = "e.ID";
            this.ktbEmployee.DontProcessValidating = false;
            this.ktbEmployee.DontValidate = false;
            this.ktbEmployee.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbEmployee.IsDigits = false;
            this.ktbEmployee.IsDropDown = false;
            this.ktbEmployee.IsFloat = false;
            this.ktbEmployee.Limit = 10;
            this.ktbEmployee.Location = new System.Drawing.Point(210, 25);
            this.ktbEmployee.MaxTextLength = 2147483647;
            this.ktbEmployee.Name = "ktbEmployee";
            this.ktbEmployee.PopupTimeout = 1000;
            this.ktbEmployee.QuerySQL = "SELECT P.NAME, e.ID FROM PERSON P INNER JOIN employee e ON (e.PERSON_ID = P.ID) an" +
                "d e.office_id=1 and e.status > 0";
            this.ktbEmployee.SelectedItem = null;
            this.ktbEmployee.ShowPopDown = true;
            this.ktbEmployee.ShowPopupOnEnter = false;
            this.ktbEmployee.Size = new System.Drawing.Size(163, 20);
            this.ktbEmployee.TabIndex = 92;
            this.ktbEmployee.UseItemsAsHeader = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(207, 8);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(54, 13);
            this.label9.TabIndex = 91;
            this.label9.Text = "Professor:";
            // 
            // htbSearch
            // 
            this.htbSearch.Location = new System.Drawing.Point(18, 25);
            this.htbSearch.Name = "htbSearch";
            this.htbSearch.Size = new System.Drawing.Size(185, 20);
            this.htbSearch.TabIndex = 6;
            this.htbSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.htbSearch_KeyUp);

            // 
            // btSearch
            // 
            this.btSearch.Location = new System.Drawing.Point(702, 23);
            this.btSearch.Name = "btSearch";
            this.btSearch.Size = new System.Drawing.Size(75, 23);
            this.btSearch.TabIndex = 4;
            this.btSearch.Text = "&Filtrar";
            this.btSearch.UseVisualStyleBackColor = true;
            this.btSearch.Click += new System.EventHandler(this.btSearch_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Palavras para busca:";
            // 
            // PupilFilterControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.ktbSessions);
            this.Controls.Add(this.ktDays);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ktbFicheStatus);
            this.Controls.Add(this.ktbEmployee);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.htbSearch);
            this.Controls.Add(this.btSearch);
            this.Controls.Add(this.label1);
            this.Name = "PupilFilterControl";
            this.Size = new System.Drawing.Size(834, 56);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
