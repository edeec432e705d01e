using System.Collections.Generic;
using TalnoZa;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Filters;
using System;
using System.Windows.Forms;

namespace Caldazo.Academy.FinancesPlugin.Sections.Filters
{
    public class PupilClassFilterControl : FilterControl
    {
        private System.ComponentModel.IContainer components;
        private TextBox htbSearch;
        private Button btSearch;
        private Label label1;
        private Label label2;
        private ComboBox cmbLevel;
        private ComboBox cbDaysOfWeek;
        private Label label3;

        public PupilClassFilterControl()
        {
            InitializeComponent();
            cbDaysOfWeek.SelectedIndex = 0;
            AddControlTip(btSearch, "F3 - Filtrar");
        }

        public override void SelectAll()
        {
            htbSearch.Focus();
        }

        public override string FilterText
        {
            get { return htbSearch.Text.Trim(); }
        }

        public long LevelId
        {
            get
            {
                HyperTextItem hyperTextItem = cmbLevel.SelectedItem as HyperTextItem;

                return hyperTextItem == null ? 0 : Convert.ToInt64(hyperTextItem.Tag);
            }
        }

        /// <summary>
        /// Returns the display text, for example "Ter Qui", not an index.
        /// </summary>
        public string DayOfWeek
        {
            get { return cbDaysOfWeek.Text; }
        }

        private void OnSearchClick(object sender, EventArgs e)
        {
            SectionOwner.RefreshTable();
        }

        /// <summary>
        /// Selects the whole text on focus so typing replaces the previous search.
        /// </summary>
        private void OnSearchEnter(object sender, EventArgs e)
        {
            htbSearch.Select(0, htbSearch.TextLength);
        }

        private void HtbSearchKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == Convert.ToInt32(Keys.Return))
                SectionOwner.RefreshTable();
        }

        private void RefreshLevelComboBox()
        {
            List<HyperTextItem> hyperTextItems = GetClassLevels();

            cmbLevel.DataSource = hyperTextItems;
        }

        private List<HyperTextItem> GetClassLevels()
        {
            List<HyperTextItem> classLevels = new List<HyperTextItem>
            {
                new HyperTextItem("Todos", 0)
            };

            ClassLevel.SelectAll().ForEach(
                classLevel =>
                classLevels.Add
                    (
                        new HyperTextItem(classLevel.Description, classLevel.Id)
                )
            );

            return classLevels;
        }

        /// <summary>
        /// Wired to Load in InitializeComponent, so the database is queried when the control loads
        /// rather than in the constructor.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            RefreshLevelComboBox();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            htbSearch = new TextBox();
            btSearch = new Button();
            label1 = new Label();
            label2 = new Label();
            cmbLevel = new ComboBox();
            cbDaysOfWeek = new ComboBox();
            label3 = new Label();
            SuspendLayout();
            // 
            // htbSearch
            // 
            htbSearch.Location = new System.Drawing.Point(18, 24);
            htbSearch.Name = "htbSearch";
            htbSearch.Size = new System.Drawing.Size(170, 20);
            htbSearch.TabIndex = 6;
            htbSearch.Enter += OnSearchEnter;
            htbSearch.KeyUp += HtbSearchKeyUp;
            // 
            // btSearch
            // 
            btSearch.Location = new System.Drawing.Point(547, 22);
            btSearch.Name = "btSearch";
            btSearch.Size = new System.Drawing.Size(75, 23);
            btSearch.TabIndex = 7;
            btSearch.Text = "&Filtrar";
            btSearch.UseVisualStyleBackColor = true;
            btSearch.Click += OnSearchClick;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(15, 8);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(40, 13);
            label1.TabIndex = 8;
            label1.Text = "Busca:";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(386, 8);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(33, 13);
            label2.TabIndex = 10;
            label2.Text = "Nível";
            // 
            // cmbLevel
            // 
            cmbLevel.DisplayMember = "Text";
            cmbLevel.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbLevel.FormattingEnabled = true;
            cmbLevel.Location = new System.Drawing.Point(389, 24);
            cmbLevel.Name = "cmbLevel";
            cmbLevel.Size = new System.Drawing.Size(152, 21);
            cmbLevel.TabIndex = 77;
            cmbLevel.ValueMember = "Tag";
            // 
            // cbDaysOfWeek
            // 
            cbDaysOfWeek.DisplayMember = "Text";
            cbDaysOfWeek.DropDownStyle = ComboBoxStyle.DropDownList;
            cbDaysOfWeek.FormattingEnabled = true;
            cbDaysOfWeek.Items.AddRange(new object[] { "Todos", "Seg Qua Sex", "Ter Qui", "Sab" });
            cbDaysOfWeek.Location = new System.Drawing.Point(231, 23);
            cbDaysOfWeek.Name = "cbDaysOfWeek";
            cbDaysOfWeek.Size = new System.Drawing.Size(152, 21);
            cbDaysOfWeek.TabIndex = 78;
            cbDaysOfWeek.ValueMember = "Tag";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(228, 7);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(28, 13);
            label3.TabIndex = 79;
            label3.Text = "Dias";
            // 
            // PupilClassFilterControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            Controls.Add(label3);
            Controls.Add(cbDaysOfWeek);
            Controls.Add(cmbLevel);
            Controls.Add(label2);
            Controls.Add(htbSearch);
            Controls.Add(btSearch);
            Controls.Add(label1);
            Name = "PupilClassFilterControl";
            Load += OnLoad;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
