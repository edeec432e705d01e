/*
 * Provides a filter bar with a date range, free search text and a payment status. It exposes these
 * values for a table to read when it reloads. Clicking Filtrar, or pressing Enter in the search
 * box or the status box, asks the owner to refresh. TableFormOwner is used when set, otherwise the
 * inherited SectionOwner, so the owner then reads StartDate, FinalDate, FindText and Status back
 * from this control.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ControlsLib.Date;
using TalnoZa.KurupiText;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Filters;
using static Caldazo.Academy.Lib.Util.Constants;
using Bridevan.Biblioteca.DatabaseLib.Util;

#endregion

namespace Caldazo.Academy.FinancesPlugin.Sections.Filters
{
    public class RepeatingFilterControl : FilterControl
    {
        #region Properties

        private TableForm _mobjTableFormOwner = null;

        /// <summary>
        /// When this is set it takes priority over SectionOwner in RefreshTable.
        /// </summary>
        public TableForm TableFormOwner
        {
            get { return _mobjTableFormOwner; }
            set { _mobjTableFormOwner = value; }
        }

        public DateTime StartDate
        {
            get { return dtSelector.StartDate; }
        }

        public DateTime FinalDate
        {
            get { return dtSelector.EndDate; }
        }

        public string FindText
        {
            get { return htbSearch.Text; }
        }
        public int Status
        {
            get { return DataConvert.ToInt16(ktbStatus.SelectedValue); }
        }
        #endregion

        public RepeatingFilterControl()
        {
            InitializeComponent();
            ktbStatus.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todos", -1));
            ktbStatus.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Aguardando", 0));
            ktbStatus.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Cobrados", 1));

            ktbStatus.SelectItemByText("Todos");
        }

        private void btSearch_Click(object sender, EventArgs e)
        {
            RefreshTable();
        }

        public override void SelectAll()
        {
        }

        private void RefreshTable()
        {
            // If neither owner is set, the request is dropped and nothing reloads.
            if (TableFormOwner != null)
            {
                TableFormOwner.RefreshTable();
            }
            else if (SectionOwner != null)
            {
                SectionOwner.RefreshTable();
            }
        }

        private void htbSearch_KeyUp(object sender, KeyEventArgs e)
        {
            // The check runs on KeyUp and compares the raw key value with Enter, so the refresh
            // fires when the key is released.
            if (e.KeyValue == Convert.ToInt32(Keys.Return))
            {
                RefreshTable();
            }
        }

        private void ktbStatus_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == Convert.ToInt32(Keys.Return))
            {
                RefreshTable();
            }
        }

        #region Designer

        private IContainer components = null;
        private Button btSearch;
        private Label label9;
        private Label label1;
        private DateRangeSelector dtSelector;
        protected KurupiTextBox ktbStatus;
        private TextBox htbSearch;
        private Label label2;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dtSelector = new DateRangeSelector();
            this.label9 = new Label();
            this.label1 = new Label();
            this.btSearch = new Button();
            this.ktbStatus = new KurupiTextBox();
            this.htbSearch = new TextBox();
            this.label2 = new Label();
            this.SuspendLayout();
            // 
            // dtSelector
            // 
            this.dtSelector.Location = new Point(8, 24);
            this.dtSelector.Name = "dtSelector";
            this.dtSelector.Size = new Size(233, 21);
            this.dtSelector.TabIndex = 99;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(664, 8);
            this.label9.Name = "label9";
            this.label9.Size = new Size(52, 13);
            this.label9.TabIndex = 95;
            this.label9.Text = "Situação:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(5, 8);
            this.label1.Name = "label1";
            this.label1.Size = new Size(48, 13);
            this.label1.TabIndex = 93;
            this.label1.Text = "Período:";
            // 
            // btSearch
            // 
            this.btSearch.Location = new Point(830, 23);
            this.btSearch.Name = "btSearch";
            this.btSearch.Size = new Size(75, 20);
            this.btSearch.TabIndex = 2;
            this.btSearch.Text = "&Filtrar";
            this.btSearch.UseVisualStyleBackColor = true;
            this.btSearch.Click += new EventHandler(this.btSearch_Click);
            // 
            // ktbStatus
            // 
            this.ktbStatus.Blocked = false;
            this.ktbStatus.CollectionBehavior = default(KurupiTextBox.CollectionFillingBehavior);
            this.ktbStatus.DontProcessValidating = false;
            this.ktbStatus.DontValidate = false;
            this.ktbStatus.EnableAsyncSearch = false;
            this.ktbStatus.InputType = default(KurupiTextBox.InputTypes);
            this.ktbStatus.IsDigits = false;
            this.ktbStatus.IsDropDown = true;
            this.ktbStatus.IsFloat = false;
            this.ktbStatus.Location = new Point(667, 24);
            this.ktbStatus.MaxTextLength = int.MaxValue;
            this.ktbStatus.Name = "ktbStatus";
            this.ktbStatus.PopupTimeout = 1000;
            this.ktbStatus.SelectedItem = null;
            this.ktbStatus.ShowPopDown = true;
            this.ktbStatus.ShowPopupOnEnter = true;
            this.ktbStatus.Size = new Size(157, 20);
            this.ktbStatus.TabIndex = 100;
            this.ktbStatus.UseItemsAsHeader = false;
            this.ktbStatus.KeyUp += new KeyEventHandler(this.ktbStatus_KeyUp);
            // 
            // htbSearch
            // 
            this.htbSearch.Location = new Point(243, 25);
            this.htbSearch.Name = "htbSearch";
            this.htbSearch.Size = new Size(420, 20);
            this.htbSearch.TabIndex = 101;
            this.htbSearch.KeyUp += new KeyEventHandler(this.htbSearch_KeyUp);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(240, 8);
            this.label2.Name = "label2";
            this.label2.Size = new Size(368, 13);
            this.label2.TabIndex = 102;
            this.label2.Text = "Mostrar apenas os registros que possuem alguma das seguintes ocorrências:";
            // 
            // RepeatingFilterControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Controls.Add(this.htbSearch);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ktbStatus);
            this.Controls.Add(this.dtSelector);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btSearch);
            this.Name = "RepeatingFilterControl";
            this.Size = new Size(928, 59);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
