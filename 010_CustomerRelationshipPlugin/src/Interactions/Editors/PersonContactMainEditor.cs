/*
 * Edits the main fields of a person contact: status, start and final dates, contact nature,
 * contact origin, final result and motivation. The constructor builds the controls and caches all
 * contact motivations. It then fills the status and result lists and binds each control to a
 * PersonContactMainModel through load, save and validate steps. Status changes go through
 * LastStatus, which raises StatusChanged. OnChangeStatus then stamps dates and shows or hides the
 * result and motivation controls. Choosing a final result refills the motivation list from the
 * cached motivations whose Status matches that result's value.
 */
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Entities;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Interactions;
using Caldazo.Academy.Lib.Interactions.Shared;
using Caldazo.Academy.Lib.Models.CustomerRelationship;
using Caldazo.Interaction.Lib.Extensions;
using Caldazo.Interaction.Lib.Interaction.Editors;
using Caldazo.Interaction.Lib.Interaction.Models;
using TalnoZa.KurupiText;
using ContactMotivation = Caldazo.Academy.Lib.Entities.ContactMotivation;
using ContactNature = Caldazo.Academy.Lib.DataObjects.ContactNature;
using ContactOrigin = Caldazo.Academy.Lib.DataObjects.ContactOrigin;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace CustomerRelationshipPlugin.Interactions.Editors
{
    public class PersonContactMainEditor : GeneralEditor
    {
        /// <summary>
        /// Backing field for LastStatus; writing it directly skips the StatusChanged event.
        /// </summary>
        private EnumPersonContactStatus lastStatus;
        public event StatusEventHandler StatusChanged;
        /// <summary>
        /// Every contact motivation, read once at construction; used both for lookups on load and
        /// for filtering by final result.
        /// </summary>
        List<ContactMotivation> _contactMotivation;
        /// <summary>
        /// Controls toggled together by OnChangeStatus; replacing the list changes what
        /// HideControls and ShowControls affect.
        /// </summary>
        public List<Control> InvisibleControls { get; set; }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblStatus;
        private TalnoZa.HyperTextBox htbStartDate;
        private TalnoZa.KurupiText.KurupiTextBox ktbMotivation;
        private System.Windows.Forms.Label lblMotivation;
        private System.Windows.Forms.Label lblStartDate;
        private System.Windows.Forms.Label lblFinalResult;
        private TalnoZa.HyperTextBox htbFinalDate;
        private System.Windows.Forms.Label lblFinalDate;
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox ktbStatus;
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox ktbFinalResult;
        private System.Windows.Forms.Label label1;
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox ktbContactNature;
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox ktbContactOrigin;
        private System.Windows.Forms.Label label2;

        public delegate void StatusEventHandler(object source, StatusChangedArgs e);

        /// <summary>
        /// Raises StatusChanged only when the value differs, and before storing it, so handlers
        /// still read the previous status from lastStatus; setting the same status again raises
        /// nothing.
        /// </summary>
        private EnumPersonContactStatus LastStatus
        {
            get { return lastStatus; }
            set
            {
                if (value != lastStatus)
                {
                    if (StatusChanged != null)
                        StatusChanged(this, new StatusChangedArgs(value));
                }
                lastStatus = value;
            }
        }

        public PersonContactMainEditor() : base()
        {
            InvisibleControls = new List<Control>();
            InitializeComponent();
            // ToList materializes the motivations before the context is freed; this must come
            // before InitialLoad, whose UpdateMotivations reads the cache.
            var ctx = AllThingsManager.Instance.GetIntelliContext();
            _contactMotivation = ctx.Context.ContactMotivations.ToList();
            ctx.Free();
            InitialLoad();
            InitializeBinder();
            // Reset on the field, bypassing the event, so the first load or selection of a
            // non-default status still counts as a change.
            lastStatus = default(EnumPersonContactStatus);
            // Subscribed last, so selections made while the lists are filled during construction
            // neither stamp dates nor toggle visibility.
            StatusChanged += OnChangeStatus;
        }

        private void InitializeBinder()
        {
            var bind = CreateBinder<PersonContactMainModel>();

            bind.Bind(ktbFinalResult)
            .OnLoad((box, model) =>
            {
                // The final result has no save step; it is derived from the stored motivation,
                // whose Status is cast to EnumPersonContactFinalResult and matched by description.
                // An unknown MotivationId leaves it unselected, and its validation only applies
                // while the box is visible.
                if (_contactMotivation.Any(item => item.Id.Equals(model.MotivationId)))
                    box.SelectItemByText(((EnumPersonContactFinalResult)_contactMotivation.First(item => item.Id.Equals(model.MotivationId)).Status.ToInt32())
                        .GetDescription());
            })
            .Validate(box => box.SelectedItem != null || !box.Visible, "Selecione um resultado.");

            bind.Bind(ktbContactNature)
                .OnLoad((box, model) =>
                {
                    box.SelectItemByText(new ContactNature(model.ContactNatureId.ToInt64()).Description);
                })
                .OnSave((box, model) =>
                {
                    // SelectedValue is the id column of the box's query; with nothing selected the
                    // stored id becomes null, though the validation below still demands a nature.
                    if (box.SelectedValue != null)
                    {
                        model.ContactNatureId = box.SelectedValue.ToInt64();
                        return;
                    }

                    model.ContactNatureId = null;

                })
                .Validate(box => box.SelectedItem != null, "Selecione uma natureza de contato.");

            bind.Bind(ktbContactOrigin)
            .OnLoad((box, model) =>
            {
                box.SelectItemByText(new ContactOrigin(model.ContactOriginId.ToInt64()).Description);
            })
            .OnSave((box, model) =>
            {
                // Unlike nature, origin has no validation, so saving with nothing selected stores
                // a null origin.
                if (box.SelectedValue != null)
                {
                    model.ContactOriginId = box.SelectedValue.ToInt64();
                    return;
                }
                model.ContactOriginId = null;
            });

            bind.Bind(ktbStatus)
                .OnLoad((box, model) =>
                {
                    // Goes through the property so that loading a finished contact raises
                    // StatusChanged and shows the result fields. Bound before the dates, so the
                    // stored dates then replace the ones StatusChanged stamps.
                    LastStatus = (EnumPersonContactStatus)model.Status.ToInt32();
                    box.SelectItemByText(lastStatus.GetDescription());
                })
                .OnSave((box, model) =>
                {
                    // SelectedValue is the enum value put in by FillWithEnum, stored as its
                    // integer.
                    model.Status = box.SelectedValue.ToInt32();
                    model.ModelState = ModelStates.Modified;
                });

            bind.Bind(htbStartDate)
                .OnLoad((box, model) =>
                {
                    // The quoted slashes keep the culture's date separator out, so the text
                    // matches the 00/00/0000 00:00 mask of the box.
                    box.Text = model.StartDate.ToDateTime().ToString("dd'/'MM'/'yyyy HH:mm");
                })
                .OnSave((box, model) =>
                {
                    model.StartDate = box.Text.ToDateTime();
                    model.ModelState = ModelStates.Modified;

                });

            bind.Bind(htbFinalDate)
                .OnLoad((box, model) =>
                {
                    // Both MinValue and null show an empty box, so a contact never closed displays
                    // no final date.
                    if (model.FinalDate == DateTime.MinValue)
                        box.Text = "";
                    else
                        box.Text = model.FinalDate?.ToString("dd'/'MM'/'yyyy HH:mm") ?? "";
                })
              .OnSave((box, model) =>
              {
                  model.FinalDate = box.Text.ToDateTime();
              });

            bind.Bind(ktbMotivation)
                .OnLoad((box, model) =>
                {
                    // Cleared first so that a motivation missing from the cache leaves the box
                    // empty instead of keeping the previous text.
                    box.Clear();
                    if (_contactMotivation.Any(item => item.Id.Equals(model.MotivationId)))
                    {
                        box.SelectItemByText(_contactMotivation.First(item => item.Id.Equals(model.MotivationId)).Description);
                    }
                })
                .OnSave((box, model) =>
                {
                    // The motivation id is also what carries the final result, since that box
                    // saves nothing itself.
                    model.MotivationId = box.SelectedValue.ToInt32();
                    model.ModelState = ModelStates.Modified;
                })
                .Validate(box => box.SelectedItem != null || !box.Visible, "Selecione um motivo.");
        }

        protected override void OnCleanup()
        {

        }

        protected void InitialLoad()
        {
            // Status and result lists come from their enums, which is why their QuerySQL is empty.
            ktbFinalResult.FillWithEnum<EnumPersonContactFinalResult>();
            ktbStatus.FillWithEnum<EnumPersonContactStatus>();

            // Default start for a new contact; a bound model's StartDate replaces it on load.
            htbStartDate.Text = DateTime.Now.ToString("dd'/'MM'/'yyyy HH:mm");

            // No result is selected yet here, so the filter falls back to 100.
            UpdateMotivations();

            // These four start hidden and stay so until OnChangeStatus sees Closed.
            InvisibleControls.Add(ktbMotivation);
            InvisibleControls.Add(ktbFinalResult);
            InvisibleControls.Add(lblFinalResult);
            InvisibleControls.Add(lblMotivation);
            HideControls();
        }

        private void HideControls()
        {
            foreach (Control control in InvisibleControls)
            {
                control.Visible = false;
            }
        }

        private void ShowControls()
        {
            foreach (Control control in InvisibleControls)
            {
                control.Visible = true;
            }
        }

        private void ktbStatus_SelectionChanged(object sender, EventArgs e)
        {
            // A selection that can't be converted counts as 0; only a real change of status
            // reaches OnChangeStatus.
            var enumVal = (EnumPersonContactStatus)DataConvert.ToInt16(ktbStatus.SelectedValue, 0);
            LastStatus = enumVal;
        }

        private void OnChangeStatus(object source, StatusChangedArgs e)
        {
            // Closed stamps the final date and reveals result and motivation; any other status
            // restamps the start date, clears the final date and hides them, which also switches
            // off their visibility-based validations.
            if (e.EventInfo == EnumPersonContactStatus.Closed)
            {
                htbFinalDate.Text = DateTime.Now.ToString("dd'/'MM'/'yyyy HH:mm");
                ShowControls();
            }
            else
            {
                htbStartDate.Text = DateTime.Now.ToString("dd'/'MM'/'yyyy HH:mm");
                htbFinalDate.Clear();
                HideControls();
            }
        }

        private void ktbFinalResult_SelectionChanged(object sender, EventArgs e)
        {
            // Each new result changes which motivations are offered and drops any motivation
            // already chosen.
            UpdateMotivations();
        }

        private void UpdateMotivations()
        {
            ktbMotivation.Items.Clear();
            ktbMotivation.SelectedItem = null;
            ktbMotivation.Clear();
            // Example: a result whose value is 2 lists only motivations with Status 2; when
            // SelectedValue can't be converted, 100 is compared instead.
            _contactMotivation.Where(item => item.Status.Equals(DataConvert.ToInt16(ktbFinalResult.SelectedValue, 100))).
                ToList().ForEach(item =>
            {
                ktbMotivation.Items.Add(new TalnoZa.KurupiText.KurupiTextItem(item.Description, item.Id));
            });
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
        /// Nature and origin boxes fill from SQL queries with description as text and id as value,
        /// the id their OnSave stores; the SelectionChanged handlers for status and final result
        /// are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblFinalDate = new System.Windows.Forms.Label();
            this.htbFinalDate = new TalnoZa.HyperTextBox();
            this.lblFinalResult = new System.Windows.Forms.Label();
            this.lblStartDate = new System.Windows.Forms.Label();
            this.lblMotivation = new System.Windows.Forms.Label();
            this.ktbMotivation = new TalnoZa.KurupiText.KurupiTextBox();
            this.htbStartDate = new TalnoZa.HyperTextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ktbContactOrigin = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.ktbStatus = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.ktbFinalResult = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ktbContactNature = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlInternalContent.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlInternalContent
            // 
            this.pnlInternalContent.Controls.Add(this.tableLayoutPanel1);
            this.pnlInternalContent.Size = new System.Drawing.Size(823, 110);
            // 
            // lblMessage
            // 
            this.lblMessage.Size = new System.Drawing.Size(0, 31);
            // 
            // lblFinalDate
            // 
            this.lblFinalDate.AutoSize = true;
            this.lblFinalDate.Location = new System.Drawing.Point(324, 4);
            this.lblFinalDate.Name = "lblFinalDate";
            this.lblFinalDate.Size = new System.Drawing.Size(62, 13);
            this.lblFinalDate.TabIndex = 48;
            this.lblFinalDate.Text = "Data Final :";
            // 
            // htbFinalDate
            // 
            this.htbFinalDate.Blocked = false;
            this.htbFinalDate.CollectionBehavior = default(TalnoZa.HyperTextBox.CollectionFillingBehavior);
            this.htbFinalDate.DontProcessValidating = false;
            this.htbFinalDate.DontValidate = false;
            this.htbFinalDate.IsDigits = false;
            this.htbFinalDate.IsDropDown = false;
            this.htbFinalDate.Location = new System.Drawing.Point(324, 33);
            this.htbFinalDate.Mask = "00/00/0000 00:00";
            this.htbFinalDate.MaxTextLength = int.MaxValue;
            this.htbFinalDate.Name = "htbFinalDate";
            this.htbFinalDate.ReadOnly = true;
            this.htbFinalDate.SelectedItem = null;
            this.htbFinalDate.ShowPopDown = true;
            this.htbFinalDate.Size = new System.Drawing.Size(109, 21);
            this.htbFinalDate.TabIndex = 2;
            this.htbFinalDate.ValidatingType = typeof(System.DateTime);
            // 
            // lblFinalResult
            // 
            this.lblFinalResult.AutoSize = true;
            this.lblFinalResult.Location = new System.Drawing.Point(12, 54);
            this.lblFinalResult.Name = "lblFinalResult";
            this.lblFinalResult.Size = new System.Drawing.Size(84, 13);
            this.lblFinalResult.TabIndex = 55;
            this.lblFinalResult.Text = "Resultado Final:";
            // 
            // lblStartDate
            // 
            this.lblStartDate.AutoSize = true;
            this.lblStartDate.Location = new System.Drawing.Point(212, 4);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Size = new System.Drawing.Size(67, 13);
            this.lblStartDate.TabIndex = 51;
            this.lblStartDate.Text = "Data Inicial: ";
            // 
            // lblMotivation
            // 
            this.lblMotivation.AutoSize = true;
            this.lblMotivation.Location = new System.Drawing.Point(212, 54);
            this.lblMotivation.Name = "lblMotivation";
            this.lblMotivation.Size = new System.Drawing.Size(43, 13);
            this.lblMotivation.TabIndex = 1;
            this.lblMotivation.Text = "Motivo:";
            // 
            // ktbMotivation
            // 
            this.ktbMotivation.Blocked = false;
            this.ktbMotivation.CollectionBehavior = default(TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior);
            this.tableLayoutPanel1.SetColumnSpan(this.ktbMotivation, 2);
            this.ktbMotivation.DontProcessValidating = false;
            this.ktbMotivation.DontValidate = false;
            this.ktbMotivation.EnableAsyncSearch = false;
            this.ktbMotivation.InputType = default(TalnoZa.KurupiText.KurupiTextBox.InputTypes);
            this.ktbMotivation.IsDigits = false;
            this.ktbMotivation.IsDropDown = true;
            this.ktbMotivation.IsFloat = false;
            this.ktbMotivation.Location = new System.Drawing.Point(212, 73);
            this.ktbMotivation.MaxTextLength = int.MaxValue;
            this.ktbMotivation.Name = "ktbMotivation";
            this.ktbMotivation.PopupTimeout = 1000;
            this.ktbMotivation.SelectedItem = null;
            this.ktbMotivation.ShowPopDown = true;
            this.ktbMotivation.ShowPopupOnEnter = false;
            this.ktbMotivation.Size = new System.Drawing.Size(221, 21);
            this.ktbMotivation.TabIndex = 5;
            this.ktbMotivation.UseItemsAsHeader = false;
            // 
            // htbStartDate
            // 
            this.htbStartDate.Blocked = false;
            this.htbStartDate.CollectionBehavior = default(TalnoZa.HyperTextBox.CollectionFillingBehavior);
            this.htbStartDate.DontProcessValidating = false;
            this.htbStartDate.DontValidate = false;
            this.htbStartDate.IsDigits = false;
            this.htbStartDate.IsDropDown = false;
            this.htbStartDate.Location = new System.Drawing.Point(212, 33);
            this.htbStartDate.Mask = "00/00/0000 00:00";
            this.htbStartDate.MaxTextLength = int.MaxValue;
            this.htbStartDate.Name = "htbStartDate";
            this.htbStartDate.ReadOnly = true;
            this.htbStartDate.SelectedItem = null;
            this.htbStartDate.ShowPopDown = true;
            this.htbStartDate.Size = new System.Drawing.Size(106, 21);
            this.htbStartDate.TabIndex = 1;
            this.htbStartDate.ValidatingType = typeof(System.DateTime);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 265F));
            this.tableLayoutPanel1.Controls.Add(this.ktbContactOrigin, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.htbStartDate, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblStartDate, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.htbFinalDate, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblFinalDate, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.ktbMotivation, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.ktbStatus, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblStatus, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ktbFinalResult, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblMotivation, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblFinalResult, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.label1, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.ktbContactNature, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.label2, 4, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(9, 4, 4, 4);
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 32.41267F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 22.09586F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 45.49147F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(823, 110);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // ktbContactOrigin
            // 
            this.ktbContactOrigin.Blocked = false;
            this.ktbContactOrigin.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbContactOrigin.DataFieldOrderBy = "";
            this.ktbContactOrigin.DataFieldText = "description";
            this.ktbContactOrigin.DataFieldValue = "id";
            this.ktbContactOrigin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbContactOrigin.DontProcessValidating = false;
            this.ktbContactOrigin.DontValidate = false;
            this.ktbContactOrigin.EnableAsyncSearch = false;
            this.ktbContactOrigin.InputType = default(TalnoZa.KurupiText.KurupiTextBox.InputTypes);
            this.ktbContactOrigin.IsDigits = false;
            this.ktbContactOrigin.IsDropDown = true;
            this.ktbContactOrigin.IsFloat = false;
            this.ktbContactOrigin.Limit = 10;
            this.ktbContactOrigin.Location = new System.Drawing.Point(707, 33);
            this.ktbContactOrigin.MaxTextLength = int.MaxValue;
            this.ktbContactOrigin.Name = "ktbContactOrigin";
            this.ktbContactOrigin.PopupTimeout = 1000;
            this.ktbContactOrigin.QuerySQL = "Select description, id from CONTACT_ORIGIN";
            this.ktbContactOrigin.SelectedItem = null;
            this.ktbContactOrigin.ShowPopDown = true;
            this.ktbContactOrigin.ShowPopupOnEnter = false;
            this.ktbContactOrigin.Size = new System.Drawing.Size(259, 21);
            this.ktbContactOrigin.TabIndex = 62;
            this.ktbContactOrigin.UseItemsAsHeader = false;
            // 
            // ktbStatus
            // 
            this.ktbStatus.Blocked = false;
            this.ktbStatus.CollectionBehavior = default(TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior);
            this.ktbStatus.DataFieldOrderBy = "";
            this.ktbStatus.DataFieldText = "";
            this.ktbStatus.DataFieldValue = "";
            this.ktbStatus.DontProcessValidating = false;
            this.ktbStatus.DontValidate = false;
            this.ktbStatus.EnableAsyncSearch = false;
            this.ktbStatus.InputType = default(TalnoZa.KurupiText.KurupiTextBox.InputTypes);
            this.ktbStatus.IsDigits = false;
            this.ktbStatus.IsDropDown = true;
            this.ktbStatus.IsFloat = false;
            this.ktbStatus.Limit = 10;
            this.ktbStatus.Location = new System.Drawing.Point(12, 33);
            this.ktbStatus.MaxTextLength = int.MaxValue;
            this.ktbStatus.Name = "ktbStatus";
            this.ktbStatus.PopupTimeout = 1000;
            this.ktbStatus.QuerySQL = "";
            this.ktbStatus.SelectedItem = null;
            this.ktbStatus.ShowPopDown = true;
            this.ktbStatus.ShowPopupOnEnter = false;
            this.ktbStatus.Size = new System.Drawing.Size(194, 21);
            this.ktbStatus.TabIndex = 0;
            this.ktbStatus.UseItemsAsHeader = false;
            this.ktbStatus.SelectionChanged += new System.EventHandler(this.ktbStatus_SelectionChanged);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(12, 4);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(42, 13);
            this.lblStatus.TabIndex = 58;
            this.lblStatus.Text = "Status:";
            // 
            // ktbFinalResult
            // 
            this.ktbFinalResult.Blocked = false;
            this.ktbFinalResult.CollectionBehavior = default(TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior);
            this.ktbFinalResult.DataFieldOrderBy = "";
            this.ktbFinalResult.DataFieldText = "";
            this.ktbFinalResult.DataFieldValue = "";
            this.ktbFinalResult.DontProcessValidating = false;
            this.ktbFinalResult.DontValidate = false;
            this.ktbFinalResult.EnableAsyncSearch = false;
            this.ktbFinalResult.InputType = default(TalnoZa.KurupiText.KurupiTextBox.InputTypes);
            this.ktbFinalResult.IsDigits = false;
            this.ktbFinalResult.IsDropDown = true;
            this.ktbFinalResult.IsFloat = false;
            this.ktbFinalResult.Limit = 10;
            this.ktbFinalResult.Location = new System.Drawing.Point(12, 73);
            this.ktbFinalResult.MaxTextLength = int.MaxValue;
            this.ktbFinalResult.Name = "ktbFinalResult";
            this.ktbFinalResult.PopupTimeout = 1000;
            this.ktbFinalResult.QuerySQL = "";
            this.ktbFinalResult.SelectedItem = null;
            this.ktbFinalResult.ShowPopDown = true;
            this.ktbFinalResult.ShowPopupOnEnter = false;
            this.ktbFinalResult.Size = new System.Drawing.Size(194, 21);
            this.ktbFinalResult.TabIndex = 3;
            this.ktbFinalResult.UseItemsAsHeader = false;
            this.ktbFinalResult.SelectionChanged += new System.EventHandler(this.ktbFinalResult_SelectionChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(439, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(262, 13);
            this.label1.TabIndex = 59;
            this.label1.Text = "Natureza do Contato: (razão de existir esse contato)";
            // 
            // ktbContactNature
            // 
            this.ktbContactNature.Blocked = false;
            this.ktbContactNature.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbContactNature.DataFieldOrderBy = "";
            this.ktbContactNature.DataFieldText = "description";
            this.ktbContactNature.DataFieldValue = "id";
            this.ktbContactNature.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbContactNature.DontProcessValidating = false;
            this.ktbContactNature.DontValidate = false;
            this.ktbContactNature.EnableAsyncSearch = false;
            this.ktbContactNature.InputType = default(TalnoZa.KurupiText.KurupiTextBox.InputTypes);
            this.ktbContactNature.IsDigits = false;
            this.ktbContactNature.IsDropDown = true;
            this.ktbContactNature.IsFloat = false;
            this.ktbContactNature.Limit = 10;
            this.ktbContactNature.Location = new System.Drawing.Point(439, 33);
            this.ktbContactNature.MaxTextLength = int.MaxValue;
            this.ktbContactNature.Name = "ktbContactNature";
            this.ktbContactNature.PopupTimeout = 1000;
            this.ktbContactNature.QuerySQL = "Select description, id from CONTACT_NATURE";
            this.ktbContactNature.SelectedItem = null;
            this.ktbContactNature.ShowPopDown = true;
            this.ktbContactNature.ShowPopupOnEnter = false;
            this.ktbContactNature.Size = new System.Drawing.Size(262, 21);
            this.ktbContactNature.TabIndex = 60;
            this.ktbContactNature.UseItemsAsHeader = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(707, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(241, 26);
            this.label2.TabIndex = 61;
            this.label2.Text = "Houve alguma fonte de divulgação que  motivou esse contato ?";
            // 
            // PersonContactMainEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "PersonContactMainEditor";
            this.Size = new System.Drawing.Size(825, 177);
            this.pnlInternalContent.ResumeLayout(false);
            this.pnlInternalContent.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
