/*
 * Lets the user pick a weekly frequency, a daily frequency and a time per session from three
 * enum-filled KurupiTextBox selectors, and binds those picks to an ActivitiesFrequencyModel. The
 * constructor builds the controls, fills each box with its enum's items, and then registers the
 * bindings. On load, each box selects the item whose text matches the model value's description.
 * On save, the selected item's Tag is cast back to the enum, and each box is validated by
 * requiring a selection.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using TalnoZa;
using TalnoZa.KurupiText;

using Caldazo.Academy.Lib.Models.PhysicalAssessment.GeneralData;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.Shared;
using Caldazo.Interaction.Lib.Interaction.Editors;
using Caldazo.Interaction.Lib.Interaction.Editors.Bind;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.GeneralData
{
    /// <summary>
    /// Classe que controla a View ActivitiesFrequencyEditor
    /// </summary>
    public class ActivitiesFrequencyEditor : GeneralPhysicalEditor
    {
        #region Fields

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private KurupiTextBox ktbDaily;
        private Label label2;
        private Label label3;
        private Label label5;
        private KurupiTextBox ktbTimePerSession;
        private KurupiTextBox ktbWeekly;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Construtor padrão
        /// </summary>
        public ActivitiesFrequencyEditor()
        {
            // Must come first, because InitialLoad and InitializeBinder both use the controls
            // created here.
            InitializeComponent();
            InitialLoad();
            InitializeBinder();
        }

        #endregion Constructors

        #region Private Methods

        /// <summary>
        /// Realiza o Binding
        /// </summary>
        private void InitializeBinder()
        {
            var binder = CreateBinder<ActivitiesFrequencyModel>();
            
            // Loading matches by text, so a model value is only shown if an item's text equals its
            // GetDescription result; saving assumes the selected item's Tag holds a Weekly value.
            binder.Bind(ktbWeekly)
                .OnLoad((box, model) => box.SelectItemByText(model.Weekly.GetDescription()))
                .OnSave((box, model) => model.Weekly = (Weekly)box.SelectedItem.Tag)
                .Validate(box  => box.SelectedItem != null, "Selecione uma Frequência Semanal!");

            // Same pattern for the Daily enum.
            binder.Bind(ktbDaily)
                .OnLoad((box, model) => box.SelectItemByText(model.Daily.GetDescription()))
                .OnSave((box, model) => model.Daily = (Daily) box.SelectedItem.Tag)
                .Validate(box => box.SelectedItem != null, "Selecione uma Frequência Diária!");

            // Same pattern for the TimePerSession enum.
            binder.Bind(ktbTimePerSession)
                .OnLoad((box, model) => box.SelectItemByText(model.TimePerSession.GetDescription()))
                .OnSave((box, model) => model.TimePerSession = (TimePerSession)box.SelectedItem.Tag)
                .Validate(box => box.SelectedItem != null, "Selecione um Tempo Disponível por Sessão!");

        }

        #endregion Private Methods

        #region Overriden Methods

        /// <summary>
        /// on cleanup
        /// </summary>
        protected override void OnCleanup()
        {
            // Clears the current selection in each of the three boxes.
            ktbDaily.ClearSelection();
            ktbTimePerSession.ClearSelection();
            ktbWeekly.ClearSelection();
        }

        /// <summary>
        /// Libera os recursos utilizados
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The null check covers the case where no designer container was assigned.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Overriden Methods

        #region Protected Methods

        /// <summary>
        /// Realiza o carregamento inicial de dados da view
        /// </summary>
        protected void InitialLoad()
        {
            // Fills the boxes with the items that the binder's OnLoad searches by text.
            KurupiTextBoxExtensions.FillWithEnum<Daily>(ktbDaily);
            KurupiTextBoxExtensions.FillWithEnum<Weekly>(ktbWeekly);
            KurupiTextBoxExtensions.FillWithEnum<TimePerSession>(ktbTimePerSession);
        }

        #endregion Protected Methods

        #region Component Designer generated code

        /// <summary>
        /// Labels go in row 0 and boxes in row 1. Weekly sits in column 0, Daily in column 1 and
        /// TimePerSession in column 2, which leaves the 40% fifth column empty.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label5 = new Label();
            this.ktbDaily = new KurupiTextBox();
            this.ktbTimePerSession = new KurupiTextBox();
            this.ktbWeekly = new KurupiTextBox();
            this.pnlInternalContent.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlInternalContent
            // 
            this.pnlInternalContent.Controls.Add(this.tableLayoutPanel1);
            this.pnlInternalContent.Size = new Size(902, 53);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 15F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 15F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 15F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 15F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label3, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label5, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.ktbDaily, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.ktbTimePerSession, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.ktbWeekly, 0, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Top;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new Padding(9, 4, 4, 4);
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new Size(902, 51);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 4);
            this.label2.Name = "label2";
            this.label2.Size = new Size(103, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Frequência Semanal";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(145, 4);
            this.label3.Name = "label3";
            this.label3.Size = new Size(90, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Frequência Diária";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(278, 4);
            this.label5.Name = "label5";
            this.label5.Size = new Size(122, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Tempo Disp. Por Sessão";
            // 
            // ktbDaily
            // 
            this.ktbDaily.Blocked = false;
            this.ktbDaily.CollectionBehavior = default(KurupiTextBox.CollectionFillingBehavior);
            this.ktbDaily.Dock = DockStyle.Fill;
            this.ktbDaily.DontProcessValidating = false;
            this.ktbDaily.DontValidate = false;
            this.ktbDaily.InputType = default(KurupiTextBox.InputTypes);
            this.ktbDaily.IsDigits = false;
            this.ktbDaily.IsDropDown = false;
            this.ktbDaily.IsFloat = false;
            this.ktbDaily.Location = new Point(145, 20);
            this.ktbDaily.MaxTextLength = int.MaxValue;
            this.ktbDaily.Name = "ktbDaily";
            this.ktbDaily.PopupTimeout = 1000;
            this.ktbDaily.SelectedItem = null;
            this.ktbDaily.ShowPopDown = true;
            this.ktbDaily.ShowPopupOnEnter = true;
            this.ktbDaily.Size = new Size(127, 21);
            this.ktbDaily.TabIndex = 3;
            this.ktbDaily.UseItemsAsHeader = false;
            // 
            // ktbTimePerSession
            // 
            this.ktbTimePerSession.Blocked = false;
            this.ktbTimePerSession.CollectionBehavior = default(KurupiTextBox.CollectionFillingBehavior);
            this.ktbTimePerSession.Dock = DockStyle.Fill;
            this.ktbTimePerSession.DontProcessValidating = false;
            this.ktbTimePerSession.DontValidate = false;
            this.ktbTimePerSession.InputType = default(KurupiTextBox.InputTypes);
            this.ktbTimePerSession.IsDigits = false;
            this.ktbTimePerSession.IsDropDown = false;
            this.ktbTimePerSession.IsFloat = false;
            this.ktbTimePerSession.Location = new Point(278, 20);
            this.ktbTimePerSession.MaxTextLength = int.MaxValue;
            this.ktbTimePerSession.Name = "ktbTimePerSession";
            this.ktbTimePerSession.PopupTimeout = 1000;
            this.ktbTimePerSession.SelectedItem = null;
            this.ktbTimePerSession.ShowPopDown = true;
            this.ktbTimePerSession.ShowPopupOnEnter = true;
            this.ktbTimePerSession.Size = new Size(127, 21);
            this.ktbTimePerSession.TabIndex = 5;
            this.ktbTimePerSession.UseItemsAsHeader = false;
            // 
            // ktbWeekly
            // 
            this.ktbWeekly.Blocked = false;
            this.ktbWeekly.CollectionBehavior = default(KurupiTextBox.CollectionFillingBehavior);
            this.ktbWeekly.Dock = DockStyle.Fill;
            this.ktbWeekly.DontProcessValidating = false;
            this.ktbWeekly.DontValidate = false;
            this.ktbWeekly.InputType = default(KurupiTextBox.InputTypes);
            this.ktbWeekly.IsDigits = false;
            this.ktbWeekly.IsDropDown = false;
            this.ktbWeekly.IsFloat = false;
            this.ktbWeekly.Location = new Point(12, 20);
            this.ktbWeekly.MaxTextLength = int.MaxValue;
            this.ktbWeekly.Name = "ktbWeekly";
            this.ktbWeekly.PopupTimeout = 1000;
            this.ktbWeekly.SelectedItem = null;
            this.ktbWeekly.ShowPopDown = true;
            this.ktbWeekly.ShowPopupOnEnter = true;
            this.ktbWeekly.Size = new Size(127, 21);
            this.ktbWeekly.TabIndex = 1;
            this.ktbWeekly.UseItemsAsHeader = false;
            // 
            // ActivitiesFrequencyEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Name = "ActivitiesFrequencyEditor";
            this.Size = new Size(904, 120);
            this.pnlInternalContent.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
