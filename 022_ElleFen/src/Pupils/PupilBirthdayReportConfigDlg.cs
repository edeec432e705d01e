/*
 * Edits the birthday-report settings kept on the AppRegistry singleton through a Windows Forms
 * dialog. The constructor builds the controls, fills three drop-down lists from constant tables,
 * then copies the stored settings into the controls. Clicking Ok writes every control back to
 * AppRegistry and closes the dialog. The Cancelar button only carries DialogResult.Cancel and
 * writes nothing. The grouping and ordering check boxes switch their drop-downs on and off, and
 * they also do this while the stored settings are loaded.
 */
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib.RegistryData;
using System;
using System.Collections.Generic;
using TalnoZa;
using System.Windows.Forms;

namespace ElleFen.Pupils
{
    public class PupilBirthdayReportConfigDlg : Form
    {
        private System.ComponentModel.IContainer components = null;
        private CheckBox chbShowSchedule;
        private CheckBox chbHasGroupingCriterion;
        private CheckBox chbShowDays;
        private Button buttonOK;
        private CheckBox chbShowActivity;
        private Button button1;
        private ComboBox cmbGroupingCriterion;
        private ComboBox cmbOrderingCriterion;
        private CheckBox chbHasOrderingCriterion;
        private ComboBox cmbBirthdateExhibitionCriterion;
        private Label label1;
        private CheckBox chbShowLevel;
        private CheckBox chbShowPupilCode;
        private CheckBox chbShowRoom;
        private CheckBox chbHasPhoneNumber;
        private CheckBox chbHasEmail;

        /// <summary>
        /// These lists hold the same HyperTextItem instances that are added to the combo boxes.
        /// That is why LoadData can select an entry by passing an object found here to
        /// SelectedItem.
        /// </summary>
        private readonly List<HyperTextItem> _groupingCriterions = new List<HyperTextItem>();
        private readonly List<HyperTextItem> _orderingCriterions = new List<HyperTextItem>();
        private readonly List<HyperTextItem> _exhibitionCriterions = new List<HyperTextItem>();

        /// <summary>
        /// FillComboBoxes must run before LoadData, because LoadData searches the lists that
        /// FillComboBoxes builds. Swapping the calls would leave every drop-down without a
        /// selection.
        /// </summary>
        public PupilBirthdayReportConfigDlg()
        {
            InitializeComponent();
            FillComboBoxes();
            LoadData();
        }

        /// <summary>
        /// Each constant value becomes one HyperTextItem: the name from GetNameByValue is the
        /// display text, and the raw value is the Tag. The designer binds DisplayMember to "Text"
        /// and ValueMember to "Tag", so the lists show names while the code reads values.
        /// </summary>
        private void FillComboBoxes()
        {
            foreach (object groupingCriterionType in Constants.BirthdayReportGroupingCriterionsTypeConst.Values)
            {
                _groupingCriterions.Add(new HyperTextItem(
                    Constants.BirthdayReportGroupingCriterionsTypeConst.GetNameByValue(groupingCriterionType),
                    groupingCriterionType));
            }

            _groupingCriterions.ForEach((HyperTextItem groupingCriterion) => cmbGroupingCriterion.Items.Add(groupingCriterion));

            foreach (object orderingCriterionType in Constants.BirthdayReportOrderingCriterionsTypeConst.Values)
            {
                _orderingCriterions.Add(new HyperTextItem(
                    Constants.BirthdayReportOrderingCriterionsTypeConst.GetNameByValue(orderingCriterionType),
                    orderingCriterionType));
            }

            _orderingCriterions.ForEach((HyperTextItem orderingCriterion) => cmbOrderingCriterion.Items.Add(orderingCriterion));

            foreach (object exhibitionType in Constants.BirthdayReportBirthdateExhibitionCriterionTypeConst.Values)
            {
                _exhibitionCriterions.Add(new HyperTextItem(
                    Constants.BirthdayReportBirthdateExhibitionCriterionTypeConst.GetNameByValue(exhibitionType),
                    exhibitionType));
            }

            _exhibitionCriterions.ForEach((HyperTextItem exhibitionCriterion) => cmbBirthdateExhibitionCriterion.Items.Add(exhibitionCriterion));
        }

        /// <summary>
        /// Setting Checked here raises CheckedChanged whenever the value changes. This enables the
        /// grouping or ordering drop-down, which the designer creates disabled.
        /// </summary>
        private void LoadData()
        {
            this.chbHasGroupingCriterion.Checked = AppRegistry.Instance.BirthdayReportHasGroupingCriterion;
            if (this.chbHasGroupingCriterion.Checked)
            {
                // Tags are compared as int through Convert.ToInt32, so a stored value of 2 matches
                // only the item whose Tag converts to 2. If no item matches, Find returns null and
                // the drop-down is left with nothing selected.
                HyperTextItem groupingCriterion = this._groupingCriterions.Find(x => Convert.ToInt32(x.Tag) == AppRegistry.Instance.BirthdayReportGroupingCriterion);
                this.cmbGroupingCriterion.SelectedItem = groupingCriterion;
            }

            this.chbHasOrderingCriterion.Checked = AppRegistry.Instance.BirthdayReportHasOrderingCriterion;
            if (this.chbHasOrderingCriterion.Checked)
            {
                // Unlike grouping, a missing match here is skipped, so the drop-down keeps
                // whatever selection it already has.
                HyperTextItem orderingCriterion = this._orderingCriterions.Find(x => Convert.ToInt32(x.Tag) == AppRegistry.Instance.BirthdayReportOrderingCriterion);
                if (this.chbHasOrderingCriterion.Checked && orderingCriterion != null)
                {
                    this.cmbOrderingCriterion.SelectedItem = orderingCriterion;
                }
            }

            // The display criterion has no enabling check box and its drop-down is always enabled,
            // so it is loaded whatever the other flags are.
            HyperTextItem exhibitionCriterion = this._exhibitionCriterions.Find(x => Convert.ToInt32(x.Tag) == AppRegistry.Instance.BirthdayReportBirthdateExhibitionCriterion);            
            if (exhibitionCriterion != null)
            {
                this.cmbBirthdateExhibitionCriterion.SelectedItem = exhibitionCriterion;
            }
            this.chbShowSchedule.Checked = AppRegistry.Instance.BirthdayReportShowSchedule;
            this.chbShowRoom.Checked = AppRegistry.Instance.BirthdayReportShowRoom;
            this.chbShowActivity.Checked = AppRegistry.Instance.BirthdayReportShowActivity;
            this.chbShowLevel.Checked = AppRegistry.Instance.BirthdayReportShowLevel;
            this.chbShowDays.Checked = AppRegistry.Instance.BirthdayReportShowDays;
            this.chbShowPupilCode.Checked = AppRegistry.Instance.BirthdayReportShowPupilCode;
            this.chbHasPhoneNumber.Checked = AppRegistry.Instance.BirthdayReportHasPhoneNumber;
            this.chbHasEmail.Checked = AppRegistry.Instance.BirthdayReportHasEmail;
        }

        /// <summary>
        /// Settings are saved before the form closes, so they are already in AppRegistry when the
        /// caller regains control.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            SaveData();
            Close();
        }

        /// <summary>
        /// Both flags are always written, but a criterion value is written only when its box is
        /// checked and an item is selected. If Agrupar is unchecked, false is stored and the old
        /// grouping value stays in AppRegistry; LoadData selects it again the next time the box is
        /// loaded checked.
        /// </summary>
        private void SaveData()
        {
            AppRegistry.Instance.BirthdayReportHasGroupingCriterion = this.chbHasGroupingCriterion.Checked;
            HyperTextItem groupingCriterion = cmbGroupingCriterion.SelectedItem as HyperTextItem;
            if (this.chbHasGroupingCriterion.Checked && groupingCriterion != null)
            {
                AppRegistry.Instance.BirthdayReportGroupingCriterion = Convert.ToInt32(groupingCriterion.Tag);
            }

            AppRegistry.Instance.BirthdayReportHasOrderingCriterion = this.chbHasOrderingCriterion.Checked;
            HyperTextItem orderingCriterion = cmbOrderingCriterion.SelectedItem as HyperTextItem;
            if (this.chbHasOrderingCriterion.Checked && orderingCriterion != null)
            {
                AppRegistry.Instance.BirthdayReportOrderingCriterion = Convert.ToInt32(orderingCriterion.Tag);
            }

            // With no selection, the stored display criterion is left unchanged rather than
            // cleared.
            HyperTextItem exhibitionCriterion = cmbBirthdateExhibitionCriterion.SelectedItem as HyperTextItem;
            if (exhibitionCriterion != null)
            {
                AppRegistry.Instance.BirthdayReportBirthdateExhibitionCriterion = Convert.ToInt32(exhibitionCriterion.Tag);
            }

            AppRegistry.Instance.BirthdayReportShowSchedule = this.chbShowSchedule.Checked;
            AppRegistry.Instance.BirthdayReportShowRoom = this.chbShowRoom.Checked;
            AppRegistry.Instance.BirthdayReportShowActivity = this.chbShowActivity.Checked;
            AppRegistry.Instance.BirthdayReportShowLevel = this.chbShowLevel.Checked;
            AppRegistry.Instance.BirthdayReportShowDays = this.chbShowDays.Checked;
            AppRegistry.Instance.BirthdayReportShowPupilCode = this.chbShowPupilCode.Checked;
            AppRegistry.Instance.BirthdayReportHasEmail = this.chbHasEmail.Checked;
            AppRegistry.Instance.BirthdayReportHasPhoneNumber = this.chbHasPhoneNumber.Checked;
        }

        /// <summary>
        /// This handler is the only thing that enables the grouping drop-down, so a disabled list
        /// means any selection in it is ignored by SaveData.
        /// </summary>
        private void chbHasGroupingCriterion_CheckedChanged(object sender, EventArgs e)
        {
            this.cmbGroupingCriterion.Enabled = this.chbHasGroupingCriterion.Checked;
        }

        private void chbHasOrderingCriterion_CheckedChanged(object sender, EventArgs e)
        {
            this.cmbOrderingCriterion.Enabled = this.chbHasOrderingCriterion.Checked;
        }

        /// <summary>
        /// Disposes the designer container only when called from Dispose(), not from a finalizer,
        /// then lets the Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout. The grouping and ordering drop-downs start disabled, and all three use
        /// DropDownList, so the user can pick only from the items added in FillComboBoxes.
        /// </summary>
        private void InitializeComponent()
        {
            this.chbShowSchedule = new System.Windows.Forms.CheckBox();
            this.chbHasGroupingCriterion = new System.Windows.Forms.CheckBox();
            this.chbShowDays = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.chbShowActivity = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.cmbGroupingCriterion = new System.Windows.Forms.ComboBox();
            this.cmbOrderingCriterion = new System.Windows.Forms.ComboBox();
            this.chbHasOrderingCriterion = new System.Windows.Forms.CheckBox();
            this.cmbBirthdateExhibitionCriterion = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chbShowLevel = new System.Windows.Forms.CheckBox();
            this.chbShowPupilCode = new System.Windows.Forms.CheckBox();
            this.chbShowRoom = new System.Windows.Forms.CheckBox();
            this.chbHasPhoneNumber = new System.Windows.Forms.CheckBox();
            this.chbHasEmail = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // chbShowSchedule
            // 
            this.chbShowSchedule.AutoSize = true;
            this.chbShowSchedule.Location = new System.Drawing.Point(28, 105);
            this.chbShowSchedule.Name = "chbShowSchedule";
            this.chbShowSchedule.Size = new System.Drawing.Size(88, 17);
            this.chbShowSchedule.TabIndex = 90;
            this.chbShowSchedule.Text = "Exibir Horário";
            this.chbShowSchedule.UseVisualStyleBackColor = true;
            // 
            // chbHasGroupingCriterion
            // 
            this.chbHasGroupingCriterion.AutoSize = true;
            this.chbHasGroupingCriterion.Location = new System.Drawing.Point(28, 38);
            this.chbHasGroupingCriterion.Name = "chbHasGroupingCriterion";
            this.chbHasGroupingCriterion.Size = new System.Drawing.Size(63, 17);
            this.chbHasGroupingCriterion.TabIndex = 89;
            this.chbHasGroupingCriterion.Text = "Agrupar";
            this.chbHasGroupingCriterion.UseVisualStyleBackColor = true;
            this.chbHasGroupingCriterion.CheckedChanged += new System.EventHandler(this.chbHasGroupingCriterion_CheckedChanged);
            // 
            // chbShowDays
            // 
            this.chbShowDays.AutoSize = true;
            this.chbShowDays.Location = new System.Drawing.Point(28, 196);
            this.chbShowDays.Name = "chbShowDays";
            this.chbShowDays.Size = new System.Drawing.Size(75, 17);
            this.chbShowDays.TabIndex = 91;
            this.chbShowDays.Text = "Exibir Dias";
            this.chbShowDays.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(97, 274);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 99;
            this.buttonOK.Text = "Ok";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // chbShowActivity
            // 
            this.chbShowActivity.AutoSize = true;
            this.chbShowActivity.Location = new System.Drawing.Point(28, 150);
            this.chbShowActivity.Name = "chbShowActivity";
            this.chbShowActivity.Size = new System.Drawing.Size(98, 17);
            this.chbShowActivity.TabIndex = 100;
            this.chbShowActivity.Text = "Exibir Atividade";
            this.chbShowActivity.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Location = new System.Drawing.Point(178, 274);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 102;
            this.button1.Text = "Cancelar";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // cmbGroupingCriterion
            // 
            this.cmbGroupingCriterion.DisplayMember = "Text";
            this.cmbGroupingCriterion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGroupingCriterion.Enabled = false;
            this.cmbGroupingCriterion.FormattingEnabled = true;
            this.cmbGroupingCriterion.Location = new System.Drawing.Point(97, 36);
            this.cmbGroupingCriterion.Name = "cmbGroupingCriterion";
            this.cmbGroupingCriterion.Size = new System.Drawing.Size(121, 21);
            this.cmbGroupingCriterion.TabIndex = 104;
            this.cmbGroupingCriterion.ValueMember = "Tag";
            // 
            // cmbOrderingCriterion
            // 
            this.cmbOrderingCriterion.DisplayMember = "Text";
            this.cmbOrderingCriterion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOrderingCriterion.Enabled = false;
            this.cmbOrderingCriterion.FormattingEnabled = true;
            this.cmbOrderingCriterion.Location = new System.Drawing.Point(97, 59);
            this.cmbOrderingCriterion.Name = "cmbOrderingCriterion";
            this.cmbOrderingCriterion.Size = new System.Drawing.Size(121, 21);
            this.cmbOrderingCriterion.TabIndex = 106;
            this.cmbOrderingCriterion.ValueMember = "Tag";
            // 
            // chbHasOrderingCriterion
            // 
            this.chbHasOrderingCriterion.AutoSize = true;
            this.chbHasOrderingCriterion.Location = new System.Drawing.Point(28, 61);
            this.chbHasOrderingCriterion.Name = "chbHasOrderingCriterion";
            this.chbHasOrderingCriterion.Size = new System.Drawing.Size(64, 17);
            this.chbHasOrderingCriterion.TabIndex = 105;
            this.chbHasOrderingCriterion.Text = "Ordenar";
            this.chbHasOrderingCriterion.UseVisualStyleBackColor = true;
            this.chbHasOrderingCriterion.CheckedChanged += new System.EventHandler(this.chbHasOrderingCriterion_CheckedChanged);
            // 
            // cmbBirthdateExhibitionCriterion
            // 
            this.cmbBirthdateExhibitionCriterion.DisplayMember = "Text";
            this.cmbBirthdateExhibitionCriterion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBirthdateExhibitionCriterion.FormattingEnabled = true;
            this.cmbBirthdateExhibitionCriterion.Location = new System.Drawing.Point(97, 81);
            this.cmbBirthdateExhibitionCriterion.Name = "cmbBirthdateExhibitionCriterion";
            this.cmbBirthdateExhibitionCriterion.Size = new System.Drawing.Size(121, 21);
            this.cmbBirthdateExhibitionCriterion.TabIndex = 108;
            this.cmbBirthdateExhibitionCriterion.ValueMember = "Tag";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 84);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 13);
            this.label1.TabIndex = 109;
            this.label1.Text = "Exibir";
            // 
            // chbShowLevel
            // 
            this.chbShowLevel.AutoSize = true;
            this.chbShowLevel.Location = new System.Drawing.Point(28, 173);
            this.chbShowLevel.Name = "chbShowLevel";
            this.chbShowLevel.Size = new System.Drawing.Size(80, 17);
            this.chbShowLevel.TabIndex = 110;
            this.chbShowLevel.Text = "Exibir Nível";
            this.chbShowLevel.UseVisualStyleBackColor = true;
            // 
            // chbShowPupilCode
            // 
            this.chbShowPupilCode.AutoSize = true;
            this.chbShowPupilCode.Location = new System.Drawing.Point(28, 219);
            this.chbShowPupilCode.Name = "chbShowPupilCode";
            this.chbShowPupilCode.Size = new System.Drawing.Size(132, 17);
            this.chbShowPupilCode.TabIndex = 111;
            this.chbShowPupilCode.Text = "Exibir Código do Aluno";
            this.chbShowPupilCode.UseVisualStyleBackColor = true;
            // 
            // chbShowRoom
            // 
            this.chbShowRoom.AutoSize = true;
            this.chbShowRoom.Location = new System.Drawing.Point(28, 127);
            this.chbShowRoom.Name = "chbShowRoom";
            this.chbShowRoom.Size = new System.Drawing.Size(80, 17);
            this.chbShowRoom.TabIndex = 112;
            this.chbShowRoom.Text = "Exibir Local";
            this.chbShowRoom.UseVisualStyleBackColor = true;
            // 
            // chbHasPhoneNumber
            // 
            this.chbHasPhoneNumber.AutoSize = true;
            this.chbHasPhoneNumber.Location = new System.Drawing.Point(28, 242);
            this.chbHasPhoneNumber.Name = "chbHasPhoneNumber";
            this.chbHasPhoneNumber.Size = new System.Drawing.Size(111, 17);
            this.chbHasPhoneNumber.TabIndex = 113;
            this.chbHasPhoneNumber.Text = "Mostrar Telefones";
            this.chbHasPhoneNumber.UseVisualStyleBackColor = true;
            // 
            // chbHasEmail
            // 
            this.chbHasEmail.AutoSize = true;
            this.chbHasEmail.Location = new System.Drawing.Point(142, 108);
            this.chbHasEmail.Name = "chbHasEmail";
            this.chbHasEmail.Size = new System.Drawing.Size(89, 17);
            this.chbHasEmail.TabIndex = 114;
            this.chbHasEmail.Text = "Mostrar Email";
            this.chbHasEmail.UseVisualStyleBackColor = true;
            // 
            // PupilBirthdayReportConfigDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(366, 319);
            this.Controls.Add(this.chbHasEmail);
            this.Controls.Add(this.chbHasPhoneNumber);
            this.Controls.Add(this.chbShowRoom);
            this.Controls.Add(this.chbShowPupilCode);
            this.Controls.Add(this.chbShowLevel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbBirthdateExhibitionCriterion);
            this.Controls.Add(this.cmbOrderingCriterion);
            this.Controls.Add(this.chbHasOrderingCriterion);
            this.Controls.Add(this.cmbGroupingCriterion);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.chbShowActivity);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.chbShowDays);
            this.Controls.Add(this.chbShowSchedule);
            this.Controls.Add(this.chbHasGroupingCriterion);
            this.Name = "PupilBirthdayReportConfigDlg";
            this.Text = "Configurações do relatório de aniversariantes";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
