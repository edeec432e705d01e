/*
 * Provides a WinForms editor for recording a person-contact interaction, made up of a contact type
 * picked from an enum list, a date and time, and free text. The constructor must build the
 * controls before the other steps run. It then fills the type list and sets the date to now. Last,
 * it registers binder entries that copy each control to and from a
 * PersonContactInteractionMainModel on load and save, and check each field. A button can replace
 * the content with a standard text chosen in a dialog.
 */
using CustomerRelationshipPlugin.Dialogs;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Models.CustomerRelationship;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Interaction.Lib.Interaction.Editors.Bind;
using TalnoZa;
using TalnoZa.KurupiText;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CustomerRelationshipPlugin.Interactions.Editors
{
    public class PersonContactInteractionMainEditor : Caldazo.Academy.Lib.Interactions.Shared.GeneralEditor
    {
        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanel1;
        private Label lblContent;
        private HyperTextBox htbStartDate;
        private TextBox txtContent;
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox ktbContactType;
        private Label lblInteractionDate;
        private Label lblContactType;
        private Button btnTextInteraction;
        public PersonContactInteractionMainEditor() : base()
        {
            InitializeComponent();
            InitialLoad();
            InitializeBinder();
        }

        private void InitializeBinder()
        {
            var binder = CreateBinder<PersonContactInteractionMainModel>();

            binder
            .Bind(ktbContactType)
            .OnLoad((box, model) =>
            {
                // The list is searched by text, so the stored number is cast to the enum and its
                // description is the text that gets selected.
                box.SelectItemByText(((EnumPersonContactType)model.ContactType.ToInt32(0)).GetDescription());
            })
            .OnSave((box, model) =>
            {
                model.ContactType = box.SelectedValue.ToInt64(0);
                // Saving the contact type also stamps the employee id of the last authenticated
                // person onto the model.
                model.EmployeeId = SingletonPattern<LastAuthenticatedPerson>.Instance.EmployeeId;
            })
            .Validate(box => box.SelectedItem != null, "Selecione uma forma de contato.");

            binder
            .Bind(txtContent)
            .OnLoad((box, model) =>
            {
                var value = model.Content.ToString("");
                box.Text = value;
            })
            .OnSave((box, model) =>
            {
                model.Content = txtContent.Text.ToString("");
                // Every save of the content marks the model as Modified, even when the text is
                // unchanged.
                model.ModelState = Caldazo.Interaction.Lib.Interaction.Models.ModelStates.Modified;
            })
            .Validate(box => box.Text != string.Empty, "Preencha a descrição da interação.");

            binder
            .Bind(htbStartDate)
            .OnLoad((box, model) =>
            {
                // The date is loaded in the same day/month/year hour:minute order as the mask
                // "00/00/0000 00:00"; the save side parses whatever text the masked box holds.
                var value = model.ContactDate.ToDateTime().ToString("dd'/'MM'/'yyyy HH:mm");
                htbStartDate.Text = value;
            })
            .OnSave((box, model) => model.ContactDate = htbStartDate.Text.ToDateTime())
            .Validate(box => box.Text.ToDateTime() != DateTime.MinValue, "Preencha uma data.");
        }

        protected override void OnCleanup()
        {
            // Only the content box is cleared, so the contact type and date keep their last
            // values.
            txtContent.Text = string.Empty;
        }

        protected void InitialLoad()
        {
            ktbContactType.FillWithEnum<EnumPersonContactType>();
            // The default uses the same format as the binder's load, so the text fits the date
            // mask.
            htbStartDate.Text = DateTime.Now.ToString("dd'/'MM'/'yyyy HH:mm");
        }

        private void btnTextInteraction_Click(object sender, EventArgs e)
        {
            using (DlgTextInteraction frmDlg = new DlgTextInteraction())
            {
                frmDlg.Text = "Interações Padrão";
                // The content is replaced only on OK, and the using block disposes the dialog
                // either way.
                if(frmDlg.ShowDialog() == DialogResult.OK)
                {
                    this.txtContent.Text = frmDlg.TextInteractionSelected;
                }
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblContactType = new System.Windows.Forms.Label();
            this.lblInteractionDate = new System.Windows.Forms.Label();
            this.ktbContactType = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.txtContent = new System.Windows.Forms.TextBox();
            this.htbStartDate = new TalnoZa.HyperTextBox();
            this.lblContent = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnTextInteraction = new System.Windows.Forms.Button();
            this.pnlInternalContent.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlInternalContent
            // 
            this.pnlInternalContent.Controls.Add(this.tableLayoutPanel1);
            this.pnlInternalContent.Size = new System.Drawing.Size(697, 176);
            // 
            // lblMessage
            // 
            this.lblMessage.Size = new System.Drawing.Size(0, 31);
            // 
            // lblContactType
            // 
            this.lblContactType.AutoSize = true;
            this.lblContactType.Location = new System.Drawing.Point(3, 39);
            this.lblContactType.Name = "lblContactType";
            this.lblContactType.Size = new System.Drawing.Size(91, 13);
            this.lblContactType.TabIndex = 65;
            this.lblContactType.Text = "Tipo do Contato: ";
            // 
            // lblInteractionDate
            // 
            this.lblInteractionDate.AutoSize = true;
            this.lblInteractionDate.Location = new System.Drawing.Point(3, 0);
            this.lblInteractionDate.Name = "lblInteractionDate";
            this.lblInteractionDate.Size = new System.Drawing.Size(102, 13);
            this.lblInteractionDate.TabIndex = 63;
            this.lblInteractionDate.Text = "Data da Interação: ";
            // 
            // ktbContactType
            // 
            this.ktbContactType.Blocked = false;
            this.ktbContactType.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbContactType.DataFieldOrderBy = "";
            this.ktbContactType.DataFieldText = "";
            this.ktbContactType.DataFieldValue = "";
            this.ktbContactType.DontProcessValidating = false;
            this.ktbContactType.DontValidate = false;
            this.ktbContactType.EnableAsyncSearch = false;
            this.ktbContactType.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbContactType.IsDigits = false;
            this.ktbContactType.IsDropDown = true;
            this.ktbContactType.IsFloat = false;
            this.ktbContactType.Limit = 10;
            this.ktbContactType.Location = new System.Drawing.Point(3, 55);
            this.ktbContactType.MaxTextLength = 2147483647;
            this.ktbContactType.Name = "ktbContactType";
            this.ktbContactType.PopupTimeout = 1000;
            this.ktbContactType.QuerySQL = "";
            this.ktbContactType.SelectedItem = null;
            this.ktbContactType.ShowPopDown = true;
            this.ktbContactType.ShowPopupOnEnter = false;
            this.ktbContactType.Size = new System.Drawing.Size(133, 21);
            this.ktbContactType.TabIndex = 1;
            this.ktbContactType.UseItemsAsHeader = false;
            // 
            // txtContent
            // 
            this.txtContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtContent.Location = new System.Drawing.Point(142, 19);
            this.txtContent.Multiline = true;
            this.txtContent.Name = "txtContent";
            this.tableLayoutPanel1.SetRowSpan(this.txtContent, 4);
            this.txtContent.Size = new System.Drawing.Size(552, 154);
            this.txtContent.TabIndex = 2;
            // 
            // htbStartDate
            // 
            this.htbStartDate.Blocked = false;
            this.htbStartDate.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbStartDate.DontProcessValidating = false;
            this.htbStartDate.DontValidate = false;
            this.htbStartDate.IsDigits = false;
            this.htbStartDate.IsDropDown = false;
            this.htbStartDate.Location = new System.Drawing.Point(3, 19);
            this.htbStartDate.Mask = "00/00/0000 00:00";
            this.htbStartDate.MaxTextLength = 2147483647;
            this.htbStartDate.Name = "htbStartDate";
            this.htbStartDate.SelectedItem = null;
            this.htbStartDate.ShowPopDown = true;
            this.htbStartDate.Size = new System.Drawing.Size(133, 21);
            this.htbStartDate.TabIndex = 0;
            this.htbStartDate.ValidatingType = typeof(System.DateTime);
            // 
            // lblContent
            // 
            this.lblContent.AutoSize = true;
            this.lblContent.Location = new System.Drawing.Point(142, 0);
            this.lblContent.Name = "lblContent";
            this.lblContent.Size = new System.Drawing.Size(61, 13);
            this.lblContent.TabIndex = 64;
            this.lblContent.Text = "Conteúdo: ";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 139F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lblContent, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.htbStartDate, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtContent, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.ktbContactType, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblInteractionDate, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblContactType, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnTextInteraction, 0, 4);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 13F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 95F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(697, 176);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // btnTextInteraction
            // 
            this.btnTextInteraction.Location = new System.Drawing.Point(3, 84);
            this.btnTextInteraction.Name = "btnTextInteraction";
            this.btnTextInteraction.Size = new System.Drawing.Size(133, 23);
            this.btnTextInteraction.TabIndex = 2;
            this.btnTextInteraction.Text = "Texto Padrão";
            this.btnTextInteraction.UseVisualStyleBackColor = true;
            this.btnTextInteraction.Click += new System.EventHandler(this.btnTextInteraction_Click);
            // 
            // PersonContactInteractionMainEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "PersonContactInteractionMainEditor";
            this.Size = new System.Drawing.Size(699, 243);
            this.pnlInternalContent.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
